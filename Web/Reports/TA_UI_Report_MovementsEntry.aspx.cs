/*
 * Lets a user filter an attendance punch report of one of five types and then open it in a popup
 * viewer, export it to Excel, or, when opened from the email tool, hand the filters back to the
 * parent page as a parameter string. Page_PreInit and Page_Load set the master page, captions,
 * panel visibility and drop-downs, and restore earlier filters from a schedule record or from the
 * string btnSave_Click leaves in session. Page_Load also refreshes the date and time fields on
 * every request, and the click handlers read them afterwards. ExportExcel writes a DataSet as an
 * .xls workbook with a legends sheet.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Threading;
using System.Resources;
using System.Reflection;
using System.Text;

public partial class Reports_TA_UI_Report_MovementsEntry : Base.BasePage
{
    /// <summary>
    /// Serves both the rights lookup in UserRights and the individual-user check near the end of
    /// Page_Load.
    /// </summary>
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Holds the rights rows read by UserRights; only the first row's viewPrv column is consulted.
    /// </summary>
    private DataSet ds_Checkuser = new DataSet();
    private HeaderInformation hdrTable = new HeaderInformation();
    /// <summary>
    /// Source of the report rows for View and Export, of the saved email scheduler filters restored
    /// in Page_Load, and of the company header row used in ExportExcel.
    /// </summary>
    private GetReports rptEmp = new GetReports();
    /// <summary>
    /// Used only for getNodes, which turns the session parent level and level rights into the
    /// location string passed to the report queries.
    /// </summary>
    private Rpt_Common rptcommon = new Rpt_Common();
    /// <summary>
    /// Provides the menu setup, the start date of the current month and DateConvertion, which
    /// rewrites a date typed in the session format before it is parsed or sent to a query.
    /// </summary>
    private cls_Common objCommon = new cls_Common();
    /// <summary>
    /// Supplies the punch type rows bound by BindPunchTypes.
    /// </summary>
    private PunchTypesEventdata objPunchtype = new PunchTypesEventdata();

    /// <summary>
    /// Supplies the designation, category and type lists for the filter drop-downs.
    /// </summary>
    private EmployeeEventData objEmployee = new EmployeeEventData();

    /// <summary>
    /// Value of the punch type item whose text matches a restored filter; if no item matches, it
    /// keeps whatever it held before, and that is what gets selected.
    /// </summary>
    string sv;

    /// <summary>
    /// Worksheet name and title prefix chosen by ExportExcel from the report type index.
    /// </summary>
    string SheetName = "";
    /// <summary>
    /// Converted from-date, set in Page_Load and again in GetTimes and the validators; View and
    /// Export read it after Page_Load has refreshed it in the same request.
    /// </summary>
    string strFromdate;
    /// <summary>
    /// Date format from session MDateFormat, passed to each DateConvertion call on this page.
    /// </summary>
    string gstrDateFormat;
    string strTodate;
    /// <summary>
    /// Start and end times of the report window; GetTimes fills them with the typed times or with
    /// whole-day defaults.
    /// </summary>
    string strInTime;
    string strOutTime;

    /*Global Resource*/
    ResourceManager rm;
    /// <summary>
    /// Culture handed to each resource lookup; it is the thread's current culture, while the
    /// resource set itself is chosen by the session language.
    /// </summary>
    CultureInfo ci;
    /*Global Resource*/
    int Cellvalcount;
    /// <summary>
    /// Result of CheckIndividualUser for the session user group; any value of 1 or more hides the
    /// employee filters and makes the click handlers query only the session employee code, with no
    /// name or location.
    /// </summary>
    int intIndividualUser;
    /// <summary>
    /// Base of the downloaded file name, set by ExportExcel; btn_View_Click declares its own local
    /// variable of the same name instead of using this field.
    /// </summary>
    string reportName;
    int intFilter; /*To Select particular type of Report/e.g For AllSwipes Reports - All punches/first & Last punches/With/Without Matched Punches*/

    /// <summary>
    /// Runs on every request before any button or list event handler, so it must leave the date and
    /// time fields filled for those handlers to read.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // The page check and the menu setup happen on the first request only, not on postbacks.
        if (!IsPostBack)
        {
            CheckPages(0);
            objCommon.menu("Attendance Reports", "41");
        }
        /*Global Resource*/
        String strCultureName = Convert.ToString(Session["Session_ActiveLanguage"]);

        // The resource manager and culture are rebuilt on every request because the page object,
        // and with it these fields, lives for one request only; the resource set's base name is
        // the session language string.
        rm = new ResourceManager(strCultureName, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        /*Global Resource*/
        /* To Maintain Seesion Value Thogh multiple Browser window are open*/
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        /*To Load Language Based Resource String*/

        if (!IsPostBack)
        {
            // LoadStrings renames Items[0] of several drop-downs and the first three gender items
            // by position, so those lists must already hold their markup items at this point.
            LoadStrings(ci);
            // Builds one startup script that hands the localized alert texts to the client-side
            // validation functions, so those functions show their messages in the session
            // language.
            string script = "";
            script += "<script language='javascript'>";
            script = script + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            script = script + "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "','" + rm.GetString("Alert_EnterFromTime", ci) + "','" + rm.GetString("Alert_EnterToTime", ci) + "');";
            script = script + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";

            script += "</script>";
            Page.RegisterStartupScript("SetAlertMessages", script);

            // UserRights redirects to the landing page when the user group has no rights row, so
            // the setup below is not reached in that case.
            UserRights();

            /*********to control Pop up report request from Email tool start************/
            if (Request.QueryString["Source"] != null)
            {
                // From the email tool the page hides the date and time panels and the View row and
                // shows Save; the filter string that Save writes carries Duration_From and
                // Duration_To placeholders instead of the dates.
                if (Convert.ToString(Request.QueryString["Source"]) == "Email")
                {
                    this.divdateTime.Visible = false;
                    this.divTime.Visible = false;
                    trView.Visible = false;
                    trSave.Visible = true;
                }
            }
            else
            {

                // Without a Source value the normal layout with date and time entry and the View
                // row is shown; a Source other than Email leaves visibility as the markup sets it.
                this.divdateTime.Visible = true;
                this.divTime.Visible = true;
                this.trView.Visible = true;
                this.trSave.Visible = false;

            }
            /*********to control Pop up report request from Email tool End************/

            if (Request.QueryString["ScheduleId"] != null)
            {
                string st = hdnReportFilters.Value;
                // For a scheduled request, the client function GethiddenValue is queued to run
                // once the page loads.
                script = "<script language='javascript' type='text/javascript'>";
                script += "GethiddenValue();";
                script += " </script>";
                RegisterStartupScript("setScript", script);
            }
            // Clears a parent level id left in session; a null entry converts to 0 and fails both
            // tests, so only a set value is reset, e.g. 5 becomes null while null stays null.
            if ((Session["parentLevelId"]) != null || Convert.ToInt16(Session["parentLevelId"]) != 0)
            {
                Session["parentLevelId"] = null;
            }
            // The date and time formats are copied into hidden fields so client script can read
            // them.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            Hidden2.Value = Convert.ToString(Session["ITimeFormat"]);
            // The lists are bound before the restore code below, because selecting by value or by
            // matching text needs the items to exist already.
            BindingEmployeeCategoryandType();
            FillDesignation();
            BindPunchTypes();
            loadRepottype();
            // Attaches an empty pre-render handler to the designation list.
            ddlDesignation.PreRender += new EventHandler(this.LB_PreRender);
            // Defaults the range to the first day of the current month through today, both written
            // in the session date format.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Convert.ToString(Session["MDateFormat"]));
            txtToDate.Text = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
            fillShift();

            /*Email Tool Filter Execution*/
            if (Request.QueryString["ScheduleId"] != null)
            {
                // Restores the filters saved for this schedule id; the first row of the first
                // table supplies every field, and nothing is restored when there is no table or no
                // row.
                DataSet dsFilterData = new DataSet();
                // The ScheduleId query value is converted with Convert.ToInt32, so a non-numeric
                // value throws here.
                dsFilterData = rptEmp.GetEmailSchedulerFilterDetails(Convert.ToInt32(Request.QueryString["ScheduleId"]));
                if (dsFilterData.Tables.Count > 0)
                {
                    if (dsFilterData.Tables[0].Rows.Count > 0)
                    {
                        // Each drop-down is selected by its stored value, which has to match an
                        // item value bound above.
                        txtEmployeeName.Text = Convert.ToString(dsFilterData.Tables[0].Rows[0]["EmployeeName"]);
                        ddlEmpCatagory.SelectedValue = Convert.ToString(dsFilterData.Tables[0].Rows[0]["EmployeeCategory"]);
                        ddlDesignation.SelectedValue = Convert.ToString(dsFilterData.Tables[0].Rows[0]["DesignationID"]);
                        txtFromTime.Text = Convert.ToString(dsFilterData.Tables[0].Rows[0]["InTime"]);
                        txtToTime.Text = Convert.ToString(dsFilterData.Tables[0].Rows[0]["OutTime"]);
                        ddlreportType.SelectedValue = Convert.ToString(dsFilterData.Tables[0].Rows[0]["employeeType"]);
                        txtEmployeeId.Text = Convert.ToString(dsFilterData.Tables[0].Rows[0]["EmployeeID"]);
                        ddlShift.SelectedValue = Convert.ToString(dsFilterData.Tables[0].Rows[0]["shift"]);
                        ddlGender.SelectedValue = Convert.ToString(dsFilterData.Tables[0].Rows[0]["Gender"]);
                        ddlEmpType.SelectedValue = Convert.ToString(dsFilterData.Tables[0].Rows[0]["EmployeeType"]);

                        // Keeps the saved parent id in session for the email tool.
                        Session["EMailParentId"] = Convert.ToString(dsFilterData.Tables[0].Rows[0]["ParentID"]);
                        // The report type ends up set by index from AllSwipesReportType, replacing
                        // the value selection made a few lines above; the index follows the item
                        // order in loadRepottype.
                        ddlreportType.SelectedIndex = Convert.ToInt32(dsFilterData.Tables[0].Rows[0]["AllSwipesReportType"]);

                        // For any type other than All Punches the change handler is called
                        // directly to disable and rebind the punch types; only All Punches
                        // restores a punch type, by comparing each item's text with the saved text
                        // and selecting that item's value.
                        if (Convert.ToInt32(ddlreportType.SelectedIndex) != 0)
                        {
                            ddlreportType_SelectedIndexChanged(sender, e);
                        }
                        else
                        {
                            foreach (ListItem lstPunchTypes in ddlPunchTypes.Items)
                            {
                                if (lstPunchTypes.Text == Convert.ToString(dsFilterData.Tables[0].Rows[0]["punchTypeValue"]))
                                {
                                    sv = lstPunchTypes.Value;
                                    break;
                                }
                            }

                            ddlPunchTypes.SelectedValue = sv;
                        }

                    }
                }
            }
            /*Email Tool Filter Execution*/
            else if (Convert.ToString(Session["hdnReportFilters"]) != string.Empty)
            {
                // Otherwise the filters come from the session string built by btnSave_Click, a
                // comma-separated list of "@name=value" pairs.
                string strFilter;
                // Both arrays are sized for 50 entries; sarray is indexed by the position of each
                // pair in the saved string.
                String[] spl = new String[50];
                String[] sarray = new String[50];
                int i;

                strFilter = Convert.ToString(Session["hdnReportFilters"]);
                char[] SplitChar = { ',' };
                // Splitting on commas gives one pair per element; btnSave_Click stores commas
                // inside names, ids and locations as '~' so they do not split here, and the name
                // and id are turned back below.
                spl = strFilter.Split(SplitChar);

                for (i = 0; i < spl.Length; i++)
                {
                    String[] Sp2 = new string[5];
                    char[] Splitchar2 = { '=' };
                    Sp2 = spl[i].Split(Splitchar2);
                    // Only the text after the first '=' is kept, so position is what identifies a
                    // value, e.g. "@shift=3" at position 3 stores "3" in sarray[3].
                    sarray[i] = Sp2[1];

                }

                // Positions follow the append order in btnSave_Click: 2 employee id, 3 shift, 4
                // name, 6 category, 7 type, 11 parent id, 12 designation, 13 gender, 16 report
                // type index and 17 punch type text.
                ddlShift.SelectedValue = Convert.ToString(sarray[3]);
                txtEmployeeName.Text = Convert.ToString(sarray[4]).Replace("~", ",");
                txtEmployeeId.Text = Convert.ToString(sarray[2]).Replace("~", ",");
                ddlEmpCatagory.SelectedValue = Convert.ToString(sarray[6]);
                ddlEmpType.SelectedValue = Convert.ToString(sarray[7]);

                ddlDesignation.SelectedValue = Convert.ToString(sarray[12]);
                ddlGender.SelectedValue = Convert.ToString(sarray[13]);
                ddlreportType.SelectedIndex = Convert.ToInt32(sarray[16]);

                // Position 17 holds the punch type text only when All Punches was saved, because
                // btnSave_Click adds punchTypeValue in that case alone; for the other types
                // position 17 holds the EmpAutoId pair and is not read.
                if (Convert.ToInt32(ddlreportType.SelectedIndex) != 0)
                {
                    ddlreportType_SelectedIndexChanged(sender, e);
                }
                else
                {
                    foreach (ListItem lstPunchTypes in ddlPunchTypes.Items)
                    {
                        if (lstPunchTypes.Text == sarray[17])
                        {
                            sv = lstPunchTypes.Value;
                            break;
                        }
                    }

                    ddlPunchTypes.SelectedValue = sv;
                }

                // The parent id at position 11 is stored back in session as a 16-bit number.
                Session["EMailParentId"] = Convert.ToInt16(sarray[11]);
            }
        
        }
        else
        {
            // On postbacks the same Source-based visibility is applied again.
            if (Request.QueryString["Source"] != null)
            {
                if (Convert.ToString(Request.QueryString["Source"]) == "Email")
                {
                    this.divdateTime.Visible = false;
                    this.divTime.Visible = false;
                    trView.Visible = false;
                    trSave.Visible = true;
                }
            }
            else
            {

                this.divdateTime.Visible = true;
                this.divTime.Visible = true;
                this.trView.Visible = true;
                this.trSave.Visible = false;

            }
        }

        // Evaluated on every request so the employee filters stay hidden for an individual user
        // and the click handlers see the current value.
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));

        if (intIndividualUser >= 1)
        {
            // Clearing the placeholder removes the employee filter controls it holds when the user
            // is an individual user.
            PlaceHolderMovementsEntry.Controls.Clear();
            divEmployeeDetails.Visible = false;

        }

        // Dates are converted from the text boxes on every request, so the click handlers, which
        // run after this method, use what the user has just typed.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);



        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

        // GetTimes repeats the date conversion and also fills the start and end times.
        GetTimes();

        // Page_PreInit sets exactly this master page file when a Source value is present, so the
        // header is hidden in the popup layout.
        if (Convert.ToString(this.Page.MasterPageFile) == "TA_Popup_Report_MasterPage.master")
        {
            conHeader.Visible = false;
        }
        // Applies the package-specific label visibility after the rest of the setup.
        HndleCntrls_CustmrWise();


    }

    /// <summary>
    /// Hides both report-type caption labels when the session package id is non-empty and not
    /// "153"; for example "153" or an empty value leaves them shown, while "20" hides them.
    /// </summary>
    private void HndleCntrls_CustmrWise()
    {
        if (Convert.ToString(Session["packageID"]) != "" && Convert.ToString(Session["packageID"]) != "153")
        {
            Rptypelbl1.Style.Add("display", "none");
            Rptypelbl2.Style.Add("display", "none");
        }

    }
    /// <summary>
    /// The master page can only be changed this early in the page cycle, so the popup master is
    /// chosen here whenever a Source query value exists, whatever that value is.
    /// </summary>
    protected void Page_PreInit(object sender, EventArgs e)
    {
        if (Request.QueryString["Source"] != null)
        {
            Page.MasterPageFile = "TA_Popup_Report_MasterPage.master";
        }
    }

    /// <summary>
    /// Binds designations with TitleName shown and TitleId as the value; a null result or an empty
    /// first table leaves the list's existing items as they are.
    /// </summary>
    private void FillDesignation()
    {
        DataSet dsDesignation = new DataSet();
        dsDesignation = objEmployee.select_CommonDesignation();

        //'Populate the Designatin type drop down.
        if (dsDesignation != null)
        {
            if (dsDesignation.Tables[0].Rows.Count > 0)
            {
                ddlDesignation.DataSource = dsDesignation;
                ddlDesignation.DataTextField = "TitleName";
                ddlDesignation.DataValueField = "TitleId";
                ddlDesignation.DataBind();
            }
            // Dispose runs only when the DataSet is not null, after any binding has copied the
            // items.
            dsDesignation.Dispose();
        }
    }

    /// <summary>
    /// Binds categories and types the same way, passing an empty filter string to both lookups.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        /*Categoty Drop down are populated*/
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
        }

        /*Type Drop down are populated*/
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
        }

    }
    /// <summary>
    /// Fills the shift drop down, with 'All' inserted as the first item.
    /// </summary>
    public void fillShift()
    {
        ShiftEvenData objShift = new ShiftEvenData();
        DataSet ShiftDataset = new DataSet();
        string strErrorMessage = string.Empty;


        // Loads shifts for the session user group and level rights; the first table is read
        // without a table count check, so it must be present.
        ShiftDataset = objShift.SelectShift(Convert.ToString(Session["UserGroupName"]), Convert.ToString((Session["LevelRights"])), 0);

        // The "No Shift" row's name is replaced by its localized caption before binding, so the
        // list shows the translated text while the row's value stays the same.
        foreach (DataRow dr1 in ShiftDataset.Tables[0].Rows)
        {
            String strShiftName = Convert.ToString(dr1["Shift_Name"]);
            switch (strShiftName)
            {
                case "No Shift":
                    dr1["Shift_Name"] = rm.GetString("Caption_NoShift", ci); //"No Shift";
                    break;
                default:
                    break;
            }
        }
        if (ShiftDataset.Tables[0].Rows.Count > 0)
        {
            ddlShift.DataSource = ShiftDataset;
            ddlShift.DataTextField = "Shift_Name";
            ddlShift.DataValueField = "Shift_Id";
            ddlShift.DataBind();
        }

        // An All item with value "0" is inserted at the top whether or not any shifts were bound;
        // View, Export and Save send that 0 as the shift number.
        ListItem ShiftSelect = new ListItem();
        ShiftSelect.Value = "0";
        ShiftSelect.Text = rm.GetString("ExportData_All", ci); //"All"; 
        ddlShift.Items.Insert(0, ShiftSelect);

    }

    /// <summary>
    /// Custom validator check that the from-date is not later than today; a conversion or parse
    /// error is caught and leaves e.IsValid as it was when the validator called in.
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime TodayDate = Convert.ToDateTime(DateTime.Today.Date);
            DateTime FromDate = System.DateTime.Parse(strFromdate);
            TimeSpan diff = FromDate.Subtract(TodayDate);
            int diffDays = diff.Days;

            // Days counts whole days from today, e.g. a from-date one day ahead gives 1 and fails
            // with a message, while today gives 0 and passes.
            if (diffDays <= 0)
            {
                // From Date is not in the future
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
    /// Same check for the to-date, which may be today or earlier; a conversion error again leaves
    /// e.IsValid untouched.
    /// </summary>
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

            DateTime TodayDate = Convert.ToDateTime(DateTime.Today.Date);
            DateTime ToDate = System.DateTime.Parse(strTodate);
            TimeSpan diff = ToDate .Subtract(TodayDate);
            int diffDays = diff.Days;

            if (diffDays <=0)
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
    /// Checks that the to-date is not before the from-date, after converting both from the session
    /// format.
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

            DateTime ToDate = System.DateTime.Parse(strTodate);
            DateTime FromDate = System.DateTime.Parse(strFromdate);
            // For example a range from the 5th to the 3rd of a month gives -2 days and fails,
            // while equal dates give 0 and pass.
            TimeSpan diff = ToDate.Subtract(FromDate);
            int diffDays = diff.Days;

            if (diffDays >= 0)
            {
                // Both From Date and To Dates are Valid
                e.IsValid = true;
            }
            else
            {
                base.Message(rm.GetString("Msg_SelectvaliddatecomparewithFromdate", ci));
                e.IsValid = false;
            }
        }
        catch
        { }

    }

    /// <summary>
    /// Sets captions, validator messages and fixed list item texts from the resource set for the
    /// given culture.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {

        lblFilter.Text = rm.GetString("lblFilter", ci);
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblAllSwipesReport.Text = rm.GetString("Reports_AllSwipes_AllSwipesReport", ci);
        lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        lblFromTime.Text = rm.GetString("AllSwipes_FromTime", ci);
        lblToTime.Text = rm.GetString("AllSwipes_ToTime", ci);

        RequiredFieldValidator1.ErrorMessage = rm.GetString("Alert_SelectShift", ci);
        reqFromDate.ErrorMessage = rm.GetString("Alert_PleaseselectFromDate", ci);
        reqToDate.ErrorMessage = rm.GetString("Alert_PleaseselectToDate", ci);

        // These lines rename existing items by position, so each list needs at least one item and
        // the gender list at least three when this runs.
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);

        //Save button control strings set
        btnSave.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci);
        lblDateFilter.Text = rm.GetString("lbl_DateFilter", ci);
        btn_Export.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ExporttoExcel", ci);
        rbCustom.Text = rm.GetString("rb_Custom", ci);
        rbpreviousMonth.Text = rm.GetString("rb_PreviousMonth", ci);
        rbpreviousweek.Text = rm.GetString("rb_PreviousWeek", ci);
        rbThisMonth.Text = rm.GetString("rb_ThisMonth", ci);
        rbThisweek.Text = rm.GetString("rb_ThisWeek", ci);

        lbl_ReportType.Text = rm.GetString("EmployeeInOutReportType", ci);
        lblPunchtypes.Text = rm.GetString("Master_Punch", ci);

    }

    /// <summary>
    /// Load All Swipes  Report Type Drop Down
    /// </summary>
    private void loadRepottype()
    {
        // Fills the five report types in a fixed order; the item index is what intFilter, the
        // switch in btn_Export_Click, the saved AllSwipesReportType and ExportExcel use: 0 All, 1
        // First and Last, 2 Matched, 3 Without Matched, 4 Other.
        try
        {
            // Clearing first keeps the list at exactly five items even if it held items before.
            ddlreportType.Items.Clear();
            // Only the first item has the value "All", which ddlreportType_SelectedIndexChanged
            // tests to decide whether the punch types are enabled.
            ddlreportType.Items.Add(new ListItem(rm.GetString("AllPunches", ci), "All"));
            ddlreportType.Items.Add(new ListItem(rm.GetString("FirstandLastPunches", ci), "First&LastPunchs"));
            ddlreportType.Items.Add(new ListItem(rm.GetString("WithMatchedPunches", ci), "MatchedPunchYes"));
            ddlreportType.Items.Add(new ListItem(rm.GetString("WithoutMatchedPunches", ci), "MatchedPunchNo"));
            ddlreportType.Items.Add(new ListItem(rm.GetString("OtherPunches", ci), "OtherPunches"));
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Reads the view right for id 41 and the session user group id; View is shown when viewPrv is
    /// null or 1, otherwise View and Export are hidden, and no rights row at all sends the user to
    /// the reports landing page.
    /// </summary>
    private void UserRights()
    {

        ds_Checkuser = objCheckUser.checkRights(41, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");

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
            // Response.Redirect ends the current response here.
            Response.Redirect("ReportsLandingPage.aspx");
        }

    }

    //Binds the punch types drop down, with 'All' inserted as the first item
    private void BindPunchTypes()
    {
        // Binds punch types with PunchType as text and DataValueField as the value, then places an
        // All item with value "0" at the top.
        DataSet dspunchtypes = new DataSet();
        dspunchtypes = objPunchtype.SelectPunchTypeDetailsForMovementsEntry();
        // With no table or no rows nothing is bound, and the list gets the All item on top of
        // whatever it already held.
        if (dspunchtypes.Tables.Count > 0 && dspunchtypes.Tables[0].Rows.Count > 0)
        {
            ddlPunchTypes.DataSource = dspunchtypes;
            ddlPunchTypes.DataTextField = "PunchType";
            ddlPunchTypes.DataValueField = "DataValueField";
            ddlPunchTypes.DataBind();

        }

        ListItem ListAll = new ListItem();
        ListAll.Value = "0";
        ListAll.Text = rm.GetString("ExportData_All", ci);//"All";
        ddlPunchTypes.Items.Insert(0, ListAll);
    }

    private void LB_PreRender(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Fills the converted dates and the start and end times; an empty time box means the whole
    /// day, e.g. with no times typed the window runs from 12:00:00 AM to 11:59:59 PM on the chosen
    /// dates.
    /// </summary>
    private void GetTimes()
    {
        if (txtFromTime.Text != string.Empty)
        {
            strFromdate = txtFromDate.Text;
            strInTime = txtFromTime.Text;
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        }
        else
        {
            strFromdate = txtFromDate.Text;
            strInTime = "12:00:00 AM";
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        }

        if (txtToTime.Text != string.Empty)
        {
            strTodate = txtToDate.Text;
            strOutTime = txtToTime.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
        }
        else
        {
            strTodate = txtToDate.Text;
            strOutTime = "11:59:59 PM";
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
        }
    }


    #region Events
    /// <summary>
    /// Onclick of view button , All Swipes report is displayed in a popup window
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        try
        {
            // Page.IsValid reflects the date validators, so nothing is queried when a date lies in
            // the future or the range is reversed.
            if (Page.IsValid)
            {
                // The time order is checked only when both times are typed; e.g. 18:00 to 09:00
                // shows the alert and stops before any query.
                if (((txtFromTime.Text != "") && (txtToTime.Text != "")) && (Convert.ToDateTime(txtFromTime.Text) > (Convert.ToDateTime(txtToTime.Text))))
                {
                    base.Message(rm.GetString("Alert_FromTimeGreater", ci));
                    return;
                }

                // intFilter ends up equal to the report type index, 0 to 4, and reaches the viewer
                // as AllSwipesReportType.
                if (ddlreportType.SelectedIndex == 0)
                {
                    intFilter = 0; /*AllSwipes Reports - All Punches is Selected*/
                }
                else if (ddlreportType.SelectedIndex == 1)
                {
                    intFilter = 1; /*AllSwipes Reports - First & Last Punches is Selected*/
                }
                else if (ddlreportType.SelectedIndex == 2)
                {
                    intFilter = 2; /*AllSwipes Reports - WithMatchedPunches is Selected*/
                }
                else if (ddlreportType.SelectedIndex == 3)
                {
                    intFilter = 3; /*AllSwipes Reports - WithoutMatchedPunches is Selected*/
                }
                else if (ddlreportType.SelectedIndex == 4)
                {
                    intFilter = 4; /*AllSwipes Reports - Other Punches is Selected*/
                }

                string FromDate = strFromdate;
                string ToDate = strTodate;
                string FromTime = strInTime;
                string ToTime = strOutTime;

                int shift = 0;
                String sLocation = String.Empty;
                String strEmpname = String.Empty;
                string EmpCode = String.Empty;
                string swippingCardNumber = string.Empty;


                // The All shift item's value "0" is passed as shift 0.
                shift = Convert.ToInt16(ddlShift.SelectedValue);

                // Individual users query only their own employee code from session, with no name
                // or location filter.
                if (intIndividualUser >= 1)
                {
                    strEmpname = string.Empty;
                    sLocation = string.Empty;
                    swippingCardNumber = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {

                    strEmpname = Convert.ToString(txtEmployeeName.Text);
                    swippingCardNumber = Convert.ToString(txtEmployeeId.Text).Trim();
                    // Single quotes in the name are doubled, e.g. O'Neil becomes O''Neil; this
                    // replaces the plain copy taken two lines above.
                    strEmpname = txtEmployeeName.Text.Replace("'", "''");
                    // The location string is built from the session parent level and level rights.
                    sLocation = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                }
                // The punch type text is sent only when the list is visible; visibility, not
                // Enabled, decides this, so a list disabled by a report type change still supplies
                // its selected text.
                string punchType = "All";
                if (ddlPunchTypes.Visible)
                {
                    punchType = Convert.ToString(ddlPunchTypes.SelectedItem.Text);
                }
                // The output starts with a doctype and meta tag, followed by a script that opens
                // the viewer window.
                StringBuilder strScript = new StringBuilder();
                strScript.Append("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>");
                strScript.Append("<meta http-equiv='X-UA-Compatible' content='IE=edge' />");

                strScript.Append("<script language='javascript'>");
                DataSet ds1 = new DataSet();
                // EmpAutoId stays "0" unless ReportsBasedOn is present and is not "False", in
                // which case the session EmpAutoID is used.
                string EmpAutoId = "0";
                if (Session["ReportsBasedOn"] != null)
                {
                    if (Convert.ToString(Session["ReportsBasedOn"]) == "False")
                    {
                        EmpAutoId = "0";
                    }
                    else
                    {
                        EmpAutoId = Convert.ToString(Session["EmpAutoID"]);
                    }

                }


                // This local name shadows the field of the same name and picks which viewer report
                // is opened.
                string reportName = "AllSwipes";
                // Types 0, 1 and 3 use the movements query, which also takes the punch type text;
                // types 2 and 4 use the matched query without it; the last argument here is 0,
                // where btn_Export_Click passes 1.
                if (Convert.ToInt16(ddlreportType.SelectedIndex) == 0 || Convert.ToInt16(ddlreportType.SelectedIndex) == 1 || Convert.ToInt16(ddlreportType.SelectedIndex) == 3) /*AllSwipes/First & Last/Without Matched Punches*/
                {
                    ds1 = rptEmp.SelectMovementsEntryReport(swippingCardNumber, sLocation, FromDate, ToDate, strEmpname, shift, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]),
                                                                                   Convert.ToString(Session["GradeLevel"]), swippingCardNumber, Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, FromTime, ToTime, Convert.ToInt16(ddlreportType.SelectedIndex), punchType, Convert.ToInt64(EmpAutoId), 0);
                    reportName = "AllSwipes";
                }
                else /*With Matched / Other Punches*/
                {
                    ds1 = rptEmp.SelectMatchedMovementsEntryReport(swippingCardNumber, sLocation, FromDate, ToDate, strEmpname, shift, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]),
                                                                                   Convert.ToString(Session["GradeLevel"]), swippingCardNumber, Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, FromTime, ToTime, Convert.ToInt16(ddlreportType.SelectedIndex), Convert.ToInt64(EmpAutoId), 0);
                    reportName = "MatchedAllSwipes";

                }
                string sScript;

                // Rows are read from the table named "Table"; when it is empty an alert is shown
                // and the window closed instead of opening the viewer.
                if (ds1.Tables["Table"].Rows.Count == 0)
                {
                    sScript = "<script language='javascript'>";
                    sScript = sScript + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');window.close();";

                    sScript += "</script>";
                    Page.RegisterStartupScript("Display Message", sScript);
                    return;
                }


                // The viewer page receives the rows through this session entry and the filters
                // through the query string built next.
                Session["AllSwipesData"] = ds1;
                // Text values are URL-encoded while numeric ids are appended as they are; rptType
                // is 0 when rptType1 is checked and 1 otherwise, and the window opens at a fixed
                // size with scrollbars.
                strScript.Append("window.open('TA_UI_Report_ReportViewer.aspx?ReportName=" + reportName + "&punchTypeValue=" + HttpUtility.UrlEncode(punchType) + "&dtFrom=" + HttpUtility.UrlEncode(FromDate) + "&dtTo=" + HttpUtility.UrlEncode(ToDate) + "&InTime=" + HttpUtility.UrlEncode(FromTime) + "&OutTime=" + HttpUtility.UrlEncode(ToTime) + "&empid=" + HttpUtility.UrlEncode(swippingCardNumber) + "&shft=" + shift + "&EmpName=" + HttpUtility.UrlEncode(strEmpname) + "&Level=" + HttpUtility.UrlEncode(sLocation) + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]) + "&UserGroupName=" + HttpUtility.UrlEncode(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + HttpUtility.UrlEncode(Convert.ToString(Session["GradeLevel"])) + "&SwipeCard=" + HttpUtility.UrlEncode(swippingCardNumber) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue) + "&rptType=" + (rptType1.Checked == true ? 0 : 1) + "&AllSwipesReportType=" + intFilter + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');");
                strScript.Append("</script>");
                // Response.Write sends the script during the click handler, ahead of the page's
                // rendered markup.
                Response.Write(strScript);

            }
        }
        catch
        {

        }

    }


    /// <summary>
    /// Queries the rows for the selected report type, stores them in session for Excel_Export.aspx
    /// and redirects there; an empty result shows an alert instead.
    /// </summary>
    protected void btn_Export_Click(object sender, EventArgs e)
    {
        try
        {
            DataSet ds1 = new DataSet();
            String EmpAutoId = "0";
            if (Page.IsValid)
            {
                if (Session["ReportsBasedOn"] != null)
                {
                    if (Convert.ToString(Session["ReportsBasedOn"]) == "False")
                    {
                        EmpAutoId = "0";
                    }
                    else
                    {
                        EmpAutoId = Convert.ToString(Session["EmpAutoID"]);
                    }

                }

                // An empty date box sends an empty string rather than the converted value of the
                // box.
                string FromDate = "";
                string ToDate = "";

                if (txtFromDate.Text != "")
                {
                    FromDate = strFromdate;
                }
                if (txtToDate.Text != "")
                {
                    ToDate = strTodate;
                }

                string FromTime = strInTime;
                string ToTime = strOutTime;

                string sSwipingCard = "";
                String sLocation = String.Empty;
                String strEmpname = string.Empty;

                // The employee, name and location rules are the same as in btn_View_Click.
                if (intIndividualUser >= 1)
                {
                    strEmpname = string.Empty;
                    sLocation = string.Empty;
                    sSwipingCard = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    strEmpname = Convert.ToString(txtEmployeeName.Text);
                    sSwipingCard = Convert.ToString(txtEmployeeId.Text).Trim();
                    strEmpname = txtEmployeeName.Text.Replace("'", "''");
                    sLocation = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                }
                string punchType = "All";
                if (ddlPunchTypes.Visible)
                {
                    punchType = Convert.ToString(ddlPunchTypes.SelectedItem.Text);
                }

                int shift = 0;
                shift = Convert.ToInt16(ddlShift.SelectedValue);
                // The report type index is passed straight through as the filter number.
                intFilter = ddlreportType.SelectedIndex;


                // Each index picks its query: 0, 1 and 3 the movements query with punch type, 2
                // and 4 the matched query without it, all with a last argument of 1; an index
                // outside 0 to 4 leaves ds1 as the empty DataSet created above.
                switch (ddlreportType.SelectedIndex)
                {
                    case 0:  /*AllSwipes Reports - All Punches*/
                        ds1 = rptEmp.SelectMovementsEntryReport(sSwipingCard, sLocation, FromDate, ToDate, strEmpname, shift, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]),
                                                                                Convert.ToString(Session["GradeLevel"]), sSwipingCard, Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), Convert.ToString(ddlGender.SelectedValue), FromTime, ToTime, intFilter, punchType, Convert.ToInt64(EmpAutoId), 1);
                        break;
                    case 1:  /*AllSwipes Reports - First & Last Punches*/
                        ds1 = rptEmp.SelectMovementsEntryReport(sSwipingCard, sLocation, FromDate, ToDate, strEmpname, shift, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]),
                                                                             Convert.ToString(Session["GradeLevel"]), sSwipingCard, Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), Convert.ToString(ddlGender.SelectedValue), FromTime, ToTime, intFilter, punchType, Convert.ToInt64(EmpAutoId), 1);
                        break;
                    case 2:  /*AllSwipes Reports - With Matched Punches*/
                        ds1 = rptEmp.SelectMatchedMovementsEntryReport(sSwipingCard, sLocation, FromDate, ToDate, strEmpname, shift, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]),
                                                                                   Convert.ToString(Session["GradeLevel"]), sSwipingCard, Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), Convert.ToString(ddlGender.SelectedValue), FromTime, ToTime, intFilter, Convert.ToInt64(EmpAutoId), 1);
                        break;
                    case 3:  /*AllSwipes Reports - Without Matched Punches*/
                        ds1 = rptEmp.SelectMovementsEntryReport(sSwipingCard, sLocation, FromDate, ToDate, strEmpname, shift, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]),
                                                                              Convert.ToString(Session["GradeLevel"]), sSwipingCard, Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), Convert.ToString(ddlGender.SelectedValue), FromTime, ToTime, intFilter, punchType, Convert.ToInt64(EmpAutoId), 1);
                        break;
                    case 4: /*AllSwipes Reports - Other Punches*/
                        ds1 = rptEmp.SelectMatchedMovementsEntryReport(sSwipingCard, sLocation, FromDate, ToDate, strEmpname, shift, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]),
                                                                            Convert.ToString(Session["GradeLevel"]), sSwipingCard, Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), Convert.ToString(ddlGender.SelectedValue), FromTime, ToTime, intFilter, Convert.ToInt64(EmpAutoId), 1);
                        break;
                }


                // A missing "Table" or one with no rows both land here, so the empty DataSet case
                // gets the same no-record alert.
                if (ds1.Tables["Table"] == null || ds1.Tables["Table"].Rows.Count == 0)
                {
                    base.Message(rm.GetString("Alert_Thereisnorecord", ci));
                    return;
                }
                else
                {
                    // Excel_Export.aspx reads the rows from this session key; the dates in its
                    // query string are passed as typed, not converted.
                    Session["Export_ExcelData"] = ds1;
                    Response.Redirect("Excel_Export.aspx?ReportName=All Swipes&FrmDate=" + Convert.ToString(txtFromDate.Text) + "&toDate=" + Convert.ToString(txtToDate.Text));


                }
            }
        }
        catch (Exception App_Exception)
        {
            // Errors are written to the trace as text.
            System.Diagnostics.Trace.TraceError(App_Exception.ToString());

        }

    }

    /// <summary>
    ///  Saves the selected filters for the email scheduler and closes the popup
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            // Make sure that the page is valid
            if (Page.IsValid)
            {
                // Same time order check as in btn_View_Click before anything is saved.
                if (((txtFromTime.Text != "") && (txtToTime.Text != "")) && (Convert.ToDateTime(txtFromTime.Text) > (Convert.ToDateTime(txtToTime.Text))))
                {
                    Message(rm.GetString("Alert_FromTimeGreater", ci));
                    return;
                }


                // The saved string holds the converted times but not the dates.
                string FromTime = strInTime;
                string ToTime = strOutTime;

                int shift = 0;
                String sLocation = String.Empty;
                String strEmpname = String.Empty;
                string EmpCode = String.Empty;
                string swippingCardNumber = string.Empty;
                shift = Convert.ToInt16(ddlShift.SelectedValue);

                // An individual user's filters save only the session employee code.
                if (intIndividualUser >= 1)
                {
                    strEmpname = string.Empty;
                    sLocation = string.Empty;
                    swippingCardNumber = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    strEmpname = Convert.ToString(txtEmployeeName.Text);
                    swippingCardNumber = Convert.ToString(txtEmployeeId.Text).Trim();
                    strEmpname = txtEmployeeName.Text.Replace("'", "''");
                    sLocation = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));

                    // Commas in the location, name and card number become '~' because the saved
                    // string uses commas between pairs; Page_Load turns '~' back into commas for
                    // the name and id it restores.
                    if (sLocation.Contains(","))
                    {
                        sLocation = sLocation.Replace(",", "~");
                    }
                    if (strEmpname.Contains(","))
                    {
                        strEmpname = strEmpname.Replace(",", "~");
                    }
                    if (swippingCardNumber.Contains(","))
                    {
                        swippingCardNumber = swippingCardNumber.Replace(",", "~");
                    }
                }

                StringBuilder strbEmail = new StringBuilder();
                // Types 1 to 4 write 19 pairs; All Punches writes 20, with punchTypeValue at
                // position 17, where the other branch has EmpAutoId, and Page_Load relies on that
                // layout.
                if (ddlreportType.SelectedIndex == 1 || ddlreportType.SelectedIndex == 3 || ddlreportType.SelectedIndex == 2 || ddlreportType.SelectedIndex == 4)
                {

                    // The dates are the literal placeholders Duration_From and Duration_To, each
                    // with a space before its comma, not the dates shown on the page.
                    strbEmail.Append("@fromDate= Duration_From ,");
                    strbEmail.Append("@ToDate= Duration_To ,");
                    strbEmail.Append("@EmployeeID=" + swippingCardNumber + ",");
                    strbEmail.Append("@shift=" + shift + ",");
                    strbEmail.Append("@EmployeeName=" + strEmpname + ",");
                    strbEmail.Append("@LevelID=" + sLocation + ",");
                    strbEmail.Append("@employeeCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + ",");
                    strbEmail.Append("@employeeType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + ",");
                    strbEmail.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                    strbEmail.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                    strbEmail.Append("@EmpSwipeCard=" + swippingCardNumber + ",");
                    strbEmail.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]) + ",");
                    strbEmail.Append("@DesignationID=" + Convert.ToInt32(ddlDesignation.SelectedValue) + ",");
                    strbEmail.Append("@Gender=" + ddlGender.SelectedValue + ",");
                    strbEmail.Append("@InTime=" + FromTime + ",");
                    strbEmail.Append("@OutTime=" + ToTime + ",");
                    strbEmail.Append("@AllSwipesReportType=" + ddlreportType.SelectedIndex + ",");
                    // EmpAutoId and ExportType are written as 0 in both branches.
                    strbEmail.Append("@EmpAutoId=0,");
                    // AllSwipesReportType 0 for All Punches(like Online), 1 for FirstLastPunches Filter
                    // 2 for MatchedPunches, 3 for NotMatchedPunches
                    strbEmail.Append("@ExportType=0");
                }
                else
                {
                    strbEmail.Append("@fromDate= Duration_From ,");
                    strbEmail.Append("@ToDate= Duration_To ,");
                    strbEmail.Append("@EmployeeID=" + swippingCardNumber + ",");
                    strbEmail.Append("@shift=" + shift + ",");
                    strbEmail.Append("@EmployeeName=" + strEmpname + ",");
                    strbEmail.Append("@LevelID=" + sLocation + ",");
                    strbEmail.Append("@employeeCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + ",");
                    strbEmail.Append("@employeeType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + ",");
                    strbEmail.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                    strbEmail.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                    strbEmail.Append("@EmpSwipeCard=" + swippingCardNumber + ",");
                    strbEmail.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]) + ",");
                    strbEmail.Append("@DesignationID=" + Convert.ToInt32(ddlDesignation.SelectedValue) + ",");
                    strbEmail.Append("@Gender=" + ddlGender.SelectedValue + ",");
                    strbEmail.Append("@InTime=" + FromTime + ",");
                    strbEmail.Append("@OutTime=" + ToTime + ",");
                    strbEmail.Append("@AllSwipesReportType=" + ddlreportType.SelectedIndex + ",");
                    // The punch type is saved by its display text, which Page_Load matches against
                    // item text to restore it.
                    strbEmail.Append("@punchTypeValue=" + ddlPunchTypes.SelectedItem.Text + ",");
                    strbEmail.Append("@EmpAutoId=0,");
                    // AllSwipesReportType 0 for All Punches(like Online), 1 for FirstLastPunches Filter
                    // 2 for MatchedPunches, 3 for NotMatchedPunches
                    strbEmail.Append("@ExportType=0");
                }

                // The StringBuilder object itself is stored; Page_Load converts it back to a
                // string when restoring.
                Session["hdnReportFilters"] = string.Empty;
                Session["hdnReportFilters"] = strbEmail;

                string strScript1 = "<script language=\"javascript\">";
                // The filters are encoded for a JavaScript string literal and written into hidden
                // fields on the top-level parent page, together with the parent level id.
                strScript1 = strScript1 + "{window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='" + HttpUtility.JavaScriptStringEncode(strbEmail.ToString()) + "'; window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnCompanyId').value='" + Convert.ToInt32(Session["parentLevelId"]) + "';}";
                // Then the parent page's report dialog is hidden.
                strScript1 = strScript1 + "parent.$('#myModalReport').modal('hide');";
                strScript1 = strScript1 + "</script>";

                Response.Write(strScript1);
            }

        }
        catch
        {

        }
    }

    /// <summary>
    /// Closes the parent's report dialog without saving anything.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        string strScript = "<script language='javascript'>";
        strScript += "parent.$('#myModalReport').modal('hide');";
        strScript += "</script>";
        Page.RegisterStartupScript("close report window", strScript);
    }

    /// <summary>
    /// Both branches clear and rebind the punch types, so the list comes back with All on top; only
    /// All Punches leaves the list and its label enabled.
    /// </summary>
    protected void ddlreportType_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.ddlreportType.SelectedValue != "All")
        {
            this.ddlPunchTypes.Enabled = false;
            this.lblPunchtypes.Enabled = false;
            this.ddlPunchTypes.Items.Clear();
            this.BindPunchTypes();
        }
        else
        {
            this.ddlPunchTypes.Enabled = true;
            this.lblPunchtypes.Enabled = true;
            this.ddlPunchTypes.Items.Clear();
            this.BindPunchTypes();
        }
    }

    /// <summary>
    /// Exports the All Swipes report of the selected report type to an Excel workbook with a legends sheet
    /// </summary>
    /// <param name="dsEmp"></param>
    protected void ExportExcel(DataSet dsEmp)
    {

        // The header table stays empty when the session parent level id is 0, and then no company
        // title row is written.
        DataTable dtHeader = new DataTable();

        if (Convert.ToInt16(Session["parentLevelId"]) != 0)
        {
            dtHeader = rptEmp.getHeader(Convert.ToInt16(Session["parentLevelId"]));
        }
        string strTimeFormat = string.Empty;
        String sTFormat = Convert.ToString(Session["ITimeFormat"]);
        // Only "HH:mm" gives 24-hour times; any other setting gives 12-hour times, e.g. 14:05
        // becomes 02:05 PM.
        if (sTFormat == "HH:mm")
        {
            strTimeFormat = "HH:mm";
        }
        else
        {
            strTimeFormat = "hh:mm tt";
        }
        // Sheet and file names follow the report type index; an index outside 0 to 4 keeps the
        // field values from before.
        if (ddlreportType.SelectedIndex == 0)/*AllSwipes Reports - All Punches*/
        {
            SheetName = "All Swipes Report";
            reportName = "AllSwipesReport";
        }
        else if (ddlreportType.SelectedIndex == 1) /*AllSwipes Reports - First& Last Punches*/
        {
            SheetName = "All Swipes First & Last Punch Details";
            reportName = "AllSwipesFirst&LastPunchDetails";
        }
        else if (ddlreportType.SelectedIndex == 2) /*AllSwipes Reports - With Matched Punches*/
        {
            SheetName = "All Swipes Report With Matched Punches";
            reportName = "AllSwipesReportWithMatchedPunches";
        }
        else if (ddlreportType.SelectedIndex == 3) /*AllSwipes Reports - Without Matched Punches*/
        {
            SheetName = "All Swipes Report Without Matched Punches";
            reportName = "AllSwipesReportWithoutMatchedPunches";
        }
        else if (ddlreportType.SelectedIndex == 4)
        {
            SheetName = "Other All Swipes Details";/*Other Punches From AllSwipe Reports*/
            reportName = "OtherAllSwipesDetails";
        }


        // The workbook is in the binary .xls format, matching the content type sent at the end.
        NPOI.HSSF.UserModel.HSSFWorkbook workbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
        NPOI.SS.UserModel.ISheet ExcelSheet = workbook.CreateSheet(SheetName);

        int RowIndex = 0;
        /* Setting For Alerts and logo and client & Heading Colum Style */
        NPOI.SS.UserModel.IRow row = ExcelSheet.CreateRow(RowIndex);
        // One bold maroon font is shared by the column heading style and the centred title style.
        NPOI.HSSF.UserModel.HSSFFont MainheadingStyle = (NPOI.HSSF.UserModel.HSSFFont)workbook.CreateFont();
        MainheadingStyle.Boldweight = (short)NPOI.SS.UserModel.FontBoldWeight.Bold;
        MainheadingStyle.Color = NPOI.HSSF.Util.HSSFColor.Maroon.Index;
        MainheadingStyle.FontHeightInPoints = 10;
        NPOI.HSSF.UserModel.HSSFCellStyle MainheadStyle = (NPOI.HSSF.UserModel.HSSFCellStyle)workbook.CreateCellStyle();
        MainheadStyle.SetFont(MainheadingStyle);
        MainheadStyle.FillForegroundColor = NPOI.SS.UserModel.IndexedColors.White.Index;
        MainheadStyle.FillPattern = NPOI.SS.UserModel.FillPattern.SolidForeground;
        MainheadStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
        MainheadStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
        MainheadStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
        MainheadStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;

        NPOI.HSSF.UserModel.HSSFCellStyle CenterHeader = (NPOI.HSSF.UserModel.HSSFCellStyle)workbook.CreateCellStyle();
        CenterHeader.SetFont(MainheadingStyle);
        CenterHeader.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;


        // Plain bordered style for the data cells.
        NPOI.HSSF.UserModel.HSSFCellStyle cellStyle = (NPOI.HSSF.UserModel.HSSFCellStyle)workbook.CreateCellStyle();
        cellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
        /*  Setting For Alerts and logo and client & Heading Colum Style */

        if (dtHeader.Rows.Count > 0)
        {
            // The first cell of the header row gets the company header text, merged from column 0
            // to Cellvalcount and centred.
            row.CreateCell(0).SetCellValue(Convert.ToString(dtHeader.Rows[0][0]));
            ExcelSheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(RowIndex, RowIndex, 0, Cellvalcount));
            row.GetCell(0).CellStyle = CenterHeader;
            RowIndex++;
            row = ExcelSheet.CreateRow(RowIndex);
        }

        // The title reads the sheet name followed by the from and to dates as typed, merged the
        // same way.
        NPOI.SS.UserModel.ICell Celll = row.CreateCell(0);
        Celll.SetCellValue(SheetName + " From - " + Convert.ToString(txtFromDate.Text) + " -  To - " + Convert.ToString(txtToDate.Text));
        row.GetCell(0).CellStyle = CenterHeader;
        ExcelSheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(RowIndex, RowIndex, 0, Cellvalcount));
        RowIndex++;
        // A blank spacer row precedes the column headings, so counting from 0 the data start at
        // row 4 with a company row and at row 3 without it.
        row = ExcelSheet.CreateRow(RowIndex); /*There is no row to Filter based on Search String*/
        RowIndex++;
        row = ExcelSheet.CreateRow(RowIndex);
        // Each report type writes its own heading row and reads its own column names from the
        // rows, so these names must match what the query for that type returns.
        if (ddlreportType.SelectedIndex == 0)/*AllSwipes Reports - For All Punches-> same as Dynamically AllSwipes Report */
        {

            row.CreateCell(0).SetCellValue("Sl.No");
            row.CreateCell(1).SetCellValue("Employee Id");
            row.CreateCell(2).SetCellValue("Employee Name");
            row.CreateCell(3).SetCellValue("Designation");
            row.CreateCell(4).SetCellValue("Level Name");
            row.CreateCell(5).SetCellValue("Gender");
            row.CreateCell(6).SetCellValue("Shift Name");
            row.CreateCell(7).SetCellValue("Date");
            row.CreateCell(8).SetCellValue("In Reader ID");

            row.CreateCell(9).SetCellValue("In Punch Type");
            row.CreateCell(10).SetCellValue("In Date");
            row.CreateCell(11).SetCellValue("In Time");

            row.CreateCell(12).SetCellValue("Out Reader ID");
            row.CreateCell(13).SetCellValue("Out Punch Type");
            row.CreateCell(14).SetCellValue("Out Date");
            row.CreateCell(15).SetCellValue("Out Time");

            row.CreateCell(16).SetCellValue("Remarks");

            // Styles the 17 heading cells, columns 0 to 16.
            for (int x = 0; x <= 16; x++)
            {
                row.GetCell(x).CellStyle = MainheadStyle;
            }

            RowIndex++;
            // Serial numbers count employees, not rows: a number is written when the Employee Id
            // differs from the previous row, e.g. ids A, A, B, A give 1, blank, 2, 3, so rows need
            // to arrive grouped by employee.
            string EmployeeCode = string.Empty;
            int Count = 0;
            foreach (DataRow dr in dsEmp.Tables[0].Rows)
            {
                row = ExcelSheet.CreateRow(RowIndex);
                if (EmployeeCode == string.Empty || EmployeeCode != Convert.ToString(dr["Employee Id"]))
                {
                    Count = Count + 1;
                    row.CreateCell(0).SetCellValue((double)Count);
                }
                else
                {
                    row.CreateCell(0).SetCellValue("");
                }

                row.CreateCell(1).SetCellValue(Convert.ToString(dr["Employee Id"]));


                row.CreateCell(2).SetCellValue(Convert.ToString(dr["Employee Name"]));
                row.CreateCell(3).SetCellValue(Convert.ToString(dr["Designation"]));
                row.CreateCell(4).SetCellValue(Convert.ToString(dr["Level Name"]));
                row.CreateCell(5).SetCellValue(Convert.ToString(dr["Gender"]));
                row.CreateCell(6).SetCellValue(Convert.ToString(dr["Shift_ShortName"]));
                row.CreateCell(7).SetCellValue(Convert.ToString(dr["Date"]));
                row.CreateCell(8).SetCellValue(Convert.ToString(dr["In Reader ID"]));

                row.CreateCell(9).SetCellValue(Convert.ToString(dr["In Punch Type"]));
                row.CreateCell(10).SetCellValue(Convert.ToString(dr["In Date"]));
                // Empty times are written empty; others are parsed and reformatted with the chosen
                // time format.
                if (Convert.ToString(dr["In Time"]) == string.Empty)
                {
                    row.CreateCell(11).SetCellValue(Convert.ToString(dr["In Time"]));
                }
                else
                {
                    row.CreateCell(11).SetCellValue(Convert.ToDateTime(Convert.ToString(dr["In Time"])).ToString(strTimeFormat));
                }

                row.CreateCell(12).SetCellValue(Convert.ToString(dr["Out Reader ID"]));
                row.CreateCell(13).SetCellValue(Convert.ToString(dr["Out Punch Type"]));
                row.CreateCell(14).SetCellValue(Convert.ToString(dr["Out Date"]));
                if (Convert.ToString(dr["Out Time"]) == string.Empty)
                {
                    row.CreateCell(15).SetCellValue(Convert.ToString(dr["Out Time"]));
                }
                else
                {
                    row.CreateCell(15).SetCellValue(Convert.ToDateTime(Convert.ToString(dr["Out Time"])).ToString(strTimeFormat));
                }

                row.CreateCell(16).SetCellValue(Convert.ToString(dr["Remarks"]));

                EmployeeCode = Convert.ToString(dr["Employee Id"]);

                // Each data cell gets the bordered style, and every column is autosized again
                // after each row.
                for (int i = 0; i <= 16; i++)
                {
                    row.GetCell(i).CellStyle = cellStyle;
                    ExcelSheet.AutoSizeColumn(i);
                }

                RowIndex++;
            }
        }
        else if (ddlreportType.SelectedIndex == 1) /*AllSwipes Reports - For First & Last Punches*/
        {
            // The First and Last layout has 12 columns, with a reader id and a punch for each of
            // the first and last punches.
            row.CreateCell(0).SetCellValue("Sl.No");
            row.CreateCell(1).SetCellValue("Employee Id");
            row.CreateCell(2).SetCellValue("Employee Name");
            row.CreateCell(3).SetCellValue("Designation");
            row.CreateCell(4).SetCellValue("Level Name");
            row.CreateCell(5).SetCellValue("Gender");
            row.CreateCell(6).SetCellValue("Shift Name");
            row.CreateCell(7).SetCellValue("Date");

            row.CreateCell(8).SetCellValue("Reader ID");
            row.CreateCell(9).SetCellValue("First Punch");

            row.CreateCell(10).SetCellValue("Reader ID");
            row.CreateCell(11).SetCellValue("Last Punch");

            for (int x = 0; x <= 11; x++)
            {
                row.GetCell(x).CellStyle = MainheadStyle;
            }

            RowIndex++;
            string EmployeeCode = string.Empty;
            int Count = 0;
            foreach (DataRow dr in dsEmp.Tables[0].Rows)
            {
                row = ExcelSheet.CreateRow(RowIndex);
                if (EmployeeCode == string.Empty || EmployeeCode != Convert.ToString(dr["Employee Id"]))
                {
                    Count = Count + 1;
                    row.CreateCell(0).SetCellValue((double)Count);
                }
                else
                {
                    row.CreateCell(0).SetCellValue("");
                }

                row.CreateCell(1).SetCellValue(Convert.ToString(dr["Employee Id"]));


                row.CreateCell(2).SetCellValue(Convert.ToString(dr["Employee Name"]));
                row.CreateCell(3).SetCellValue(Convert.ToString(dr["Designation"]));
                row.CreateCell(4).SetCellValue(Convert.ToString(dr["Level Name"]));
                row.CreateCell(5).SetCellValue(Convert.ToString(dr["Gender"]));
                row.CreateCell(6).SetCellValue(Convert.ToString(dr["Shift_ShortName"]));
                row.CreateCell(7).SetCellValue(Convert.ToString(dr["Date"]));

                // The first punch cell stays blank when InTime is empty, or when InTime is
                // anything but "0" while its punch type is empty; the plain-time branch below is
                // therefore reached only for an InTime of "0" with no punch type.
                row.CreateCell(8).SetCellValue(Convert.ToString(dr["In Reader ID"]));
                /*From AllSwipes Another DataBase column to check Missing is added*/
                if (Convert.ToString(dr["InTime"]) == string.Empty || ((Convert.ToString(dr["InTime"]) != "0") && Convert.ToString(dr["Clk_InPunchType"]) == string.Empty))
                {
                    row.CreateCell(9).SetCellValue("");
                }
                else if (Convert.ToString(dr["InTime"]) != string.Empty && Convert.ToString(dr["Clk_InPunchType"]) == string.Empty)
                {
                    row.CreateCell(9).SetCellValue(Convert.ToDateTime(Convert.ToString(dr["InTime"])).ToString(strTimeFormat));
                }
                else
                {
                    // With a punch type the cell holds the time followed by the type, e.g. 09:15
                    // and F_In give "09:15 ( F_In ) ".
                    row.CreateCell(9).SetCellValue(Convert.ToDateTime(Convert.ToString(dr["InTime"])).ToString(strTimeFormat) + " ( " + Convert.ToString(dr["Clk_InPunchType"]) + " ) ");
                }

                // The last punch cell follows the same three cases using OutTime and
                // Clk_OutPunchType.
                row.CreateCell(10).SetCellValue(Convert.ToString(dr["Out Reader ID"]));
                /*From AllSwipes Another DataBase column to check Missing is added*/
                if (Convert.ToString(dr["OutTime"]) == string.Empty || ((Convert.ToString(dr["OutTime"]) != "0") && Convert.ToString(dr["Clk_OutPunchType"]) == string.Empty))
                {
                    row.CreateCell(11).SetCellValue("");
                }
                else if (Convert.ToString(dr["OutTime"]) != string.Empty && Convert.ToString(dr["Clk_OutPunchType"]) == string.Empty)
                {
                    row.CreateCell(11).SetCellValue(Convert.ToDateTime(Convert.ToString(dr["OutTime"])).ToString(strTimeFormat));
                }
                else
                {
                    row.CreateCell(11).SetCellValue(Convert.ToDateTime(Convert.ToString(dr["OutTime"])).ToString(strTimeFormat) + " ( " + Convert.ToString(dr["Clk_OutPunchType"]) + " ) ");
                }

                EmployeeCode = Convert.ToString(dr["Employee Id"]);

                for (int i = 0; i <= 11; i++)
                {
                    row.GetCell(i).CellStyle = cellStyle;
                    ExcelSheet.AutoSizeColumn(i);
                }

                RowIndex++;
            }

        }
        else if (ddlreportType.SelectedIndex == 2 || ddlreportType.SelectedIndex == 4) /*AllSwipes Reports - For With Matched / Other Punches*/
        {

            // With Matched and Other Punches share this 14-column layout: the shift date, then
            // punch type, date and time for in and for out, with no reader ids.
            row.CreateCell(0).SetCellValue("Sl.No");
            row.CreateCell(1).SetCellValue("Employee Id");
            row.CreateCell(2).SetCellValue("Employee Name");
            row.CreateCell(3).SetCellValue("Designation");
            row.CreateCell(4).SetCellValue("Level Name");
            row.CreateCell(5).SetCellValue("Gender");
            row.CreateCell(6).SetCellValue("Shift Name");
            row.CreateCell(7).SetCellValue("Shift Date");


            row.CreateCell(8).SetCellValue("Punch Type");
            row.CreateCell(9).SetCellValue("Date");
            row.CreateCell(10).SetCellValue("Time");

            row.CreateCell(11).SetCellValue("Punch Type");
            row.CreateCell(12).SetCellValue("Date");
            row.CreateCell(13).SetCellValue("Time");

            for (int x = 0; x <= 13; x++)
            {
                row.GetCell(x).CellStyle = MainheadStyle;
            }

            RowIndex++;
            string EmployeeCode = string.Empty;
            int Count = 0;
            foreach (DataRow dr in dsEmp.Tables[0].Rows)
            {
                row = ExcelSheet.CreateRow(RowIndex);
                if (EmployeeCode == string.Empty || EmployeeCode != Convert.ToString(dr["Employee Id"]))
                {
                    Count = Count + 1;
                    row.CreateCell(0).SetCellValue((double)Count);
                }
                else
                {
                    row.CreateCell(0).SetCellValue("");
                }

                row.CreateCell(1).SetCellValue(Convert.ToString(dr["Employee Id"]));


                row.CreateCell(2).SetCellValue(Convert.ToString(dr["Employee Name"]));
                row.CreateCell(3).SetCellValue(Convert.ToString(dr["Designation"]));
                row.CreateCell(4).SetCellValue(Convert.ToString(dr["Level Name"]));
                row.CreateCell(5).SetCellValue(Convert.ToString(dr["Gender"]));
                row.CreateCell(6).SetCellValue(Convert.ToString(dr["Shift_ShortName"]));
                row.CreateCell(7).SetCellValue(Convert.ToString(dr["Date"]));

                row.CreateCell(8).SetCellValue(Convert.ToString(dr["In Punch Type"]));
                row.CreateCell(9).SetCellValue(Convert.ToString(dr["In Date"]));
                if (Convert.ToString(dr["In Time"]) == string.Empty)
                {
                    row.CreateCell(10).SetCellValue(Convert.ToString(dr["In Time"]));
                }
                else
                {
                    row.CreateCell(10).SetCellValue(Convert.ToDateTime(Convert.ToString(dr["In Time"])).ToString(strTimeFormat));
                }

                row.CreateCell(11).SetCellValue(Convert.ToString(dr["Out Punch Type"]));
                row.CreateCell(12).SetCellValue(Convert.ToString(dr["Out Date"]));
                if (Convert.ToString(dr["Out Time"]) == string.Empty)
                {
                    row.CreateCell(13).SetCellValue(Convert.ToString(dr["Out Time"]));
                }
                else
                {
                    row.CreateCell(13).SetCellValue(Convert.ToDateTime(Convert.ToString(dr["Out Time"])).ToString(strTimeFormat));
                }

                EmployeeCode = Convert.ToString(dr["Employee Id"]);

                for (int i = 0; i <= 13; i++)
                {
                    row.GetCell(i).CellStyle = cellStyle;
                    ExcelSheet.AutoSizeColumn(i);
                }

                RowIndex++;
            }

        }
        else if (ddlreportType.SelectedIndex == 3) /*AllSwipes Reports - For Without Matched Punches*/
        {

            // Without Matched Punches uses 16 columns with reader ids; unlike All Punches it has
            // no Remarks column and reads the in time from the InTime column.
            row.CreateCell(0).SetCellValue("Sl.No");
            row.CreateCell(1).SetCellValue("Employee Id");
            row.CreateCell(2).SetCellValue("Employee Name");
            row.CreateCell(3).SetCellValue("Designation");
            row.CreateCell(4).SetCellValue("Level Name");
            row.CreateCell(5).SetCellValue("Gender");
            row.CreateCell(6).SetCellValue("Shift Name");

            row.CreateCell(7).SetCellValue("Date");

            row.CreateCell(8).SetCellValue("In Reader ID");
            row.CreateCell(9).SetCellValue("In Punch Type");
            row.CreateCell(10).SetCellValue("In Date");
            row.CreateCell(11).SetCellValue("InTime");

            row.CreateCell(12).SetCellValue("Out Reader ID");
            row.CreateCell(13).SetCellValue("Out Punch Type");
            row.CreateCell(14).SetCellValue("Out Date");
            row.CreateCell(15).SetCellValue("Out Time");

            for (int x = 0; x <= 15; x++)
            {
                row.GetCell(x).CellStyle = MainheadStyle;
            }

            RowIndex++;
            string EmployeeCode = string.Empty;
            int Count = 0;
            foreach (DataRow dr in dsEmp.Tables[0].Rows)
            {
                row = ExcelSheet.CreateRow(RowIndex);
                if (EmployeeCode == string.Empty || EmployeeCode != Convert.ToString(dr["Employee Id"]))
                {
                    Count = Count + 1;
                    row.CreateCell(0).SetCellValue((double)Count);
                }
                else
                {
                    row.CreateCell(0).SetCellValue("");
                }
                row.CreateCell(1).SetCellValue(Convert.ToString(dr["Employee Id"]));
                row.CreateCell(2).SetCellValue(Convert.ToString(dr["Employee Name"]));
                row.CreateCell(3).SetCellValue(Convert.ToString(dr["Designation"]));
                row.CreateCell(4).SetCellValue(Convert.ToString(dr["Level Name"]));
                row.CreateCell(5).SetCellValue(Convert.ToString(dr["Gender"]));
                row.CreateCell(6).SetCellValue(Convert.ToString(dr["Shift_ShortName"]));
                row.CreateCell(7).SetCellValue(Convert.ToString(dr["Date"]));

                row.CreateCell(8).SetCellValue(Convert.ToString(dr["In Reader ID"]));
                row.CreateCell(9).SetCellValue(Convert.ToString(dr["In Punch Type"]));
                row.CreateCell(10).SetCellValue(Convert.ToString(dr["In Date"]));
                if (Convert.ToString(dr["InTime"]) == string.Empty)
                {
                    row.CreateCell(11).SetCellValue(Convert.ToString(dr["InTime"]));
                }
                else
                {
                    row.CreateCell(11).SetCellValue(Convert.ToDateTime(Convert.ToString(dr["InTime"])).ToString(strTimeFormat));
                }

                row.CreateCell(12).SetCellValue(Convert.ToString(dr["Out Reader ID"]));
                row.CreateCell(13).SetCellValue(Convert.ToString(dr["Out Punch Type"]));
                row.CreateCell(14).SetCellValue(Convert.ToString(dr["Out Date"]));
                if (Convert.ToString(dr["Out Time"]) == string.Empty)
                {
                    row.CreateCell(15).SetCellValue(Convert.ToString(dr["Out Time"]));
                }
                else
                {
                    row.CreateCell(15).SetCellValue(Convert.ToDateTime(Convert.ToString(dr["Out Time"])).ToString(strTimeFormat));
                }

                EmployeeCode = Convert.ToString(dr["Employee Id"]);

                for (int i = 0; i <= 15; i++)
                {
                    row.GetCell(i).CellStyle = cellStyle;
                    ExcelSheet.AutoSizeColumn(i);
                }

                RowIndex++;
            }

        }
        /*Attendance Legend- Missing Punches*/
        NPOI.SS.UserModel.ISheet RepSheet = workbook.CreateSheet("Legends");

        // A second sheet, Legends, explains the free-scan punch codes and the pink marker.
        RepSheet.IsPrintGridlines = true;
        RepSheet.VerticallyCenter = true;

        int CountA = 0;

        NPOI.SS.UserModel.IRow rowA = RepSheet.CreateRow(0);
        // The variable now takes a new red font; styles created earlier keep the maroon font they
        // were given.
        MainheadingStyle = (NPOI.HSSF.UserModel.HSSFFont)workbook.CreateFont();
        MainheadingStyle.Boldweight = (short)NPOI.SS.UserModel.FontBoldWeight.Bold;
        MainheadingStyle.Color = NPOI.HSSF.Util.HSSFColor.Red.Index;
        MainheadingStyle.FontHeightInPoints = 10;
        MainheadStyle = (NPOI.HSSF.UserModel.HSSFCellStyle)workbook.CreateCellStyle();
        MainheadStyle.SetFont(MainheadingStyle);
        MainheadStyle.FillForegroundColor = NPOI.SS.UserModel.IndexedColors.White.Index;
        MainheadStyle.FillPattern = NPOI.SS.UserModel.FillPattern.SolidForeground;

        // Pink-filled style used as the colour swatch in column 0 of the NOS row.
        NPOI.HSSF.UserModel.HSSFCellStyle MainheadStyle2 = (NPOI.HSSF.UserModel.HSSFCellStyle)workbook.CreateCellStyle();
        MainheadStyle2.SetFont(MainheadingStyle);
        MainheadStyle2.FillForegroundColor = NPOI.SS.UserModel.IndexedColors.Pink.Index;
        MainheadStyle2.FillPattern = NPOI.SS.UserModel.FillPattern.SolidForeground;

        NPOI.HSSF.UserModel.HSSFFont MainheadingStyle3 = (NPOI.HSSF.UserModel.HSSFFont)workbook.CreateFont();
        MainheadingStyle3.Boldweight = (short)NPOI.SS.UserModel.FontBoldWeight.Bold;
        MainheadingStyle3.Color = NPOI.HSSF.Util.HSSFColor.Pink.Index;
        MainheadingStyle3.FontHeightInPoints = 10;
        NPOI.HSSF.UserModel.HSSFCellStyle MainheadStyle3 = (NPOI.HSSF.UserModel.HSSFCellStyle)workbook.CreateCellStyle();
        MainheadStyle3.SetFont(MainheadingStyle3);
        MainheadStyle3.FillForegroundColor = NPOI.SS.UserModel.IndexedColors.White.Index;
        MainheadStyle3.FillPattern = NPOI.SS.UserModel.FillPattern.SolidForeground;


        // Each legend row merges columns 1 to 5 of its own row.
        rowA.CreateCell(0).SetCellValue("");
        rowA.CreateCell(1).SetCellValue("F_In     - Free Scan In Punch");
        RepSheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(CountA, CountA, 1, 5));
        rowA.GetCell(1).CellStyle = MainheadStyle;
        CountA++;


        rowA = RepSheet.CreateRow(CountA);
        rowA.CreateCell(0).SetCellValue("");
        rowA.CreateCell(1).SetCellValue("F_Out  - Free Scan Out Punch");
        RepSheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(CountA, CountA, 1, 5));
        rowA.GetCell(1).CellStyle = MainheadStyle;
        CountA++;

        rowA = RepSheet.CreateRow(CountA);
        rowA.CreateCell(0).SetCellValue("");
        rowA.GetCell(0).CellStyle = MainheadStyle2;
        rowA.CreateCell(1).SetCellValue("NOS Records");
        RepSheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(CountA, CountA, 1, 5));
        rowA.GetCell(1).CellStyle = MainheadStyle3;
        CountA++;
        // The workbook is written to memory and sent as an attachment named after reportName and
        // the current short date.
        using (System.IO.MemoryStream exportData = new System.IO.MemoryStream())
        {
            workbook.Write(exportData);
            // Slashes in the short date become dashes, so the file name holds no path separators.
            string saveAsFileName = string.Format(reportName + "-{0:d}.xls", DateTime.Now).Replace("/", "-");
            Response.ContentType = "application/vnd.ms-excel";
            Response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}", saveAsFileName));
            // Response.Clear drops any page output buffered before the file bytes.
            Response.Clear();
            Response.BinaryWrite(exportData.ToArray());
            Response.Flush();
            // SuppressContent and CompleteRequest keep the page's own markup from being appended
            // after the workbook bytes.
            Response.SuppressContent = true;
            HttpContext.Current.ApplicationInstance.CompleteRequest();
        }

    }
    #endregion Events

}
