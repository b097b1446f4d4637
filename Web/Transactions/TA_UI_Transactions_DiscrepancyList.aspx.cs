/*
 * Lists attendance discrepancy rows (types I, O and A, plus absence rows built from shift data)
 * for a date range and lets an operator fill in missing punch dates, times, punch types and
 * reasons, then inserts each ticked row. Page_Load refreshes culture, formats and the converted
 * range on every request; btn_View_Click queries rows and keeps the DataSet in
 * Session["DiscrepancyList"], which grd_RowDataBound renders per type. On save, FillDataset copies
 * page edits into that DataSet and RememberOldValues merges ticks into Session["CheckedItems"]. A
 * first pass then validates every ticked row, and a second pass inserts. Paging calls
 * RememberOldValues, BindGrid and RePopulateValues in that order.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ASP;
using System.Data.SqlClient;
using System.Data;
using System.Resources;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading;
using ES.PunchTypesMaster;
using ShiftDetails;


public partial class Transactions_TA_UI_Transactions_DiscrepancyList : Base.BasePage
{
    /// <summary>
    /// Page_Load builds this from the session language on every request. All label, header and
    /// alert text in the handlers below therefore depends on Page_Load running first, which the
    /// page lifecycle guarantees for click and grid events. Methods called outside a request would
    /// find it null.
    /// </summary>
    ResourceManager rm;
    /// <summary>
    /// Holds the range start after objCommon.DateConvertion has converted it out of the session
    /// date format. Page_Load and the validators overwrite it from txtFromDate on every request,
    /// and btn_View_Click passes it straight to both list queries.
    /// </summary>
    string strFromdate;
    /// <summary>
    /// Copy of Session["MDateFormat"] taken in Page_Load. FillDataset and BindGrid pass it to
    /// CheckDateFormat, so grid date boxes are checked against this format. The client date picker
    /// is set up with IDateFormat through Hidden1 instead.
    /// </summary>
    string gstrDateFormat;
    /// <summary>
    /// Holds the range end, filled from txtToDate in the same way as strFromdate and read by
    /// btn_View_Click.
    /// </summary>
    string strTodate;
    /// <summary>
    /// Culture of the request thread. Most rm.GetString calls receive it; calls that omit it fall
    /// back to the thread's current UI culture.
    /// </summary>
    CultureInfo ci;
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Holds the rights rows that UserRights returns for page 222. An empty first table sends the
    /// user to the landing page.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Set on every request from the session user group. A value of 1 or more marks a user limited
    /// to their own records: the employee filters are hidden, the session employee code is forced
    /// into the query, and the Save button stays hidden after View.
    /// </summary>
    int intIndividualUser;
    HeaderInformation hdrTable = new HeaderInformation();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    /// <summary>
    /// One data object serves every discrepancy query and write on this page: the list and absent
    /// selects, the weekly-off shift lookup, punch type loading, the matching-device and punch-type
    /// checks, and the final InsertDiscrepancy.
    /// </summary>
    DiscrepancyEventData objDis = new DiscrepancyEventData();
    ShiftPatternEventData obj = new ShiftPatternEventData();
    /// <summary>
    /// Used only for the forward search to the next real shift after a no-shift day in
    /// btn_View_Click.
    /// </summary>
    LeaveApplicationEventData objLeave = new LeaveApplicationEventData();
    /// <summary>
    /// Answers the duplicate checks for existing manual and permission entries during save, and the
    /// on-duty shift lookup in FindIsNightShift.
    /// </summary>
    ManualEntryEventData objManualEntry = new ManualEntryEventData();
    /// <summary>
    /// Result of the latest View: discrepancy rows, with absent rows merged in when requested. It
    /// is stored in Session["DiscrepancyList"] before binding, and that session copy is what later
    /// requests work on.
    /// </summary>
    DataSet dsDiscrepancy = new DataSet();
    /// <summary>
    /// Working copy loaded from Session["DiscrepancyList"] by FillDataset and BindGrid and written
    /// back after edits are copied in. btnSave_Click reads it only after FillDataset has reloaded
    /// it in the same request, because fields do not survive between requests.
    /// </summary>
    DataSet dsDiscrepancyList = new DataSet();
    DataSet ds = new DataSet();
    PunchTypesEventdata objPunchType = new PunchTypesEventdata();
    string strWithPunchType = string.Empty;
    string strWithOutPunchType = string.Empty;
    /// <summary>
    /// Session key for an ArrayList of CLK_ID values ticked in the grid. The list spans pages, so a
    /// tick made on page one is still known when Save is pressed on page three.
    /// </summary>
    const string CHECKED_ITEMS = "CheckedItems";
    /// <summary>
    /// Highest CLK_ID among discrepancy rows. Absent rows are numbered after it so every merged row
    /// has a distinct CLK_ID, which serves as row filter value, data key and tick id. Example: a
    /// maximum of 57 and three absent rows gives 58, 59 and 60. When discrepancies are not
    /// requested it stays 0, so absent rows start at 1.
    /// </summary>
    int intMaxClkId;
    string strDateFormat;
    /// <summary>
    /// grd_RowDataBound reads this field as the input mask alias for read-only in-time boxes.
    /// FillDataset and BindGrid declare locals with the same name, which hide this field inside
    /// those two methods.
    /// </summary>
    string strTimeFormat;

    /*---------------------------------------------------------------------------------------------*/

    #region  Page Events
    /*---------------------------------------------------------------------------------------------*/

    #region Page Load
    protected override void Page_Load(object sender, EventArgs e)
    {
        // Base page processing runs before anything here reads session values or touches controls.
        base.Page_Load(sender, e);

        // The session language string is used as the resource base name inside the
        // App_GlobalResources assembly, so each language value selects its own compiled resource
        // set.
        string strLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        // Taken from the current thread on each request, so it follows whatever culture the base
        // page or configuration set before this point.
        ci = Thread.CurrentThread.CurrentCulture;
        // site is the master page control; it receives the site map provider name saved in session
        // for this user.
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // Chooses the time token handed to the client time picker. Users on 24-hour "HH:mm" get
        // that pattern back and everyone else gets "LT". grd_RowDataBound reads hiddenTime.Value
        // when wiring the mouse-over pickers on the time boxes.
        string strTime = string.Empty;
        strTime = Convert.ToString(Session["ITimeFormat"]);
        if (strTime == "HH:mm")
        {
            hiddenTime.Value = "HH:mm";
        }
        else
        {
            hiddenTime.Value = "LT";
        }

        // Hidden1 carries the input date format to DynamicDatePicker in grd_RowDataBound, and
        // Hidden2 carries the input time format to client script.
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
        Hidden2.Value = Convert.ToString(Session["ITimeFormat"]);

        // Runs on the first request only: the rights check, texts, scripts, filter lists and
        // default dates are set once. The controls carry them across postbacks.
        if (!Page.IsPostBack == true)
        {
            // Page id 222 is the same id that UserRights and the menu call below use.
            CheckPages(222);
            // Runs before the filter lists are bound, so its relabelling of the first item in each
            // filter dropdown applies to the items present at this moment.
            LoadStrings(ci);
            string strMessage = "";

            //  Don't Remove this code it is for creating the dynamic java script

            strMessage += "<script language='javascript'>";
            // Localized texts are placed inside single-quoted JavaScript string arguments. The
            // resource texts therefore must not contain an apostrophe, which would close the
            // literal early.
            strMessage += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            // These GetString calls pass no culture, so they resolve against the thread's current
            // UI culture rather than ci.
            strMessage += "SetAlertMessages('" + rm.GetString("Alert_EntervalidTime") + "','" + rm.GetString("Msg_ChooseOption") + "');";
            strMessage += "SetAlertCheckDate('" + rm.GetString("Alert_Validdatemonthfourdigit") + "','" + rm.GetString("Alert_Invalidyearentry") + "','" + rm.GetString("Alert_Invalidmonthentry") + "','" + rm.GetString("Alert_Invaliddateentry") + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY") + "','" + rm.GetString("Alert_Entertime") + "','" + rm.GetString("Alert_Invalidvalueforhours") + "','" + rm.GetString("Alert_Invalidvalueforminites") + "','" + rm.GetString("Alert_Invalidtimeformat1") + "','" + rm.GetString("Alert_PleaseentervalidDateandTime") + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM") + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT") + "','" + rm.GetString("Alert_PleaseentervalidDateandTime") + "','" + rm.GetString("Alert_Invalidvalueforhours") + "','" + rm.GetString("Alert_Invalidvalueforminites") + "');";
            
            strMessage += "</script>";

            // Registered under the key "SetAlertMessages". A second registration with the same key
            // and page type in one request is ignored, so the block is emitted once.
            Page.RegisterStartupScript("SetAlertMessages", strMessage);

            // Must come before the bindings. When the rights lookup is empty it redirects, and
            // Response.Redirect ends the request, so nothing after it runs.
            UserRights();
            // Menu state for this page is selected by the "ManualTransaction" group and the same
            // page id 222.
            objCommon.menu("ManualTransaction", "222");
            BindingEmployeeCategoryandType();
            fillShift();

            // Both range boxes start at today's date. The round trip through ToShortDateString
            // drops the time part before the value is formatted with the session MDateFormat.
            txtFromDate.Text = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
        }
        // Evaluated on every request, including postbacks, because the click handlers read
        // intIndividualUser and page fields are rebuilt each request.
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
        // For users limited to their own records, the discrepancy placeholder is emptied and the
        // employee detail filters are hidden, since their query always uses the session employee
        // code.
        if (intIndividualUser >= 1)
        {
            PlaceHolderDiscrepancy.Controls.Clear();
            divEmployeeDetails.Visible = false;
        }
        
        // Recomputed on every request from the posted boxes, so btn_View_Click sees the dates
        // typed just before the click. DateConvertion converts them out of the session format.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
    }

    #endregion

    #region Bind Controls
    /// <summary>
    /// Metheod to bind the Controls in the page
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
       
        DataSet dsCategory = new DataSet();
        // An empty filter string asks the data layer for the full category list. A null result
        // skips both the binding and the tooltips.
        dsCategory = objEmployee.SelectCategoryDetailsEmployee("");
        if (dsCategory != null)
        {
            // Binds only when the first table has rows; otherwise the list keeps whatever items it
            // already held.
            if (dsCategory.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = dsCategory;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            // The DataSet is disposed after DataBind; by then the list items already hold their
            // text and value strings.
            dsCategory.Dispose();
            foreach (ListItem item in ddlEmpCatagory.Items)
            {
                // Each item's title attribute repeats its text, which gives a hover tooltip for
                // entries cut off by the dropdown width.
                item.Attributes.Add("title", item.Text);
            }
        }
        DataSet dsType = new DataSet();
        // Employee types follow the same pattern: bind only when rows exist, then add title
        // tooltips to every item.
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
            foreach (ListItem item in ddlEmpType.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
    }
    #endregion

    #region Check Date
    /// <summary>
    /// Method to check whether the date is greater than or equal to current date
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        
        // Exceptions such as an unparsable date are shown through Message with the full exception
        // text. e.IsValid then keeps the value it arrived with.
        try
        {
            // Reads the box directly instead of the field set in Page_Load, so the validator
            // judges the text posted in this request.
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime dtToday = Convert.ToDateTime(DateTime.Today.Date);
            DateTime dtFrom = DateTime.Parse(strFromdate);
            // Days is the whole-day part of the from date minus today. Example: a from date two
            // days ahead gives 2 and fails; today gives 0 and passes; yesterday gives -1 and
            // passes.
            TimeSpan t = dtFrom.Subtract(dtToday);
            int TimeDiff = t.Days;
            if (TimeDiff <= 0)
            {
                e.IsValid = true;
                grd.Visible = true;
            }
            else
            {
                // On failure the grid and Save button are hidden, so no rows from an earlier view
                // stay visible or savable under a rejected range, and focus returns to the from
                // box.
                grd.Visible = false;
                btnSave.Visible = false;
                Message(rm.GetString("Alert_SelectvalidFromDate", ci));
                txtFromDate.Focus();                
                e.IsValid = false;
            }
        }
        catch (Exception ex)
        {        
            Message(ex.ToString());
        }
    }
    #endregion

    #region Check To Date
    /// <summary>
    /// Method to check whether the date is less than or equal to current date
    /// </summary>
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
      
        try
        {
            // Applies the same rule as ValidateFromDate to the to date: anything later than today
            // fails.
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            DateTime dtToday = Convert.ToDateTime(DateTime.Today.Date);
            DateTime dtTo = DateTime.Parse(strTodate);
            TimeSpan t = dtTo.Subtract(dtToday);
            // Example: a to date equal to today gives 0 and passes; tomorrow gives 1 and fails
            // with Alert_SelectvalidToDate.
            int TimeDiff = t.Days;
            if (TimeDiff <= 0)
            {
                e.IsValid = true;
                grd.Visible = true;
            }
            else
            {
                grd.Visible = false;
                btnSave.Visible = false;
                Message(rm.GetString("Alert_SelectvalidToDate", ci));
                txtToDate.Focus();                
                e.IsValid = false;
            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    #endregion

    #region Check Dates
    /// <summary>
    /// Method to check whether the todate is greater than fromdate
    /// </summary>
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
    
        try
        {
            // Both boxes are converted with the same session format before parsing, so the
            // comparison is between two dates in one calendar format.
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime dtTo = DateTime.Parse(strTodate);
            DateTime dtFrom = DateTime.Parse(strFromdate);
            // The days of to minus from must be zero or more. A same-day range gives 0 and passes;
            // a to date one day before the from date gives -1 and fails.
            TimeSpan t = dtTo.Subtract(dtFrom);
            int TimeDiff = t.Days;
            if (TimeDiff >= 0)
            {
                e.IsValid = true;
                grd.Visible = true;
            }
            else
            {
                // On failure the grid and Save button are hidden, as in the single-date
                // validators, and the localized message names the ordering problem.
                grd.Visible = false;
                btnSave.Visible = false;
                Message(rm.GetString("Msg_GrearterThanFrmDate", ci));            
                e.IsValid = false;
            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
      
    }
    #endregion

    #region Load Language
    private void LoadStrings(CultureInfo ci)
    {
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btnSave.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        lblDiscrepancyReport.Text = rm.GetString("Discrepancy_Entry", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        // Messages for the required-field and custom validators on the range. ValidateFromDate,
        // ValidateToDate and CompareDate also raise their own alerts through Message.
        reqFromDate.ErrorMessage = rm.GetString("Alert_PleaseselectFromDate", ci);
        reqToDate.ErrorMessage = rm.GetString("Alert_PleaseselectToDate", ci);
        cus_ToDate.ErrorMessage = rm.GetString("Alert_SelectvalidToDate", ci);       
        cus_ComToDate.ErrorMessage = rm.GetString("Custom_TodateShouldbegreaterthanFromdate", ci);
        cus_ToDate.ErrorMessage = rm.GetString("Alert_SelectvalidToDate", ci);
        
        // Header positions are fixed and must match the grid's column order from column 1 onward.
        // Column 0 holds the tick boxes and gets no header here. Columns 7 and 10 are the in and
        // out punch type columns that btn_View_Click shows or hides by mode.
        grd.Columns[1].HeaderText = rm.GetString("email_EmployeeId", ci);
        grd.Columns[2].HeaderText = rm.GetString("email_EmployeeName", ci);
        grd.Columns[3].HeaderText = rm.GetString("ShiftDate", ci);
        grd.Columns[4].HeaderText = rm.GetString("Shift_Time", ci);
        grd.Columns[5].HeaderText = rm.GetString("ManualTimeEntry_InDate", ci);
        grd.Columns[6].HeaderText = rm.GetString("ManualTimeEntry_In_Time", ci);
        grd.Columns[7].HeaderText = rm.GetString("ManualTimeEntry_InPunchType", ci);
        grd.Columns[8].HeaderText = rm.GetString("ManualTimeEntry_OutDate", ci);
        grd.Columns[9].HeaderText = rm.GetString("ManualTimeEntry_Out_Time", ci);
        grd.Columns[10].HeaderText = rm.GetString("ManualTimeEntry_OutPunchType", ci);
        grd.Columns[11].HeaderText = rm.GetString("email_Reason", ci);
        grd.Columns[12].HeaderText = rm.GetString("Alert_CLK_ID", ci);
        grd.Columns[13].HeaderText = rm.GetString("Alert_DiscrepancyType", ci);
        grd.Columns[14].HeaderText = rm.GetString("Alert_ShiftStartTime", ci);
        grd.Columns[15].HeaderText = rm.GetString("Alert_ShiftEndTime", ci);
        grd.Columns[16].HeaderText = rm.GetString("Alert_ShiftInDateTime", ci);
        grd.Columns[17].HeaderText = rm.GetString("Alert_MaxHoursBeforeShift", ci);
        // Relabels the first item of each filter list as the localized "Select"; this runs before
        // the lists are bound in Page_Load.
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        cbDiscrepancy.Text = rm.GetString("Dash_Discrepancy", ci);
        cbAbsent.Text = rm.GetString("Report_Absent", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);
        lblLoading.Text = rm.GetString("ProgressBarText", ci);
        lblDataView.Text = rm.GetString("lblDataView", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
        // Captions for the two entry modes. The chosen mode decides which columns show after View
        // and which branch of btnSave_Click handles each row.
        rbtn_WithPunchtype.Text = rm.GetString("lbl_WithPunchType", ci);
        rbtn_WithoutPunchtype.Text = rm.GetString("lbl_WithoutPunchType", ci);                     
    }
    #endregion

    #region User Rights
    /// <summary>
    /// Method to check whether the page level rights are enabled for the usergroup
    /// </summary>
    private void UserRights()
    {
        // Asks for the "addPrv" right on page 222 for the session user group. Convert.ToInt32
        // turns a missing session value into 0.
        ds_Checkuser = objCheckUser.checkRights(222, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            // No rows means no add right. The redirect ends the request before any binding in
            // Page_Load.
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }
    #endregion

    #region Fill Shift
    /// <summary>
    /// Method to fill shift details in the dropdown
    /// </summary>
    public void fillShift()
    {
        ShiftEvenData shiftEvenData = new ShiftEvenData();
        DataSet ds = new DataSet();
        String strComImgName = String.Empty;
        // The shift list is filtered by the session group name and level rights, with 0 passed as
        // the last argument.
        ds = shiftEvenData.SelectShift(Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), 0);
        foreach (DataRow drow in ds.Tables[0].Rows)
        {
            string name = drow["Shift_Name"].ToString();
            // Only the literal name "No Shift" is replaced by its localized caption before
            // binding; other names are shown as stored.
            switch (name)
            {

                case "No Shift":

                    drow["Shift_Name"] = rm.GetString("Caption_NoShift", ci);
                    break;
            }
        }
        // Binds only when rows exist, but the All item below is inserted either way, so the list
        // is never empty.
        if (ds.Tables[0].Rows.Count > 0)
        {
            ddlShift.DataSource = ds;
            ddlShift.DataTextField = "Shift_Name";
            ddlShift.DataValueField = "Shift_Id";
            ddlShift.DataBind();
        }
        // The All entry has value "0" and sits at index 0. btn_View_Click passes
        // ddlShift.SelectedValue to both queries, so choosing All sends shift id 0.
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

    #region Get Org Parent Level From ID
    public int getParentCompany(int iEmployeeLevelID)
    {
        org_levelsEventData objLevel = new org_levelsEventData();
        // The first call's return value is ignored and the second call takes no argument, so
        // GetOrgParentLevels depends on state the first call leaves in objLevel. Both calls must
        // run in this order on the same instance.
        objLevel.GetOrgParentLevels_FromID(iEmployeeLevelID);
        DataSet dsDeptRoleTypes = new DataSet();
        dsDeptRoleTypes = objLevel.GetOrgParentLevels();
        int iLevelCompanyId = 0;
        // Only the first row's LevelID is used. A null DataSet or an empty table yields 0.
        if (dsDeptRoleTypes != null && dsDeptRoleTypes.Tables[0].Rows.Count > 0)
        {
            iLevelCompanyId = Convert.ToInt32(dsDeptRoleTypes.Tables[0].Rows[0]["LevelID"].ToString());

        }
        return iLevelCompanyId;
    }
    #endregion

    #region Time Format Validation
    public bool CheckTimeFormat(string strValue, string strTimeFormat)
    {
        // The method returns true when the value matches the pattern for the given format and
        // false when it does not.
        bool gboolwrongtimeformat = true;
        if (strTimeFormat != "HH:mm")
        {
            // Twelve-hour pattern, used for every format other than "HH:mm". It allows hour 1 to
            // 12 with an optional leading zero, ':' or '.' between parts, optional seconds, an
            // optional space, then AM or PM in any letter case. Examples: "9.05 pm" and "09:05:30
            // AM" match; "13:00 PM" and "9:05" do not.
            if (Regex.IsMatch(strValue, @"^(([0]?[1-9]|1[0-2])(:|\.)[0-5][0-9]((:|\.)[0-5][0-9])?( )?(AM|am|aM|Am|PM|pm|pM|Pm))$"))
            {
                gboolwrongtimeformat = true;
            }
            else
            {
                gboolwrongtimeformat = false;
            }
        }
        else
        {
            // Twenty-four-hour pattern, used only when the format is exactly "HH:mm". It allows
            // hour 0 to 23, minutes, optional seconds and ':' or '.' separators, with no AM/PM.
            // Examples: "7:30" and "23.59.10" match; "24:00" and "7:30 PM" do not.
            if (Regex.IsMatch(strValue, @"^(([0]?[0-9]|1[0-9]|2[0-3])(:|\.)[0-5][0-9]((:|\.)[0-5][0-9])?)$"))
            {
                gboolwrongtimeformat = true;
            }
            else
            {
                gboolwrongtimeformat = false;
            }
        }
        return gboolwrongtimeformat;
    }
    #endregion

    #region Date Format Validation
    public bool CheckDateFormat(string Format, string strDateTime)
    {

        bool strflag = true;
        try
        {
            // An empty string fails at once. Any later exception, such as a Substring running past
            // the end of a short input, is also reported as false by the catch.
            if (strDateTime == "")
            {
                return false;
            }

            // -2 marks a token that was not found in the format. It stays distinct from the -1
            // that IndexOf returns, and it leaves the matching date part empty.
            int intMonthPos = -2;
            int intMonthLen = 0;
            string strDateTimeMonth = "";

            // The month is located in the format pattern and cut from the same character position
            // of the input. A three-letter MMM token takes three characters; otherwise MM takes
            // two.
            int intMMMMonthPos = Format.IndexOf("MMM");
            if (intMMMMonthPos == -1)
            {
                int intMonthLetterPos = Format.IndexOf("MM");
                if (intMonthLetterPos >= 0)
                {
                    intMonthPos = intMonthLetterPos;
                    intMonthLen = 2;
                }
            }
            else
            {
                intMonthPos = intMMMMonthPos;
                intMonthLen = 3;
            }
            if (intMonthPos != -2)
            {
                strDateTimeMonth = strDateTime.Substring(intMonthPos, intMonthLen);
            }

            int intDayPos = -2;
            int intDayLen = 0;
            string strDateTimeDay = "";

            int intDayLetterPos;
            // The day is taken as two characters at the position of "dd" in the format.
            intDayLetterPos = Format.IndexOf("dd");
            if (intDayLetterPos >= 0)
            {
                intDayPos = intDayLetterPos;
                intDayLen = 2;
            }
            if (intDayPos != -2)
            {
                strDateTimeDay = strDateTime.Substring(intDayPos, intDayLen);
            }

            int intYearPos = -2;
            string strDateTimeYear = "";

            // The year starts at the "yyyy" position, or at "yy" when there is no four-digit
            // token, and runs to the end of the input. Any trailing text therefore becomes part of
            // the year.
            int intYYYYYearPos = Format.IndexOf("yyyy");
            if (intYYYYYearPos == -1)
            {
                int intYearLetterPos = Format.IndexOf("yy");
                if (intYearLetterPos >= 0)
                {
                    intYearPos = intYearLetterPos;
                }
            }
            else
            {
                intYearPos = intYYYYYearPos;
            }

            // Example with format "dd/MM/yyyy": the month is cut at index 3 with length 2, the day
            // at index 0 with length 2, and the year from index 6 to the end. The input must line
            // up with the pattern character for character.
            if (intYearPos != -2)
            {
                strDateTimeYear = strDateTime.Substring(intYearPos, strDateTime.Length - intYearPos);
            }

            string sdtFinacial = "";
            // The parts are reassembled as day/month/year when the format spells the month with
            // letters, otherwise as year/month/day. DateTime.Parse then decides validity, so false
            // means the parse threw.
            if (intMMMMonthPos >= 0)
            {
                sdtFinacial = strDateTimeDay + "/" + strDateTimeMonth + "/" + strDateTimeYear;
            }
            else
            {
                sdtFinacial = strDateTimeYear + "/" + strDateTimeMonth + "/" + strDateTimeDay;
            }

            // Only whether parsing throws matters; the parsed value is discarded.
            DateTime tmpDate = DateTime.Parse(sdtFinacial);

        }

        catch (Exception)
        {
            strflag = false;
        }
        return strflag;
    }
    #endregion

    /*---------------------------------------------------------------------------------------------*/
    #endregion

    #region Control Events
    /*---------------------------------------------------------------------------------------------*/
    

    #region Re-Populate Values
    /// <summary>
    /// Method to re-populate the values when clicked on next page and view
    /// </summary>
    private void RePopulateValues()
    {
        // Called after a rebind. Without it every tick box on the newly shown page would render
        // unchecked.
        ArrayList arraylist = (ArrayList)Session[CHECKED_ITEMS];
        if (arraylist != null && arraylist.Count > 0)
        {
            foreach (GridViewRow grdRow in grd.Rows)
            {
                // Data key values are unboxed straight to int, so the grid's key field must hold
                // an Int32. ArrayList.Contains then matches by value.
                int result = (int)grd.DataKeys[grdRow.RowIndex].Value;
                if (arraylist.Contains(result))
                {
                    // Ticks are only set here, never cleared. Boxes whose ids are not in the list
                    // keep the state the bind gave them.
                    CheckBox myCheckBox = (CheckBox)grdRow.FindControl("deletethis");
                    myCheckBox.Checked = true;
                }
            }
        }
    }
    #endregion

    #region Remember Old Values
    /// <summary>
    /// Method to remember old values when clicked on next page and view
    /// </summary>
    private void RememberOldValues()
    {
        // Merges the visible page's ticks into the session list. A ticked row adds its CLK_ID
        // once, an unticked row removes it, and ids from other pages are left alone.
        ArrayList arraylist = new ArrayList();
        int lngInvTransLogsID = -1;
        bool boolResult = false;
        foreach (GridViewRow grdRow in grd.Rows)
        {
            lngInvTransLogsID = (int)grd.DataKeys[grdRow.RowIndex].Value;
            boolResult = ((CheckBox)grdRow.FindControl("deletethis")).Checked;
            // The session list is fetched inside the loop. When it exists, changes go to that
            // list; when it is null, they go to the local one created above.
            if (Session[CHECKED_ITEMS] != null)
            {
                arraylist = (ArrayList)Session[CHECKED_ITEMS];
            }
            if (boolResult)
            {
                if (!arraylist.Contains(lngInvTransLogsID))
                {
                    arraylist.Add(lngInvTransLogsID);
                }
            }
            else
            {
                // Removing an id that is not present does nothing, so unticked rows that were
                // never ticked need no special case.
                arraylist.Remove(lngInvTransLogsID);
            }
        }
        // The list is written to session only when it holds at least one id. When nothing is left,
        // this method does not reassign the session entry.
        if (arraylist != null && arraylist.Count > 0)
        {
            Session[CHECKED_ITEMS] = arraylist;

        }
    }
    #endregion

    /*---------------------------------------------------------------------------------------------*/
    #endregion

    #region Method To Fill Dataset
    public bool FillDataset(int intpageIndex)
    {
        // Returns false when a grid value fails its format check or anything throws. btnSave_Click
        // stops on false before any validation or insert.
        bool flag = true;
        try
        {
            string strDateFormat = "";
            string strTimeFormat = "";
            strDateFormat = Convert.ToString(Session["IDateFormat"]);
            strTimeFormat = Convert.ToString(Session["ITimeFormat"]);

            // Edits are written into the session DataSet. The grid shows only the current page, so
            // rows on other pages keep what earlier copies stored.
            dsDiscrepancyList = (DataSet)Session["DiscrepancyList"];
            string strFromDate = string.Empty;
            string strToDate = string.Empty;
            bool boolFromDate = true;
            bool boolToDate = true;
            string strDate = string.Empty;
            string strTime = string.Empty;
            string strPunchType = string.Empty;
            string strReader = string.Empty;

            // Each visible row is matched to its DataSet row by CLK_ID. The filter leaves at most
            // one row because View numbers every row uniquely.
            foreach (GridViewRow Row in grd.Rows)
            {
                Label lblClkId = (Label)Row.FindControl("lblClkID");
                Label lblDiscrepancyType = (Label)Row.FindControl("lblDiscrepancyType");
                TextBox txtInDate = (TextBox)Row.FindControl("txtInDate");
                TextBox txtInTime = (TextBox)Row.FindControl("txtInTime");
                DropDownList ddlInPunchType = (DropDownList)Row.FindControl("ddlInPunchType");
                DropDownList ddlOutPunchType = (DropDownList)Row.FindControl("ddlOutPunchType");
                TextBox txtOutDate = (TextBox)Row.FindControl("txtOutDate");
                TextBox txtOutTime = (TextBox)Row.FindControl("txtOutTime");
                TextBox txtReason = (TextBox)Row.FindControl("txtReason");
                Label lblShiftStartTime = (Label)Row.FindControl("lblShiftStartTime");
                Label lblShiftEndTime = (Label)Row.FindControl("lblShiftEndTime");

                // The filter compares CLK_ID with a quoted number, for example "CLK_ID = '58'".
                // DefaultView[0] then addresses that single row for the writes below.
                dsDiscrepancyList.Tables[0].DefaultView.RowFilter = "CLK_ID = '" + Convert.ToInt32(lblClkId.Text) + "'";

                if (dsDiscrepancyList.Tables[0].DefaultView.Count > 0)
                {
                    if (lblDiscrepancyType.Text == "I")
                    {
                        strFromDate = string.Empty;
                        strToDate = string.Empty;
                        strPunchType = string.Empty;
                        // A blank in-date box leaves strFromDate empty, and the empty string is
                        // still written to InDate below, which clears any earlier stored value.
                        if (txtInDate.Text != null && txtInDate.Text.Trim() != string.Empty)
                        {
                            boolFromDate = CheckDateFormat(gstrDateFormat, txtInDate.Text.Trim());
                            // On a bad date the grid is rebound from the DataSet, which already
                            // holds the edits copied from earlier rows, so those survive. The
                            // failing row's typed text is put back by hand because the bind would
                            // show the stored value instead.
                            if (boolFromDate == false)
                            {
                                strDate = txtInDate.Text.Trim();
                                strTime = txtInTime.Text.Trim();
                                string msg5 = "alert('" + rm.GetString("Alert_InValidDate", ci) + "');";
                                ClientScript.RegisterClientScriptBlock(GetType(), "alert", msg5, true);
                                // Rebinding at intpageIndex keeps the grid on the page that holds
                                // the faulty row.
                                grd.DataSource = dsDiscrepancyList;
                                grd.PageIndex = intpageIndex;
                                grd.DataBind();
                                foreach (GridViewRow grdRow in grd.Rows)
                                {
                                    // DataItemIndex is the row's position in the whole data
                                    // source, so it finds the same record after rebinding.
                                    if (grdRow.DataItemIndex == Row.DataItemIndex)
                                    {
                                        TextBox txtThisInDate = (TextBox)grdRow.FindControl("txtInDate");
                                        txtThisInDate.Text = strDate;
                                        txtThisInDate.Focus();
                                        TextBox txtThisInTime = (TextBox)grdRow.FindControl("txtInTime");
                                        txtThisInTime.Text = strTime;
                                    }
                                }
                                flag = false;
                                return flag;
                            }
                            // Stored dates are normalised to MM/dd/yyyy. Other session formats go
                            // through DateConvertion and a DateTime round trip, while MM/dd/yyyy
                            // input is stored as typed, without trimming.
                            if (Convert.ToString(Session["MDateFormat"]) != "MM/dd/yyyy")
                            {
                                strFromDate = objCommon.DateConvertion(gstrDateFormat, txtInDate.Text.Trim());
                                strFromDate = Convert.ToDateTime(strFromDate).ToString("MM/dd/yyyy");
                            }
                            else
                            {
                                strFromDate = txtInDate.Text;
                            }
                        }
                        dsDiscrepancyList.Tables[0].DefaultView[0]["InDate"] = strFromDate;
                        if (txtInTime.Text != null && txtInTime.Text != string.Empty)
                        {
                            // The time text is checked against the session ITimeFormat rules in
                            // CheckTimeFormat before any conversion, so Convert.ToDateTime below
                            // only sees values that matched a pattern.
                            boolToDate = CheckTimeFormat(txtInTime.Text.Trim(), Session["ITimeFormat"].ToString());
                            if (boolToDate == false)
                            {
                                strDate = txtInDate.Text.Trim();
                                strTime = txtInTime.Text.Trim();
                                string msg = "alert('" + rm.GetString("Alert_InValidTime", ci) + "');";
                                ClientScript.RegisterClientScriptBlock(GetType(), "alert", msg, true);
                                grd.DataSource = dsDiscrepancyList;
                                grd.PageIndex = intpageIndex;
                                grd.DataBind();
                                foreach (GridViewRow grdRow in grd.Rows)
                                {
                                    if (grdRow.DataItemIndex == Row.DataItemIndex)
                                    {
                                        TextBox txtThisInDate = (TextBox)grdRow.FindControl("txtInDate");
                                        txtThisInDate.Text = strDate;
                                        TextBox txtThisInTime = (TextBox)grdRow.FindControl("txtInTime");
                                        txtThisInTime.Text = strTime;
                                        txtThisInTime.Focus();
                                    }
                                }
                                flag = false;
                                return flag;
                            }
                            // Stored times become 24-hour HH:mm:ss unless the session format is
                            // already "HH:mm:ss". Example: "02:15 PM" is stored as "14:15:00".
                            if (Convert.ToString(Session["ITimeFormat"]) != "HH:mm:ss")
                            {
                                strToDate = Convert.ToDateTime(txtInTime.Text.Trim().ToString()).ToString("HH:mm:ss");
                            }
                            else
                            {
                                strToDate = txtInTime.Text;
                            }
                        }
                        dsDiscrepancyList.Tables[0].DefaultView[0]["InTime"] = strToDate;
                        // The visible item text is stored, not its value, so an untouched list
                        // stores "Select". The save path tests for that text and later splits a
                        // chosen text on '-'.
                        strPunchType = ddlInPunchType.SelectedItem.Text;
                        dsDiscrepancyList.Tables[0].DefaultView[0]["InPunchType"] = strPunchType;
                    }
                    else if (lblDiscrepancyType.Text == "O")
                    {
                        // O rows repeat the in-side logic against the out boxes. A blank out date
                        // clears OutDate, bad values restore the typed text and stop, and good
                        // values are normalised.
                        strFromDate = string.Empty;
                        strToDate = string.Empty;
                        strReader = string.Empty;
                        if (txtOutDate.Text != null && txtOutDate.Text.Trim() != string.Empty)
                        {
                            // On failure strFromDate and strToDate are reused to hold the raw
                            // typed out date and time for restoring the row after the rebind.
                            boolFromDate = CheckDateFormat(gstrDateFormat, txtOutDate.Text.Trim());
                            if (boolFromDate == false)
                            {
                                strFromDate = txtOutDate.Text.Trim();
                                strToDate = txtOutTime.Text.Trim();
                                string msg = "alert('" + rm.GetString("Alert_InValidDate", ci) + "');";
                                ClientScript.RegisterClientScriptBlock(GetType(), "alert", msg, true);
                                grd.DataSource = dsDiscrepancyList;
                                grd.PageIndex = intpageIndex;
                                grd.DataBind();
                                foreach (GridViewRow grdRow in grd.Rows)
                                {
                                    if (grdRow.DataItemIndex == Row.DataItemIndex)
                                    {
                                        TextBox txtThisOutDate = (TextBox)grdRow.FindControl("txtOutDate");
                                        txtThisOutDate.Text = strFromDate;
                                        txtThisOutDate.Focus();
                                        TextBox txtThisOutTime = (TextBox)grdRow.FindControl("txtOutTime");
                                        txtThisOutTime.Text = strToDate;
                                    }
                                }
                                flag = false;
                                return flag;
                            }
                            if (Convert.ToString(Session["MDateFormat"]) != "MM/dd/yyyy")
                            {
                                strFromDate = objCommon.DateConvertion(gstrDateFormat, txtOutDate.Text.Trim());
                                strFromDate = Convert.ToDateTime(strFromDate).ToString("MM/dd/yyyy");
                            }
                            else
                            {
                                strFromDate = txtOutDate.Text;
                            }
                        }
                        // Written even when the box was blank, so an empty out date is stored as
                        // an empty string.
                        dsDiscrepancyList.Tables[0].DefaultView[0]["OutDate"] = strFromDate;
                        if (txtOutTime.Text != null && txtOutTime.Text != string.Empty)
                        {
                            // The out time goes through the same pattern check as in times, using
                            // the session ITimeFormat.
                            boolToDate = CheckTimeFormat(txtOutTime.Text.Trim(), Session["ITimeFormat"].ToString());
                            if (boolToDate == false)
                            {
                                strFromDate = txtOutDate.Text.Trim();
                                strToDate = txtOutTime.Text.Trim();
                                string msg = "alert('" + rm.GetString("Alert_InValidTime", ci) + "');";
                                ClientScript.RegisterClientScriptBlock(GetType(), "alert", msg, true);
                                grd.DataSource = dsDiscrepancyList;
                                grd.PageIndex = intpageIndex;
                                grd.DataBind();
                                foreach (GridViewRow grdRow in grd.Rows)
                                {
                                    if (grdRow.DataItemIndex == Row.DataItemIndex)
                                    {
                                        TextBox txtThisOutDate = (TextBox)grdRow.FindControl("txtOutDate");
                                        txtThisOutDate.Text = strFromDate;
                                        TextBox txtThisOutTime = (TextBox)grdRow.FindControl("txtOutTime");
                                        txtThisOutTime.Text = strToDate;
                                        txtThisOutTime.Focus();
                                    }
                                }
                                flag = false;
                                return flag;
                            }
                            if (Convert.ToString(Session["ITimeFormat"]) != "HH:mm:ss")
                            {
                                strToDate = Convert.ToDateTime(txtOutTime.Text.Trim().ToString()).ToString("HH:mm:ss");
                            }
                            else
                            {
                                strToDate = txtOutTime.Text;
                            }
                        }
                        dsDiscrepancyList.Tables[0].DefaultView[0]["OutTime"] = strToDate;
                        // The out punch type text, including "Select" when untouched, is stored in
                        // OutPunchType.
                        strReader = ddlOutPunchType.SelectedItem.Text;
                        dsDiscrepancyList.Tables[0].DefaultView[0]["OutPunchType"] = strReader;
                    }
                    else if (lblDiscrepancyType.Text == "A")
                    {
                        // A rows run the in-side block and then the out-side block. A failure in
                        // either returns before the other half, or the reason, is copied.
                        strFromDate = string.Empty;
                        strToDate = string.Empty;
                        strReader = string.Empty;
                        if (txtInDate.Text != null && txtInDate.Text.Trim() != string.Empty)
                        {
                            boolFromDate = CheckDateFormat(gstrDateFormat, txtInDate.Text.Trim());
                            if (boolFromDate == false)
                            {
                                strFromDate = txtInDate.Text.Trim();
                                strToDate = txtInTime.Text.Trim();
                                string msg = "alert('" + rm.GetString("Alert_InValidDate", ci) + "');";
                                ClientScript.RegisterClientScriptBlock(GetType(), "alert", msg, true);
                                grd.DataSource = dsDiscrepancyList;
                                grd.PageIndex = intpageIndex;
                                grd.DataBind();
                                foreach (GridViewRow grdRow in grd.Rows)
                                {
                                    if (grdRow.DataItemIndex == Row.DataItemIndex)
                                    {
                                        TextBox txtThisInDate = (TextBox)grdRow.FindControl("txtInDate");
                                        txtThisInDate.Text = strFromDate;
                                        txtThisInDate.Focus();
                                        TextBox txtThisInTime = (TextBox)grdRow.FindControl("txtInTime");
                                        txtThisInTime.Text = strToDate;
                                    }
                                }
                                flag = false;
                                return flag;
                            }
                            if (Convert.ToString(Session["MDateFormat"]) != "MM/dd/yyyy")
                            {
                                strFromDate = objCommon.DateConvertion(gstrDateFormat, txtInDate.Text.Trim());
                                strFromDate = Convert.ToDateTime(strFromDate).ToString("MM/dd/yyyy");
                            }
                            else
                            {
                                strFromDate = txtInDate.Text;
                            }
                        }
                        dsDiscrepancyList.Tables[0].DefaultView[0]["InDate"] = strFromDate;
                        if (txtInTime.Text != null && txtInTime.Text != string.Empty)
                        {
                            boolToDate = CheckTimeFormat(txtInTime.Text.Trim(), Session["ITimeFormat"].ToString());
                            if (boolToDate == false)
                            {
                                strFromDate = txtInDate.Text.Trim();
                                strToDate = txtInTime.Text.Trim();
                                string msg = "alert('" + rm.GetString("Alert_InValidTime", ci) + "');";
                                ClientScript.RegisterClientScriptBlock(GetType(), "alert", msg, true);
                                grd.DataSource = dsDiscrepancyList;
                                grd.PageIndex = intpageIndex;
                                grd.DataBind();
                                foreach (GridViewRow grdRow in grd.Rows)
                                {
                                    if (grdRow.DataItemIndex == Row.DataItemIndex)
                                    {
                                        TextBox txtThisInDate = (TextBox)grdRow.FindControl("txtInDate");
                                        txtThisInDate.Text = strFromDate;
                                        TextBox txtThisInTime = (TextBox)grdRow.FindControl("txtInTime");
                                        txtThisInTime.Text = strToDate;
                                        txtThisInTime.Focus();
                                    }
                                }
                                flag = false;
                                return flag;
                            }
                            if (Convert.ToString(Session["ITimeFormat"]) != "HH:mm:ss")
                            {
                                strToDate = Convert.ToDateTime(txtInTime.Text.Trim().ToString()).ToString("HH:mm:ss");
                            }
                            else
                            {
                                strToDate = txtInTime.Text;
                            }
                        }
                        dsDiscrepancyList.Tables[0].DefaultView[0]["InTime"] = strToDate;
                        strPunchType = ddlInPunchType.SelectedItem.Text;
                        dsDiscrepancyList.Tables[0].DefaultView[0]["InPunchType"] = strPunchType;

                        // Second half for A rows: the out fields are reset, checked and normalised
                        // in the same way as for O rows.
                        strFromDate = string.Empty;
                        strToDate = string.Empty;
                        strReader = string.Empty;
                        if (txtOutDate.Text != null && txtOutDate.Text.Trim() != string.Empty)
                        {
                            boolFromDate = CheckDateFormat(gstrDateFormat, txtOutDate.Text.Trim());
                            if (boolFromDate == false)
                            {
                                strFromDate = txtOutDate.Text.Trim();
                                strToDate = txtOutTime.Text.Trim();
                                string msg = "alert('" + rm.GetString("Alert_InValidDate", ci) + "');";
                                ClientScript.RegisterClientScriptBlock(GetType(), "alert", msg, true);
                                grd.DataSource = dsDiscrepancyList;
                                grd.PageIndex = intpageIndex;
                                grd.DataBind();
                                foreach (GridViewRow grdRow in grd.Rows)
                                {
                                    if (grdRow.DataItemIndex == Row.DataItemIndex)
                                    {
                                        TextBox txtThisOutDate = (TextBox)grdRow.FindControl("txtOutDate");
                                        txtThisOutDate.Text = strFromDate;
                                        txtThisOutDate.Focus();
                                        TextBox txtThisOutTime = (TextBox)grdRow.FindControl("txtOutTime");
                                        txtThisOutTime.Text = strToDate;
                                    }
                                }
                                flag = false;
                                return flag;
                            }
                            if (Convert.ToString(Session["MDateFormat"]) != "MM/dd/yyyy")
                            {
                                strFromDate = objCommon.DateConvertion(gstrDateFormat, txtOutDate.Text.Trim());
                                strFromDate = Convert.ToDateTime(strFromDate).ToString("MM/dd/yyyy");
                            }
                            else
                            {
                                strFromDate = txtOutDate.Text;
                            }
                        }
                        dsDiscrepancyList.Tables[0].DefaultView[0]["OutDate"] = strFromDate;
                        if (txtOutTime.Text != null && txtOutTime.Text != string.Empty)
                        {
                            boolToDate = CheckTimeFormat(txtOutTime.Text.Trim(), Session["ITimeFormat"].ToString());
                            if (boolToDate == false)
                            {
                                strFromDate = txtOutDate.Text.Trim();
                                strToDate = txtOutTime.Text.Trim();
                                string msg = "alert('" + rm.GetString("Alert_InValidTime", ci) + "');";
                                ClientScript.RegisterClientScriptBlock(GetType(), "alert", msg, true);
                                grd.DataSource = dsDiscrepancyList;
                                grd.PageIndex = intpageIndex;
                                grd.DataBind();
                                foreach (GridViewRow grdRow in grd.Rows)
                                {
                                    if (grdRow.DataItemIndex == Row.DataItemIndex)
                                    {
                                        TextBox txtThisOutDate = (TextBox)grdRow.FindControl("txtOutDate");
                                        txtThisOutDate.Text = strFromDate;
                                        TextBox txtThisOutTime = (TextBox)grdRow.FindControl("txtOutTime");
                                        txtThisOutTime.Text = strToDate;
                                        txtThisOutTime.Focus();
                                    }
                                }
                                flag = false;
                                return flag;
                            }
                            if (Convert.ToString(Session["ITimeFormat"]) != "HH:mm:ss")
                            {
                                strToDate = Convert.ToDateTime(txtOutTime.Text.Trim().ToString()).ToString("HH:mm:ss");
                            }
                            else
                            {
                                strToDate = txtOutTime.Text;
                            }
                        }
                        dsDiscrepancyList.Tables[0].DefaultView[0]["OutTime"] = strToDate;
                        strReader = ddlOutPunchType.SelectedItem.Text;
                        dsDiscrepancyList.Tables[0].DefaultView[0]["OutPunchType"] = strReader;
                    }
                    // The reason is copied only when the box is not empty, so clearing the box
                    // keeps the previously stored text.
                    if (txtReason.Text != null && txtReason.Text != string.Empty)
                    {
                        dsDiscrepancyList.Tables[0].DefaultView[0]["Reason"] = txtReason.Text;
                    }
                }
            }
            // The updated DataSet is written back so later requests and BindGrid see the edits.
            Session["DiscrepancyList"] = dsDiscrepancyList;
        }
        catch (Exception ex)
        {
            // The exception text is written into the response body and false is returned, which
            // stops the save.
            Response.Write(ex);
            flag = false;
        }

        return flag;
    }
    #endregion

    #region Method To Get Manual Entry Status By Employee ID
    /// <summary>
    /// Returns the approval status stored with each insert. It is "Approved" when license page 98
    /// is not enabled, stays "Pending" when 98 is enabled but 228 is not, and otherwise follows the
    /// company's approval settings.
    /// </summary>
    private string GetManualEntryStatus(int EmployeeAutoId, string EmployeeCodeId)
    {
        string strStatus = "Pending";
        long lngForwardToId = 0;
        long lngSanctionUserId = 0;
        int CannedReport, ManualEntry;
        CannedReport = objCommon.CheckPageExistsInLicense(98); // For canned reports multiapproval.
        ManualEntry = objCommon.CheckPageExistsInLicense(228);
        if (CannedReport == 1)
        {
            if (ManualEntry == 1)
            {
                  // The company id found for the employee's auto id selects which approval
                  // settings apply.
                  int iCompanyId = GetCompanyId(EmployeeAutoId);
                DataSet dsApprovalSettings = new DataSet();
                ShiftEvenData objShiftEventData = new ShiftEvenData();
                dsApprovalSettings=objShiftEventData.SelectApprovalSettings(iCompanyId);
                // A null DataSet or one without tables leaves the status at "Pending". A table
                // with no rows returns "NotDefined", which btnSave_Click turns into an alert
                // before stopping.
                if (dsApprovalSettings != null && dsApprovalSettings.Tables.Count > 0)
                {
                    if (dsApprovalSettings.Tables[0].Rows.Count > 0)
                    {
                        #region Forwarded
                        // When the ManualEntry setting is false no approver is involved and the
                        // entry is "Approved" at once.
                        if (!Convert.ToBoolean(dsApprovalSettings.Tables[0].Rows[0]["ManualEntry"]))
                        {
                            strStatus = "Approved";
                        }
                        else
                        {
                            DataSet dsGetSanctionAutority = new DataSet();
                            // Reporting_To and Leave_Sanc_Authority are read from the first row.
                            // Null or empty values leave the ids at 0; any other value must be
                            // numeric text for long.Parse.
                            dsGetSanctionAutority = objEmployee.GetReportingToSanctionAuthorityByCodeID(EmployeeCodeId);
                            if (dsGetSanctionAutority.Tables[0].Rows.Count > 0)
                            {
                                if (dsGetSanctionAutority.Tables[0].Rows[0]["Reporting_To"] != DBNull.Value &&
                                    dsGetSanctionAutority.Tables[0].Rows[0]["Reporting_To"].ToString() != string.Empty)
                                {
                                    lngForwardToId = long.Parse(dsGetSanctionAutority.Tables[0].Rows[0]["Reporting_To"].ToString());
                                }
                                if (dsGetSanctionAutority.Tables[0].Rows[0]["Leave_Sanc_Authority"] != DBNull.Value &&
                                    dsGetSanctionAutority.Tables[0].Rows[0]["Leave_Sanc_Authority"].ToString()!=string.Empty)
                                {
                                    lngSanctionUserId = long.Parse(dsGetSanctionAutority.Tables[0].Rows[0]["Leave_Sanc_Authority"].ToString());
                                }
                            }


                            // Every combination ends in "Forwarded" except two different non-zero
                            // ids, which give "Pending". Example: 12 and 12 give Forwarded, 0 and
                            // 30 give Forwarded, 0 and 0 give Forwarded, and 12 and 30 give
                            // Pending.
                            if (lngForwardToId != 0 && lngSanctionUserId != 0 && lngForwardToId == lngSanctionUserId)
                            {
                                strStatus = "Forwarded";
                            }
                            else if (lngForwardToId == 0 && lngSanctionUserId != 0)
                            {
                                strStatus = "Forwarded";
                            }
                            else if (lngForwardToId != 0 && lngSanctionUserId == 0)
                            {
                                strStatus = "Forwarded";
                            }
                            else if (lngForwardToId == 0 && lngSanctionUserId == 0)
                            {
                                strStatus = "Forwarded";
                            }
                            else
                            {
                                strStatus = "Pending";
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        return "NotDefined";
                    }
                }
            }
        }
        else { strStatus = "Approved"; }
        return strStatus;
    }
    #endregion

    /*---------------------------------------------------------------------------------------------*/

    #region Control Events
    /*---------------------------------------------------------------------------------------------*/

    #region View Button
    protected void btn_View_Click(object sender, EventArgs e)
    {
        // HiddenField1 set to "true" marks that a View has run. btnSave_Click validates ticked
        // rows in its first pass only when it reads "true".
        HiddenField1.Value = "true";
        // A new view starts with no ticks, so ids ticked in an earlier result cannot match rows of
        // the new one.
        Session[CHECKED_ITEMS] = null;
        try
        {
            // Page.IsValid reflects the required-field and server validators, including the three
            // date checks above.
            if (Page.IsValid)
            {
                string strFromDt = "";
                string strToDate = "";
                // Uses the range converted in Page_Load; a blank box sends an empty string.
                if (txtFromDate.Text != "")
                {
                    strFromDt = strFromdate;
                }
                if (txtToDate.Text != "")
                {
                    strToDate = strTodate;
                }
                string strEmpName = string.Empty;
                string strEmpId = string.Empty;

                // Users limited to their own records are always queried by their session employee
                // code, with no name filter.
                if (intIndividualUser >= 1)
                {
                    strEmpName = string.Empty;
                    strEmpId = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    strEmpName = txtEmployeeName.Text;
                    strEmpId = txtEmployeeId.Text.Trim();
                    // Apostrophes are doubled and each space becomes '%', so "ab cd" is sent as
                    // "ab%cd".
                    strEmpName = strEmpName.Replace("'", "''");
                    strEmpName = strEmpName.Replace(' ', '%');
                }
              
                int iParentCompanyId = 0;
                // A missing parentLevelId converts to 0 for the lookup. getParentCompany then
                // returns the first parent LevelID or 0.
                iParentCompanyId = getParentCompany(Convert.ToInt16(Session["parentLevelId"]));
                bool bnIsSchoolBind = true;
                // A missing or zero parentLevelId means no company scope is chosen. Users not
                // limited to their own records are then stopped with Alert_SelectCompany and an
                // empty grid.
                if (Session["parentLevelId"] == null)
                {                 
                    bnIsSchoolBind = false;
                }
                else if (Convert.ToInt32(Session["parentLevelId"]) == 0)
                {                   
                    bnIsSchoolBind = false;
                }

                if (intIndividualUser <= 0 && bnIsSchoolBind == false)
                {
                    Message(rm.GetString("Alert_SelectCompany", ci));
                    btnSave.Visible = false;
                    grd.DataSource = null;
                    grd.DataBind();
                    return;
                }
                else
                {
                    // Discrepancy rows and absent rows are fetched independently. With both boxes
                    // unticked, dsDiscrepancy stays empty and the no-record alert follows.
                    if (cbDiscrepancy.Checked)
                    {
                        #region Get Discrepancy Employee Details
                        DataSet shiftStartTime = new DataSet();
                        DataSet shiftEndTime = new DataSet();
                        DataSet ShiftDetails = new DataSet();
                        // Arguments in order: the range, employee code, shift id (0 for All), name
                        // pattern, "0", category, type, group name, grade level, swipe card text
                        // with doubled apostrophes, parent company, parent level, and the session
                        // employee auto id.
                        dsDiscrepancy = objDis.SelectDiscrepancyList(strFromDt, strToDate, strEmpId, Convert.ToInt32(ddlShift.SelectedValue), strEmpName, "0", Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), txtSwipeCard.Text.ToString().Trim().Replace("'", "''"), iParentCompanyId, Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(Session["EmpAutoID"].ToString()));

                        if (dsDiscrepancy.Tables[0].Rows.Count > 0)
                        {
                            int ShiftIdBeforeWOff = 0;
                            int ShiftIdAfterWOff = 0;
                            TimeSpan woffStartTime = new TimeSpan();
                            DateTime dtShiftStartTime = new DateTime();
                            TimeSpan beforeShift = new TimeSpan();
                            DateTime dtShiftEndTime = new DateTime();
                            DateTime dtShiftDate;
                            // Only rows whose Shift_Id is "-1" are changed. They get a shift
                            // window derived from the nearest real shifts before and after the
                            // clock date.
                            foreach (DataRow drRow in dsDiscrepancy.Tables[0].Rows)
                            {
                                ShiftIdBeforeWOff = 0;
                                ShiftIdAfterWOff = 0;
                                if (drRow["Shift_Id"].ToString() == "-1")//No Shift
                                {
                                    // Walks backwards day by day from the clock date until
                                    // GetShiftIdBeforeWeekOff returns an id other than -1. The
                                    // first call uses the clock date itself, because the decrement
                                    // comes after the call.
                                    dtShiftDate = Convert.ToDateTime(drRow["ClockDate"]);
                                    do
                                    {
                                        ShiftIdBeforeWOff = objDis.GetShiftIdBeforeWeekOff(Convert.ToInt32(drRow["EmployeeAutoId"]), Convert.ToString(dtShiftDate));
                                        dtShiftDate = dtShiftDate.AddDays(-1);
                                    }
                                    while (ShiftIdBeforeWOff == -1);
                                    dtShiftDate = Convert.ToDateTime(drRow["ClockDate"]);
                                    // Walks forward from the clock date with mode "A" until the
                                    // first cell of the first result row is not -1. Each call must
                                    // return at least one row.
                                    do
                                    {
                                        ShiftDetails = objLeave.GetShiftIdBeforeAfterWeekOff(Convert.ToInt32(drRow["EmployeeAutoId"]), dtShiftDate, dtShiftDate, "A");
                                        ShiftIdAfterWOff = Convert.ToInt32(ShiftDetails.Tables[0].Rows[0][0]);
                                        dtShiftDate = dtShiftDate.AddDays(1);
                                    }
                                    while (ShiftIdAfterWOff == -1);

                                    // ShiftName returns the shift rows; only Shift_StartTime is
                                    // read from each of them below.
                                    shiftStartTime = obj.ShiftName(ShiftIdBeforeWOff);
                                    shiftEndTime = obj.ShiftName(ShiftIdAfterWOff);


                                    #region Apply Shift Start and End time for No Shift
                                    // The start is the day before the clock date at the earlier
                                    // shift's start time, plus the time of day in
                                    // WeeklyOffStartHours. Example: an earlier shift at 09:00 plus
                                    // 08:00 gives 17:00 on the previous day, shown as "05:00 PM".
                                    dtShiftStartTime = Convert.ToDateTime(Convert.ToDateTime(drRow["ClockDate"].ToString()).AddDays(-1).ToShortDateString() + " " + shiftStartTime.Tables[0].Rows[0]["Shift_StartTime"].ToString());//Start Time of former shift
                                    woffStartTime = Convert.ToDateTime(drRow["WeeklyOffStartHours"]).TimeOfDay;
                                    // Only the time-of-day part of MaxHoursBeforeShift counts, so
                                    // a stored 02:00 becomes a two-hour span.
                                    beforeShift = Convert.ToDateTime(drRow["MaxHoursBeforeShift"]).TimeOfDay;
                                    // The end is the day after the clock date at the later shift's
                                    // start time, minus MaxHoursBeforeShift. Example: a later
                                    // shift at 09:00 minus 02:00 gives 07:00 the next day, shown
                                    // as "07:00 AM".
                                    dtShiftEndTime = Convert.ToDateTime(Convert.ToDateTime(drRow["ClockDate"].ToString()).AddDays(1).ToShortDateString() + " " + shiftEndTime.Tables[0].Rows[0]["Shift_StartTime"].ToString());
                                    // Dates travel through ToShortDateString and ToString and back
                                    // through Convert.ToDateTime, so the current culture must
                                    // parse its own short date and time formats.
                                    drRow["Shift_StartTime"] = Convert.ToDateTime(dtShiftStartTime.Add(woffStartTime).ToString()).ToString("hh:mm tt");
                                    drRow["Shift_EndTime"] = Convert.ToDateTime(dtShiftEndTime.Subtract(beforeShift).ToString()).ToString("hh:mm tt");
                                    // ShiftInDateTime keeps the full start date and time. The save
                                    // checks subtract MaxHoursBeforeShift from it to get the
                                    // earliest allowed in punch.
                                    drRow["ShiftInDateTime"] = Convert.ToDateTime(dtShiftStartTime.Add(woffStartTime).ToString());
                                    #endregion
                                }
                            }

                        }

                        if (dsDiscrepancy.Tables[0].Rows.Count > 0)
                        {
                            // Compute returns the largest CLK_ID in the table, which seeds the
                            // numbering of absent rows.
                            intMaxClkId = Convert.ToInt32(dsDiscrepancy.Tables[0].Compute("Max(CLK_ID)", string.Empty));
                        }
                        else
                        {
                            intMaxClkId = 0;
                        }
                        #endregion
                    }
                    if (cbAbsent.Checked)
                    {
                        #region Get Absent Employee Details
                        DataSet dsAbsentEmployees = new DataSet();
                        // Uses the same filters as the discrepancy query, minus the trailing
                        // employee auto id argument.
                        dsAbsentEmployees = objDis.SelectAbsentRecords(strFromDt, strToDate, strEmpId, Convert.ToInt32(ddlShift.SelectedValue), strEmpName, "0", Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), txtSwipeCard.Text.ToString().Trim().Replace("'", "''"), iParentCompanyId, Convert.ToInt16(Session["parentLevelId"]));

                        string strShiftStartTime = string.Empty;
                        string strShiftEndTime = string.Empty;
                        string strDate = string.Empty;
                        string strShiftDateTime = string.Empty;
                        foreach (DataRow drRow in dsAbsentEmployees.Tables[0].Rows)
                        {
                            // Start and end are normalised to 24-hour text so that the overnight
                            // test below compares times of day.
                            strShiftStartTime = Convert.ToDateTime(drRow["Shift_StartTime"].ToString()).ToString("HH:mm:ss");
                            strShiftEndTime = Convert.ToDateTime(drRow["Shift_EndTime"].ToString()).ToString("HH:mm:ss");

                            // ShiftInDateTime text is split on spaces and must have date, time and
                            // AM/PM parts; it is rewritten as the date plus a 24-hour time.
                            // Example: "d 9:00:00 PM" becomes "d 21:00:00". The local array is
                            // named DateTime, so inside this loop body that short name refers to
                            // the array, not the type.
                            string[] DateTime = drRow["ShiftInDateTime"].ToString().Split(' ');
                            strDate = Convert.ToDateTime(DateTime[1].ToString() + ' ' + DateTime[2].ToString()).ToString("HH:mm:ss");
                            strShiftDateTime = DateTime[0].ToString() + ' ' + strDate;
                            drRow["ShiftInDateTime"] = strShiftDateTime;


                            // Absent rows are prefilled with the shift's own times: in on the
                            // clock date at the shift start, out at the shift end.
                            drRow["InDate"] = drRow["ClockDate"].ToString();
                            drRow["InTime"] = drRow["Shift_StartTime"].ToString();
                            drRow["OutTime"] = drRow["Shift_EndTime"].ToString();
                            // Both strings parse to the same day, so this compares times of day. A
                            // 22:00 start with a 06:00 end marks an overnight shift and moves
                            // OutDate to the next day; a 09:00 to 17:00 shift stays on the clock
                            // date.
                            if (Convert.ToDateTime(strShiftStartTime) > Convert.ToDateTime(strShiftEndTime))
                            {
                                // The overnight branch stores a DateTime and the other branch
                                // stores text. grd_RowDataBound passes either through
                                // Convert.ToDateTime before display.
                                drRow["OutDate"] = Convert.ToDateTime(drRow["ClockDate"].ToString()).AddDays(1);
                            }
                            else
                            {
                                drRow["OutDate"] = drRow["ClockDate"].ToString();
                            }
                        }
                        if (dsAbsentEmployees.Tables[0].Rows.Count > 0)
                        {
                            // Each absent row takes the next number after intMaxClkId before
                            // merging, so merged CLK_IDs never collide with discrepancy ids.
                            foreach (DataRow drRow in dsAbsentEmployees.Tables[0].Rows)
                            {
                                intMaxClkId = intMaxClkId + 1;
                                drRow["CLK_ID"] = intMaxClkId;
                            }
                            // Merge adds the absent rows into the table named "Table" in
                            // dsDiscrepancy, creating that table when no discrepancy query ran.
                            dsDiscrepancy.Merge(dsAbsentEmployees);
                        }
                        #endregion
                    }

                    // "Table" is the default name a data adapter gives the first result table. A
                    // missing or empty table means nothing matched, so the grid is cleared and
                    // Save hidden.
                    if (dsDiscrepancy.Tables["Table"] == null || dsDiscrepancy.Tables["Table"].Rows.Count == 0)
                    {
                        btnSave.Visible = false;
                        Message(rm.GetString("Alert_Thereisnorecord", ci));
                        grd.DataSource = null;
                        grd.DataBind();
                        return;
                    }
                    // Save is offered only to users who are not limited to their own records.
                    if (intIndividualUser < 1)
                    {
                        btnSave.Visible = true;
                    }

                    // The session copy is what FillDataset, BindGrid and btnSave_Click work on
                    // from here on.
                    Session["DiscrepancyList"] = dsDiscrepancy;
                    // A new result always opens on the first page.
                    grd.PageIndex = 0;
                    grd.DataSource = dsDiscrepancy;
                    grd.DataBind();
                    // Columns 7 and 10 hold the in and out punch type lists and show only in
                    // with-punch-type mode. If neither radio is checked, their visibility is left
                    // unchanged.
                    if (rbtn_WithPunchtype.Checked == true)
                    {
                        grd.Columns[7].Visible = true;
                        grd.Columns[10].Visible = true;
                    }
                    else if (rbtn_WithoutPunchtype.Checked == true)
                    {
                        grd.Columns[7].Visible = false;
                        grd.Columns[10].Visible = false;
                    }
                }
            }
            

        }
        catch (Exception ex)
        {
            // Any exception is written into the response body.
            Response.Write(ex);
        }
    }
    #endregion

    #region   Save Button
    protected void btnSave_Click(object sender, EventArgs e)
    {
        // Edits on the visible page are copied first. If any date or time fails its check,
        // FillDataset has already alerted and rebound the grid, and nothing is saved.
        int intPageIndex = grd.PageIndex;
        bool boolResult = true;
        boolResult = FillDataset(intPageIndex);
        if (boolResult == false)
        {
            return;
        }
        #region code for saving
        cls_Common objCommon = new cls_Common();
        string strDisplayTimeFormat = string.Empty;
        // Chooses the format for times inside alert messages: 24-hour with seconds for "HH:mm"
        // users, otherwise 12-hour with seconds and AM/PM.
        string strUserTimeFormat = Convert.ToString(Session["ITimeFormat"]);
        if (strUserTimeFormat == "HH:mm")
        {
            strDisplayTimeFormat = "HH:mm:ss";
        }
        else
        {
            strDisplayTimeFormat = "hh:mm:ss tt";
        }
        // intValidTime ends at 1 only if the last ticked row that completed a validation branch
        // passed. It stays 0 when no ticked row completed one, which leads to the missing-fields
        // alert at the end.
        int intValidTime = 0;
        // Ensures the approval status is fetched only once, for the first ticked row, and reused
        // for every insert.
        int boolCheckCount = 0;
        if (dsDiscrepancyList.Tables[0].Rows.Count > 0)
        {
            int row = 0;
            // Picks up ticks from the visible page. Ticks from other pages are already in the
            // session list from earlier page changes.
            RememberOldValues();
            ArrayList arraylist = (ArrayList)Session[CHECKED_ITEMS];

            // First pass: it validates every ticked row and returns on the first problem, so no
            // insert happens unless all ticked rows pass.
            foreach (DataRow dr in dsDiscrepancyList.Tables[0].Rows)
            {
                
                if (arraylist != null && arraylist.Contains(Convert.ToInt32(dr["CLK_ID"].ToString())))
                {
                    // Rows are validated only after a View has set HiddenField1; otherwise this
                    // pass checks nothing.
                    if (Convert.ToString(HiddenField1.Value) == "true")
                    {
                        #region If DiscrepancyType is "I"
                        if (dr["DiscrepancyType"].ToString() == "I")
                        {
                            if (rbtn_WithPunchtype.Checked == true)
                            {
                                // In with-punch-type mode an in punch type must be chosen. A row
                                // still on "Select" skips this block without a message here.
                                if (dr["InDate"].ToString() != "" && dr["InTime"].ToString() != "" && dr["InpunchType"].ToString() != "Select" && dr["InpunchType"].ToString() != "Select")
                                {
                                    #region Declare Variables
                                    string strEmployeeCode = "";
                                    string strDate = "";
                                    string strTime = "";
                                    string strPunchtype = dr["InpunchType"].ToString();
                                    // The stored text is split on '-' and the part after the first
                                    // hyphen is used, so "X-Y" gives "Y". The text must contain a
                                    // hyphen.
                                    string[] PunchName = strPunchtype.Split('-');
                                    strPunchtype = PunchName[1].ToString();

                                    string strClockDate = "";
                                    string strClockTime = "";

                                    strEmployeeCode = dr["Employee_Code_Id"].ToString();
                                    strDate = dr["InDate"].ToString();
                                    strTime = dr["InTime"].ToString();

                                    strClockDate = dr["OutDate"].ToString();
                                    strClockTime = dr["OutTime"].ToString();

                                    string strDateFormat = "MM/dd/yyyy";
                                    strDate = Convert.ToDateTime(strDate).ToString(strDateFormat);
                                    // dtShwDate is the new in punch; dtOutDate is the existing out
                                    // punch after DateConvertion from MM/dd/yyyy.
                                    DateTime dtShwDate = DateTime.Parse(strDate + " " + strTime);
                                    DateTime dtOutDate = DateTime.Parse(objCommon.DateConvertion(strDateFormat, strClockDate) + " " + strClockTime);

                                    #region BindDate
                                    // From here on strDate holds the date in the session
                                    // MDateFormat, and the duplicate checks below receive it in
                                    // that format.
                                    strDate = Convert.ToDateTime(strDate).ToString((Session["MDateFormat"]).ToString());
                                    string strInDatetime = strDate + " ";
                                    strInDatetime = strInDatetime + Convert.ToDateTime(strTime).ToString(strDisplayTimeFormat);
                                    strClockDate = Convert.ToDateTime(strClockDate).ToString((Session["MDateFormat"]).ToString());
                                    string strOutDatetime = strClockDate + " ";
                                    strOutDatetime = strOutDatetime + Convert.ToDateTime(strClockTime).ToString(strDisplayTimeFormat);
                                    #endregion

                                    #region To check the Date and Time to check whether the InDateTime is Greater than OutDateTime
                                    // An in punch later than the paired out punch is rejected;
                                    // equal times pass.
                                    if (DateTime.Compare(dtShwDate, dtOutDate) > 0)
                                    {
                                        intValidTime = 0;
                                        Message(rm.GetString("Alert_InDateandTimeisgreaterthanOutDateandTimefor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime);
                                        BindGrid(0);
                                        btnSave.Focus();
                                        return;
                                    }
                                    #endregion

                                    #region To check if the InDateTime is before shift has started
                                    // MaxHoursBeforeShift must parse as a TimeSpan. Example: a
                                    // ShiftInDateTime of 09:00 and 02:00 give an earliest allowed
                                    // in of 07:00, so 06:30 is rejected and 07:00 passes.
                                    TimeSpan maxShiftTime = TimeSpan.Parse(dr["MaxHoursBeforeShift"].ToString());
                                    DateTime dtShiftStartTime = Convert.ToDateTime(dr["ShiftInDateTime"].ToString());
                                    DateTime dtMaxShiftStartTime = dtShiftStartTime.Subtract(maxShiftTime);
                                    string strShiftDateTimeNew = dr["InDate"].ToString() + " " + dr["InTime"].ToString();
                                    if (Convert.ToDateTime(strShiftDateTimeNew) < dtMaxShiftStartTime)
                                    {
                                        intValidTime = 0;

                                        Message(rm.GetString("Alert_InvalidInDateandTimeforEmpID", ci) + " " + dr["Employee_Code_Id"].ToString() + " Shift Date: " + Convert.ToDateTime(dr["ClockDate"].ToString()).ToString((Session["MDateFormat"]).ToString()));
                                        BindGrid(0);
                                        btnSave.Focus();
                                        return;
                                    }
                                    #endregion

                                    #region To check the Date and Time to check that the DifferenceBetweenInDatetimeandOutDatetimeshouldnotExceed24Hours
                                    // The variable holds hours despite its name. Example: in at
                                    // 08:00 and out at 09:00 the next day is 25 hours and fails;
                                    // exactly 24 passes.
                                    TimeSpan DeferenceBetweenInandOutTime = dtOutDate.Subtract(dtShwDate);
                                    double totalMinutes = DeferenceBetweenInandOutTime.TotalHours;
                                    if (totalMinutes > 24)
                                    {
                                        intValidTime = 0;
                                        Message(rm.GetString("Alert_DifferencebetweenInDateTimeandOutDateTimeshouldnotExceed24Hoursfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime);
                                        BindGrid(0);
                                        btnSave.Focus();
                                        return;
                                    }
                                    #endregion

                                    #region Check if Manual Entry already exists for the date and time
                                    // Empty out arguments mean only the in date and time are
                                    // checked against existing manual entries.
                                    int intRcords = objManualEntry.CheckManualEntry(strEmployeeCode, strDate, strTime, "", "");
                                    if (intRcords > 0)
                                    {
                                        intValidTime = 0;
                                        Message(rm.GetString("Alert_ManualEntryAlreadyhavebeenAddedforthisdurationfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime);
                                        BindGrid(0);
                                        btnSave.Focus();
                                        return;
                                    }
                                    #endregion

                                    #region Check if Permission Entry already exists for the date and time
                                    int intPermissionRcords = 0;
                                    // The same single-point check runs against permission entries;
                                    // a positive count blocks the save.
                                    intPermissionRcords = objManualEntry.CheckPermissionForManualEntry(strEmployeeCode, strDate, strTime, "", "");
                                    if (intPermissionRcords > 0)
                                    {
                                        intValidTime = 0;
                                        Message(rm.GetString("Alert_PermissionEntryispresentforthisdurationfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime);
                                        BindGrid(0);
                                        btnSave.Focus();
                                        return;
                                    }
                                    #endregion

                                    intValidTime = 1;
                                    #endregion
                                    // The row passed, and continue moves to the next row. Rows
                                    // that skip every block leave intValidTime as it was.
                                    continue;
                                }
                            }
                            else
                            {
                                // Without punch types only the in date and time must be filled.
                                // The stored InDate is already MM/dd/yyyy from FillDataset, so it
                                // is parsed without reformatting.
                                if (dr["InDate"].ToString() != "" && dr["InTime"].ToString() != "")
                                {
                                    #region Declare Variables
                                    string strEmployeeCode = "";
                                    string strDate = "";
                                    string strTime = "";
                                    string strPunchtype = "";
                                    string strInReader = "";
                                    string strOutReader = "";
                                    strEmployeeCode = dr["Employee_Code_Id"].ToString();
                                    strDate = dr["InDate"].ToString();
                                    strTime = dr["InTime"].ToString();
                                    string strClockDate = "";
                                    string strClockTime = "";
                                    strClockDate = dr["OutDate"].ToString();
                                    strClockTime = dr["OutTime"].ToString();

                                    string strDateFormat = "MM/dd/yyyy";
                                    // The out date is normalised to MM/dd/yyyy before it is
                                    // combined with the out time for parsing.
                                    strClockDate = Convert.ToDateTime(strClockDate).ToString(strDateFormat);


                                    #region BindDateTime
                                    DateTime dtShwDate = DateTime.Parse(strDate + " " + strTime);
                                    DateTime dtOutDate = DateTime.Parse(strClockDate + " " + strClockTime);

                                    strDate = Convert.ToDateTime(strDate).ToString((Session["MDateFormat"]).ToString());
                                    string strInDatetime = strDate + " ";
                                    strInDatetime = strInDatetime + Convert.ToDateTime(strTime).ToString(strDisplayTimeFormat);
                                    strClockDate = Convert.ToDateTime(strClockDate).ToString((Session["MDateFormat"]).ToString());
                                    string strOutDatetime = strClockDate + " ";
                                    strOutDatetime = strOutDatetime + Convert.ToDateTime(strClockTime).ToString(strDisplayTimeFormat);
                                    #endregion

                                    #region To check the Date and Time to check whether the InDateTime is Greater than OutDateTime
                                    if (DateTime.Compare(dtShwDate, dtOutDate) > 0)
                                    {
                                        intValidTime = 0;
                                        string strCommon;
                                        strCommon = "alert('" + rm.GetString("Alert_InDateandTimeisgreaterthanOutDateandTimefor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                        // In this mode alerts go through ScriptManager under the
                                        // key "Alert" instead of Message.
                                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                        BindGrid(0);
                                        btnSave.Focus();
                                        return;
                                    }
                                    #endregion

                                    #region To check if the InDateTime is before shift has started
                                    // Applies the same earliest-in rule as with punch types:
                                    // ShiftInDateTime minus MaxHoursBeforeShift.
                                    TimeSpan maxShiftTime = TimeSpan.Parse(dr["MaxHoursBeforeShift"].ToString());
                                    DateTime dtShiftStartTime = Convert.ToDateTime(dr["ShiftInDateTime"].ToString());
                                    DateTime dtMaxShiftStartTime = dtShiftStartTime.Subtract(maxShiftTime);
                                    string strShiftDateTimeNew = dr["InDate"].ToString() + " " + dr["InTime"].ToString();
                                    if (Convert.ToDateTime(strShiftDateTimeNew) < dtMaxShiftStartTime)
                                    {
                                        intValidTime = 0;
                                        string strCommon;

                                        strCommon = "alert('" + rm.GetString("Alert_InvalidInDateandTimeforEmpID", ci) + " " + dr["Employee_Code_Id"].ToString() + " Shift Date: " + Convert.ToDateTime(dr["ClockDate"].ToString()).ToString((Session["MDateFormat"]).ToString()) + "');";
                                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                        BindGrid(0);
                                        btnSave.Focus();
                                        return;
                                    }
                                    #endregion

                                    #region To check the Date and Time to check that the DifferenceBetweenInDatetimeandOutDatetimeshouldnotExceed24Hours
                                    TimeSpan DeferenceBetweenInandOutTime = dtOutDate.Subtract(dtShwDate);
                                    double totalMinutes = DeferenceBetweenInandOutTime.TotalHours;
                                    // More than 24 hours between in and out fails; for example,
                                    // 26.5 hours is rejected.
                                    if (totalMinutes > 24)
                                    {
                                        intValidTime = 0;
                                        string strCommon;
                                        strCommon = "alert('" + rm.GetString("Alert_DifferencebetweenInDateTimeandOutDateTimeshouldnotExceed24Hoursfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                        BindGrid(0);
                                        btnSave.Focus();
                                        return;
                                    }
                                    #endregion

                                    #region Check if Manual Entry already exists for the date and time
                                    // strDate is now in MDateFormat, the format the duplicate
                                    // checks receive in every branch once display formatting has
                                    // run.
                                    int intRcords = objManualEntry.CheckManualEntry(strEmployeeCode, strDate, strTime, "", "");
                                    if (intRcords > 0)
                                    {
                                        intValidTime = 0;
                                        string strCommon;
                                        strCommon = "alert('" + rm.GetString("Alert_ManualEntryAlreadyhavebeenAddedforthisdurationfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                        BindGrid(0);
                                        btnSave.Focus();
                                        return;
                                    }
                                    #endregion
                                    #region Check if Permission Entry already exists for the date and time
                                    int intPermissionRcords = 0;
                                    intPermissionRcords = objManualEntry.CheckPermissionForManualEntry(strEmployeeCode, strDate, strTime, "", "");
                                    if (intPermissionRcords > 0)
                                    {
                                        intValidTime = 0;
                                        string strCommon;
                                        strCommon = "alert('" + rm.GetString("Alert_PermissionEntryispresentforthisdurationfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                        BindGrid(0);
                                        btnSave.Focus();
                                        return;
                                    }
                                    #endregion
                                    intValidTime = 1;
                                    #endregion
                                    continue;
                                }
                            }
                        }
                        #endregion

                        #region If DiscrepancyType is "O"
                        else if (dr["DiscrepancyType"].ToString() == "O")
                        {
                            // Type O rows lack an out punch. The typed out date and time are
                            // checked against the existing in punch, with the roles of the two
                            // DateTime variables reversed.
                            if (rbtn_WithPunchtype.Checked == true)
                            {
                                // Out date, out time and a chosen out punch type are all required;
                                // otherwise the row falls through without validation in this pass.
                                if (dr["OutTime"].ToString() != "" && dr["OutDate"].ToString() != "" && dr["OutPunchtype"].ToString() != "Select" && dr["OutPunchtype"].ToString() != "Select")
                                {
                                    #region Declare Variables
                                    string strEmployeeCode = "";
                                    string strDate = "";
                                    string strTime = "";
                                    string strPunchtype = dr["OutPunchType"].ToString();
                                    string[] PunchName = strPunchtype.Split('-');
                                    strPunchtype = PunchName[1].ToString();
                                    string strClockDate = "";
                                    string strClockTime = "";
                                    strEmployeeCode = dr["Employee_Code_Id"].ToString();
                                    strDate = dr["OutDate"].ToString();
                                    strTime = dr["OutTime"].ToString();

                                    strClockDate = dr["InDate"].ToString();
                                    strClockTime = dr["InTime"].ToString();
                                    string strDateFormat = "MM/dd/yyyy";
                                    strDate = Convert.ToDateTime(strDate).ToString(strDateFormat);
                                    // Here dtShwDate is the new out punch and dtOutDate is the
                                    // existing in punch, so the order check below compares them
                                    // the other way round.
                                    DateTime dtShwDate = DateTime.Parse(strDate + " " + strTime);
                                    DateTime dtOutDate = DateTime.Parse(objCommon.DateConvertion(strDateFormat, strClockDate) + " " + strClockTime);
                                    strClockDate = Convert.ToDateTime(strClockDate).ToString((Session["MDateFormat"]).ToString());
                                    string strInDatetime = strClockDate + " ";
                                    strInDatetime = strInDatetime + Convert.ToDateTime(strClockTime).ToString(strDisplayTimeFormat);
                                    strDate = Convert.ToDateTime(strDate).ToString((Session["MDateFormat"]).ToString());
                                    string strOutDatetime = strDate + " ";
                                    strOutDatetime = strOutDatetime + Convert.ToDateTime(strTime).ToString(strDisplayTimeFormat);

                                    #region To check the Date and Time to check whether the InDateTime is Greater than OutDateTime
                                    // Rejects an existing in punch that is later than the new out
                                    // punch.
                                    if (DateTime.Compare(dtOutDate, dtShwDate) > 0)
                                    {
                                        intValidTime = 0;
                                        string strCommon;
                                        strCommon = "alert('" + rm.GetString("Alert_InDateandTimeisgreaterthanOutDateandTimefor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                        BindGrid(0);
                                        btnSave.Focus();
                                        return;
                                    }
                                    #endregion

                                    #region To check the Date and Time to check that the DifferenceBetweenInDatetimeandOutDatetimeshouldnotExceed24Hours
                                    // The span is out minus in; more than 24 hours fails.
                                    TimeSpan DeferenceBetweenInandOutTime = dtShwDate.Subtract(dtOutDate);
                                    double totalMinutes = DeferenceBetweenInandOutTime.TotalHours;
                                    if (totalMinutes > 24)
                                    {
                                        intValidTime = 0;
                                        string strCommon;
                                        strCommon = "alert('" + rm.GetString("Alert_DifferencebetweenInDateTimeandOutDateTimeshouldnotExceed24Hoursfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                        BindGrid(0);
                                        btnSave.Focus();
                                        return;
                                    }
                                    #endregion

                                    #region Check if Manual Entry already exists for the date and time
                                    // For O rows the duplicate checks receive the out date and
                                    // time.
                                    int intRcords = objManualEntry.CheckManualEntry(strEmployeeCode, strDate, strTime, "", "");
                                    if (intRcords > 0)
                                    {
                                        intValidTime = 0;
                                        string strCommon;
                                        strCommon = "alert('" + rm.GetString("Alert_ManualEntryAlreadyhavebeenAddedforthisdurationfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                        BindGrid(0);
                                        btnSave.Focus();
                                        return;
                                    }
                                    #endregion
                                    #region Check if Permission Entry already exists for the date and time
                                    int intPermissionRcords = 0;
                                    intPermissionRcords = objManualEntry.CheckPermissionForManualEntry(strEmployeeCode, strDate, strTime, "", "");
                                    if (intPermissionRcords > 0)
                                    {
                                        intValidTime = 0;
                                        string strCommon;
                                        strCommon = "alert('" + rm.GetString("Alert_PermissionEntryispresentforthisdurationfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                        BindGrid(0);
                                        btnSave.Focus();
                                        return;
                                    }
                                    #endregion
                                    intValidTime = 1;
                                    #endregion
                                    continue;
                                }
                            }
                            else
                            {
                                // Without punch types both dates are normalised to MM/dd/yyyy
                                // before parsing.
                                if (dr["OutDate"].ToString() != "" && dr["OutTime"].ToString() != "")
                                {
                                    #region Declare Variables
                                    string strEmployeeCode = "";
                                    string strDate = "";
                                    string strTime = "";
                                    string strPunchtype = "";
                                    string strInReader = "";
                                    string strOutReader = "";
                                    strEmployeeCode = dr["Employee_Code_Id"].ToString();
                                    strDate = dr["OutDate"].ToString();
                                    strTime = dr["OutTime"].ToString();

                                    string strClockDate = "";
                                    string strClockTime = "";
                                    strClockDate = dr["InDate"].ToString();
                                    strClockTime = dr["InTime"].ToString();

                                    string strDateFormat = "MM/dd/yyyy";
                                    strClockDate = Convert.ToDateTime(strClockDate).ToString(strDateFormat);
                                    strDate = Convert.ToDateTime(strDate).ToString(strDateFormat);
                                    DateTime dtShwDate = DateTime.Parse(strDate + " " + strTime);
                                    DateTime dtOutDate = DateTime.Parse(strClockDate + " " + strClockTime);
                                    strDate = Convert.ToDateTime(strDate).ToString((Session["MDateFormat"]).ToString());
                                    strClockDate = Convert.ToDateTime(strClockDate).ToString((Session["MDateFormat"]).ToString());
                                    string strInDatetime = strClockDate + " ";
                                    strInDatetime = strInDatetime + Convert.ToDateTime(strClockTime).ToString(strDisplayTimeFormat);
                                    string strOutDatetime = strDate + " ";
                                    strOutDatetime = strOutDatetime + Convert.ToDateTime(strTime).ToString(strDisplayTimeFormat);

                                    #region To check the Date and Time to check whether the InDateTime is Greater than OutDateTime
                                    // A valid order (in not after out) runs the span and duplicate
                                    // checks; the else branch reports an in punch later than the
                                    // out punch.
                                    if (DateTime.Compare(dtOutDate, dtShwDate) <= 0)
                                    {
                                        #region To check the Date and Time to check that the DifferenceBetweenInDatetimeandOutDatetimeshouldnotExceed24Hours
                                        TimeSpan DeferenceBetweenInandOutTime = dtShwDate.Subtract(dtOutDate);
                                        double totalMinutes = DeferenceBetweenInandOutTime.TotalHours;
                                        if (totalMinutes > 24)
                                        {
                                            intValidTime = 0;
                                            string strCommon;
                                            strCommon = "alert('" + rm.GetString("Alert_DifferencebetweenInDateTimeandOutDateTimeshouldnotExceed24Hoursfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                            BindGrid(0);
                                            btnSave.Focus();
                                            return;
                                        }
                                        #endregion

                                        #region Check if Manual Entry already exists for the date and time
                                        int intRcords = objManualEntry.CheckManualEntry(strEmployeeCode, strDate, strTime, "", "");
                                        if (intRcords > 0)
                                        {
                                            intValidTime = 0;
                                            string strCommon;
                                            strCommon = "alert('" + rm.GetString("Alert_ManualEntryAlreadyhavebeenAddedforthisdurationfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                            BindGrid(0);
                                            btnSave.Focus();
                                            return;
                                        }
                                        #endregion
                                        #region Check if Permission Entry already exists for the date and time
                                        int intPermissionRcords = 0;
                                        intPermissionRcords = objManualEntry.CheckPermissionForManualEntry(strEmployeeCode, strDate, strTime, "", "");
                                        if (intPermissionRcords > 0)
                                        {
                                            intValidTime = 0;
                                            string strCommon;
                                            strCommon = "alert('" + rm.GetString("Alert_PermissionEntryispresentforthisdurationfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                            BindGrid(0);
                                            btnSave.Focus();
                                            return;
                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        intValidTime = 0;
                                        string strCommon;
                                        strCommon = "alert('" + rm.GetString("Alert_InDateandTimeisgreaterthanOutDateandTimefor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                        BindGrid(0);
                                        btnSave.Focus();
                                        return;
                                    }
                                    #endregion
                                    intValidTime = 1;
                                    #endregion
                                    continue;
                                }
                            }
                        }
                        #endregion

                        #region If DiscrepancyType is "A"
                        else if (dr["DiscrepancyType"].ToString() == "A")
                        {
                            // Type A rows need all four date and time values. Rows missing any of
                            // them fall to the two final branches below.
                            if (dr["InDate"].ToString() != "" && dr["InTime"].ToString() != "" && dr["OutDate"].ToString() != "" && dr["OutTime"].ToString() != "")
                            {
                                if (rbtn_WithPunchtype.Checked == true)
                                {
                                    // Both punch types must be chosen. If either is still
                                    // "Select", nothing is reported in this pass, and the second
                                    // pass raises Alert_SelectInPunchorOutPunchType.
                                    if (dr["InpunchType"].ToString() != "Select" && dr["OutPunchtype"].ToString() != "Select")
                                    {
                                        #region Declare Variables
                                        string strEmployeeCode = "";
                                        string strDate = "";
                                        string strTime = "";
                                        string strPunchtype = dr["InPunchType"].ToString();
                                        string[] PunchName = strPunchtype.Split('-');
                                        strPunchtype = PunchName[1].ToString();
                                        string strClockDate = "";
                                        string strClockTime = "";
                                        string strPunchtype1 = dr["OutPunchType"].ToString();
                                        string[] PunchName1 = strPunchtype1.Split('-');
                                        strPunchtype1 = PunchName1[1].ToString();

                                        strEmployeeCode = dr["Employee_Code_Id"].ToString();
                                        strClockDate = dr["OutDate"].ToString();
                                        strClockTime = dr["OutTime"].ToString();
                                        strDate = dr["InDate"].ToString();
                                        strTime = dr["InTime"].ToString();

                                        string strDateFormat = "MM/dd/yyyy";
                                        strClockDate = Convert.ToDateTime(strClockDate).ToString(strDateFormat);
                                        strDate = Convert.ToDateTime(strDate).ToString(strDateFormat);
                                        DateTime dtShwDate = DateTime.Parse(strDate + " " + strTime);
                                        DateTime dtOutDate = DateTime.Parse(strClockDate + " " + strClockTime);

                                        #region To check if the InDateTime is before shift has started
                                        TimeSpan maxShiftTime = TimeSpan.Parse(dr["MaxHoursBeforeShift"].ToString());
                                        DateTime dtShiftStartTime = Convert.ToDateTime(dr["ShiftInDateTime"].ToString());
                                        DateTime dtMaxShiftStartTime = dtShiftStartTime.Subtract(maxShiftTime);
                                        string strShiftDateTimeNew = dr["InDate"].ToString() + " " + dr["InTime"].ToString();
                                        // The earliest-in check runs before display formatting, on
                                        // the raw stored InDate and InTime strings.
                                        if (Convert.ToDateTime(strShiftDateTimeNew) < dtMaxShiftStartTime)
                                        {
                                            intValidTime = 0;
                                            string strCommon;

                                            strCommon = "alert('" + rm.GetString("Alert_InvalidInDateandTimeforEmpID", ci) + " " + dr["Employee_Code_Id"].ToString() + " Shift Date: " + Convert.ToDateTime(dr["ClockDate"].ToString()).ToString((Session["MDateFormat"]).ToString()) + "');";
                                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                            BindGrid(0);
                                            btnSave.Focus();
                                            return;
                                        }
                                        #endregion

                                        #region BindDateTime
                                        strDate = Convert.ToDateTime(strDate).ToString((Session["MDateFormat"]).ToString());
                                        string strInDatetime = strDate + " ";
                                        strInDatetime = strInDatetime + Convert.ToDateTime(strTime).ToString(strDisplayTimeFormat);
                                        strClockDate = Convert.ToDateTime(strClockDate).ToString((Session["MDateFormat"]).ToString());
                                        string strOutDatetime = strClockDate + " ";
                                        strOutDatetime = strOutDatetime + Convert.ToDateTime(strClockTime).ToString(strDisplayTimeFormat);
                                        #endregion

                                        #region To check the Date and Time to check whether the InDateTime is Greater than OutDateTime
                                        if (DateTime.Compare(dtShwDate, dtOutDate) > 0)
                                        {
                                            intValidTime = 0;
                                            string strCommon;
                                            strCommon = "alert('" + rm.GetString("Alert_InDateandTimeisgreaterthanOutDateandTimefor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                            BindGrid(0);
                                            btnSave.Focus();
                                            return;
                                        }
                                        #endregion

                                        #region To check the Date and Time to check that the DifferenceBetweenInDatetimeandOutDatetimeshouldnotExceed24Hours
                                        TimeSpan DeferenceBetweenInandOutTime = dtOutDate.Subtract(dtShwDate);
                                        double totalMinutes = DeferenceBetweenInandOutTime.TotalHours;
                                        if (totalMinutes > 24)
                                        {
                                            intValidTime = 0;
                                            string strCommon;
                                            strCommon = "alert('" + rm.GetString("Alert_DifferencebetweenInDateTimeandOutDateTimeshouldnotExceed24Hoursfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                            BindGrid(0);
                                            btnSave.Focus();
                                            return;
                                        }
                                        #endregion

                                        #region Check if Manual Entry already exists for the date and time
                                        // A rows pass both ends of the range, so existing manual
                                        // and permission entries are checked across the whole
                                        // interval.
                                        int intRcords = objManualEntry.CheckManualEntry(strEmployeeCode, strDate, strTime, strClockDate, strClockTime);
                                        if (intRcords > 0)
                                        {
                                            intValidTime = 0;
                                            string strCommon;
                                            strCommon = "alert('" + rm.GetString("Alert_ManualEntryAlreadyhavebeenAddedforthisdurationfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                            BindGrid(0);
                                            btnSave.Focus();
                                            return;
                                        }
                                        #endregion
                                        #region Check if Permission Entry already exists for the date and time
                                        int intPermissionRcords = 0;
                                        intPermissionRcords = objManualEntry.CheckPermissionForManualEntry(strEmployeeCode, strDate, strTime, strClockDate, strClockTime);
                                        if (intPermissionRcords > 0)
                                        {
                                            intValidTime = 0;
                                            string strCommon;
                                            strCommon = "alert('" + rm.GetString("Alert_PermissionEntryispresentforthisdurationfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                            BindGrid(0);
                                            btnSave.Focus();
                                            return;
                                        }
                                        #endregion
                                        intValidTime = 1;
                                        #endregion
                                        continue;
                                    }
                                }
                                else
                                {
                                    #region Validate manual entry with Time
                                    #region Declare Variables
                                    // Without punch types the same checks run, using the stored in
                                    // date directly and the out date normalised to MM/dd/yyyy.
                                    string strEmployeeCode = "";
                                    string strDate = "";
                                    string strTime = "";
                                    string strPunchtype = "";
                                    string strInReader = "";
                                    string strOutReader = "";

                                    strEmployeeCode = dr["Employee_Code_Id"].ToString();
                                    strDate = dr["InDate"].ToString();
                                    strTime = dr["InTime"].ToString();
                                    string strClockDate = "";
                                    string strClockTime = "";
                                    strClockDate = dr["OutDate"].ToString();
                                    strClockTime = dr["OutTime"].ToString();


                                    string strDateFormat = "MM/dd/yyyy";
                                    strClockDate = Convert.ToDateTime(strClockDate).ToString(strDateFormat);
                                    DateTime dtShwDate = DateTime.Parse(strDate + " " + strTime);
                                    DateTime dtOutDate = DateTime.Parse(strClockDate + " " + strClockTime);

                                    #region To check if the InDateTime is before shift has started
                                    TimeSpan maxShiftTime = TimeSpan.Parse(dr["MaxHoursBeforeShift"].ToString());
                                    DateTime dtShiftStartTime = Convert.ToDateTime(dr["ShiftInDateTime"].ToString());
                                    DateTime dtMaxShiftStartTime = dtShiftStartTime.Subtract(maxShiftTime);
                                    string strShiftDateTimeNew = dr["InDate"].ToString() + " " + dr["InTime"].ToString();
                                    if (Convert.ToDateTime(strShiftDateTimeNew) < dtMaxShiftStartTime)
                                    {
                                        intValidTime = 0;
                                        string strCommon;

                                        strCommon = "alert('" + rm.GetString("Alert_InvalidInDateandTimeforEmpID", ci) + " " + dr["Employee_Code_Id"].ToString() + " Shift Date: " + Convert.ToDateTime(dr["ClockDate"].ToString()).ToString((Session["MDateFormat"]).ToString()) + "');";
                                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                        BindGrid(0);
                                        btnSave.Focus();
                                        return;
                                    }
                                    #endregion

                                    #region BindInDateTime
                                    strDate = Convert.ToDateTime(strDate).ToString((Session["MDateFormat"]).ToString());
                                    string strInDatetime = strDate + " ";
                                    strInDatetime = strInDatetime + Convert.ToDateTime(strTime).ToString(strDisplayTimeFormat);
                                    strClockDate = Convert.ToDateTime(strClockDate).ToString((Session["MDateFormat"]).ToString());
                                    string strOutDatetime = strClockDate + " ";
                                    strOutDatetime = strOutDatetime + Convert.ToDateTime(strClockTime).ToString(strDisplayTimeFormat);
                                    #endregion

                                    #region To check the Date and Time to check whether the InDateTime is Greater than OutDateTime
                                    // When in is after out, this pass skips the checks and the row
                                    // still counts as passed. The second pass reports that case
                                    // with Alert_InDateandTimeisgreaterthanOutDateandTimefor
                                    // before any insert for the row.
                                    if (DateTime.Compare(dtShwDate, dtOutDate) <= 0)
                                    {
                                        #region To check the Date and Time to check that the DifferenceBetweenInDatetimeandOutDatetimeshouldnotExceed24Hours
                                        TimeSpan DeferenceBetweenInandOutTime = dtOutDate.Subtract(dtShwDate);
                                        double totalMinutes = DeferenceBetweenInandOutTime.TotalHours;
                                        if (totalMinutes > 24)
                                        {
                                            intValidTime = 0;
                                            string strCommon;
                                            strCommon = "alert('" + rm.GetString("Alert_DifferencebetweenInDateTimeandOutDateTimeshouldnotExceed24Hoursfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');"; ;
                                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                            BindGrid(0);
                                            btnSave.Focus();
                                            return;
                                        }
                                        #endregion

                                        #region Check if Manual Entry already exists for the date and time
                                        int intRcords = objManualEntry.CheckManualEntry(strEmployeeCode, strDate, strTime, strClockDate, strClockTime);
                                        if (intRcords > 0)
                                        {
                                            intValidTime = 0;
                                            string strCommon;
                                            strCommon = "alert('" + rm.GetString("Alert_ManualEntryAlreadyhavebeenAddedforthisdurationfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                            BindGrid(0);
                                            btnSave.Focus();
                                            return;
                                        }
                                        #endregion
                                        #region Check if Permission Entry already exists for the date and time
                                        int intPermissionRcords = 0;
                                        intPermissionRcords = objManualEntry.CheckPermissionForManualEntry(strEmployeeCode, strDate, strTime, strClockDate, strClockTime);
                                        if (intPermissionRcords > 0)
                                        {
                                            intValidTime = 0;
                                            string strCommon;
                                            strCommon = "alert('" + rm.GetString("Alert_PermissionEntryispresentforthisdurationfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                            BindGrid(0);
                                            btnSave.Focus();
                                            return;
                                        }
                                        #endregion
                                        #endregion
                                    }
                                    #endregion
                                    intValidTime = 1;
                                    #endregion
                                    continue;
                                }
                            }
                            else if ((dr["InDate"].ToString() == "" && dr["InTime"].ToString() == "" && dr["OutDate"].ToString() == "" && dr["OutTime"].ToString() == "" && dr["InpunchType"].ToString() != "Select" && dr["OutPunchtype"].ToString() != "Select") || (dr["InDate"].ToString() == "" && dr["InTime"].ToString() == "" && dr["OutDate"].ToString() == "" && dr["OutTime"].ToString() == "" && dr["InpunchType"].ToString() == "Select" && dr["OutPunchtype"].ToString() == "Select"))
                            {
                                // Reached when all four values are blank and both punch lists are
                                // either chosen or both on "Select"; the row is reported as having
                                // missing fields.
                                intValidTime = 0;
                                string strCommon;
                                strCommon = "alert('" + rm.GetString("Alert_Enterthemissingfields", ci) + "');";
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                BindGrid(0);
                                btnSave.Focus();
                                return;
                            }
                            else
                            {
                                // Any other A row lands here, for example one with only some of
                                // the four values filled, or one with a single punch list still on
                                // "Select".
                                intValidTime = 0;
                                string strCommon;
                                strCommon = "alert('" + rm.GetString("Alert_ClickViewAfterChangingPunchType", ci) + "');";
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                BindGrid(0);
                                btnSave.Focus();
                                return;
                            }
                        }
                        #endregion
                    }
                }
            }

            // The second pass runs only when the first pass ended with intValidTime at 1. It
            // repeats the checks and inserts row by row, so a failure here leaves rows already
            // inserted in this loop in place.
            if (intValidTime != 0)
            {
                string strMessageValid1 = string.Empty;
                if (dsDiscrepancyList.Tables[0].Rows.Count > 0)
                {
                    int intCount = 0;
                    // Ticks are re-read from session, where RememberOldValues put them before the
                    // first pass.
                    ArrayList arraylist1 = (ArrayList)Session[CHECKED_ITEMS];
                    foreach (DataRow drcheck in dsDiscrepancyList.Tables[0].Rows)
                    {
                        if (arraylist1 != null && arraylist1.Contains(Convert.ToInt32(drcheck["CLK_ID"].ToString())))
                        {
                            // Example: when rows of two employees are ticked, only the first
                            // employee's approval status is used for both inserts.
                            if (boolCheckCount == 0)
                            {
                                string strEmployeeId = drcheck["EmployeeAutoId"].ToString();
                                string strEmployeeCodeId = drcheck["Employee_Code_Id"].ToString();
                                strMessageValid1 = GetManualEntryStatus(Convert.ToInt32(strEmployeeId), strEmployeeCodeId);
                                boolCheckCount = 1;
                                // "NotDefined" means the employee's company has no approval
                                // settings row, and the save stops before any insert.
                                if (strMessageValid1 == "NotDefined")
                                {
                                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_ApprovalSettings", ci) + "');", true);
                                    return;
                                }
                            }
                            string strInDate = drcheck["InDate"].ToString();
                            if (drcheck["DiscrepancyType"].ToString() == "I")
                            {
                                #region if punctype selected
                                if (drcheck["InDate"].ToString() != "" && drcheck["InTime"].ToString() != "")
                                {


                                    if (rbtn_WithPunchtype.Checked == true)
                                    {

                                        if (drcheck["InpunchType"].ToString() != "Select")
                                        {
                                            string strEmployeeCode = "";
                                            string strDate = "";
                                            string strTime = "";
                                            string strPunchtype = drcheck["InPunchType"].ToString();
                                            string[] PunchName = strPunchtype.Split('-');
                                            strPunchtype = PunchName[1].ToString();
                                            int strInReader = 0;

                                            string strClockDate = "";
                                            string strClockTime = "";
                                            int strOutReader = 0;
                                            int strNightPunch = 0;
                                            string strRemarks = "";
                                            string strPunchType1 = "";
                                            int intBlockSchedulerRef = 0;

                                            strEmployeeCode = drcheck["Employee_Code_Id"].ToString();
                                            strDate = drcheck["InDate"].ToString();
                                            strTime = drcheck["InTime"].ToString();


                                            strClockDate = drcheck["OutDate"].ToString();
                                            strClockTime = drcheck["OutTime"].ToString();

                                            string strDateFormat = "MM/dd/yyyy";
                                            // The first-pass order, span and duplicate checks run
                                            // again right before this insert, using the same
                                            // stored values.
                                            strDate = Convert.ToDateTime(strDate).ToString(strDateFormat);
                                            DateTime dtShwDate = DateTime.Parse(strDate + " " + strTime);
                                            DateTime dtOutDate = DateTime.Parse(objCommon.DateConvertion(strDateFormat, strClockDate) + " " + strClockTime);

                                            #region BindDateTime
                                            strDate = Convert.ToDateTime(strDate).ToString((Session["MDateFormat"]).ToString());
                                            string strInDatetime = strDate + " ";
                                            strInDatetime = strInDatetime + Convert.ToDateTime(strTime).ToString(strDisplayTimeFormat);
                                            strClockDate = Convert.ToDateTime(strClockDate).ToString((Session["MDateFormat"]).ToString());
                                            string strOutDatetime = strClockDate + " ";
                                            strOutDatetime = strOutDatetime + Convert.ToDateTime(strClockTime).ToString(strDisplayTimeFormat);
                                            #endregion

                                            #region To check the Date and Time to check whether the InDateTime is Greater than OutDateTime
                                            if (DateTime.Compare(dtShwDate, dtOutDate) > 0)
                                            {
                                                intValidTime = 0;
                                                string strCommon;
                                                strCommon = "alert('" + rm.GetString("Alert_InDateandTimeisgreaterthanOutDateandTimefor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                                BindGrid(0);
                                                btnSave.Focus();
                                                return;
                                            }

                                            #endregion

                                            #region To check the Date and Time to check that the DifferenceBetweenInDatetimeandOutDatetimeshouldnotExceed24Hours
                                            TimeSpan DeferenceBetweenInandOutTime = dtOutDate.Subtract(dtShwDate);
                                            double totalMinutes = DeferenceBetweenInandOutTime.TotalHours;
                                            if (totalMinutes > 24)
                                            {
                                                intValidTime = 0;
                                                string strCommon;
                                                strCommon = "alert('" + rm.GetString("Alert_DifferencebetweenInDateTimeandOutDateTimeshouldnotExceed24Hoursfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                                BindGrid(0);
                                                btnSave.Focus();
                                                return;
                                            }
                                            #endregion

                                            #region Check if Manual Entry already exists for the date and time
                                            int intRcords = objManualEntry.CheckManualEntry(strEmployeeCode, strDate, strTime, "", "");
                                            if (intRcords > 0)
                                            {
                                                intValidTime = 0;
                                                string strCommon;
                                                strCommon = "alert('" + rm.GetString("Alert_ManualEntryAlreadyhavebeenAddedforthisdurationfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                                BindGrid(0);
                                                btnSave.Focus();
                                                return;
                                            }
                                            #endregion
                                            #region Check if Permission Entry already exists for the date and time
                                            int intPermissionRcords = 0;
                                            intPermissionRcords = objManualEntry.CheckPermissionForManualEntry(strEmployeeCode, strDate, strTime, "", "");
                                            if (intPermissionRcords > 0)
                                            {
                                                intValidTime = 0;
                                                string strCommon;
                                                strCommon = "alert('" + rm.GetString("Alert_PermissionEntryispresentforthisdurationfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                                BindGrid(0);
                                                btnSave.Focus();
                                                return;
                                            }
                                            #endregion

                                            #region Get Reader IDs for MATCHINGDEVICE IN - OUT
                                            DataSet dsReader = new DataSet();
                                            // The reader matching the row's out reader in the "In"
                                            // direction becomes the in reader. No row, or a null
                                            // Reader_Id, keeps 0.
                                            dsReader = objDis.SelectMatchingDevice(Convert.ToString(drcheck["OutReaderID"]), "In");
                                            if (dsReader != null && dsReader.Tables.Count > 0)
                                            {
                                                if (dsReader.Tables[0].Rows.Count > 0)
                                                {
                                                    if (dsReader.Tables[0].Rows[0]["Reader_Id"] != DBNull.Value)
                                                    {
                                                        strInReader = Convert.ToInt32(dsReader.Tables[0].Rows[0]["Reader_Id"]);
                                                    }
                                                }
                                            }
                                            // strNightPunch carries Session["EmpAutoID"] into
                                            // InsertDiscrepancy.
                                            strNightPunch = Convert.ToInt32(Session["EmpAutoID"]);

                                            #endregion

                                            #region Changing the time format to hh:mm:ss tt format
                                            // Times are sent as 12-hour "hh:mm:ss tt" unless the
                                            // session format is already that. Example: "14:15:00"
                                            // becomes "02:15:00 PM".
                                            if (strTime != string.Empty && Session["ITimeFormat"].ToString() != "hh:mm:ss tt")
                                            {
                                                strTime = Convert.ToDateTime(strTime).ToString("hh:mm:ss tt");
                                            }
                                            if (strClockTime != string.Empty && Session["ITimeFormat"].ToString() != "hh:mm:ss tt")
                                            {
                                                strClockTime= Convert.ToDateTime(strClockTime).ToString("hh:mm:ss tt");
                                            }
                                            strRemarks = drcheck["Reason"].ToString();
                                            #endregion
                                            // Argument order: employee, in date and time, in punch
                                            // type, in reader, out date and time, out punch type,
                                            // out reader, strNightPunch, approval status, and the
                                            // trimmed reason with doubled apostrophes. Dates are
                                            // in MDateFormat at this point.
                                            objDis.InsertDiscrepancy(strEmployeeCode, strDate, strTime, strPunchtype, strInReader, strClockDate, strClockTime, strPunchType1, strOutReader, strNightPunch, strMessageValid1, strRemarks.Trim().Replace("'", "''"));
                                        }
                                        else
                                        {

                                            // Reached only when the punch list is still on
                                            // "Select", a case the first pass skipped without a
                                            // message.
                                            Message(rm.GetString("Alert_SelectInPunchType", ci));
                                            BindGrid(0);
                                            btnSave.Focus();
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // Without punch types, the row's out punch type is checked
                                        // against its out reader by CheckPunchTypeForDiscrepancy.
                                        // A blank reader id or an empty answer stops the save with
                                        // an alert.
                                        string str1 = drcheck["InReaderID"].ToString();
                                        string str2 = drcheck["OutReaderID"].ToString();
                                        string strPunchType1 = string.Empty;
                                        string strPunchtype = drcheck["OutPunchType"].ToString();

                                        if (str2 != "")
                                        {
                                            strPunchType1 = objDis.CheckPunchTypeForDiscrepancy(str2, strPunchtype);
                                        }

                                        if (strPunchType1 == string.Empty)
                                        {
                                            string msg = "alert('" + rm.GetString("Alert_INpunchtypeshouldbecreatedinpunchtypemaster", ci) + "');";
                                            ClientScript.RegisterClientScriptBlock(GetType(), "alert", msg, true);
                                            BindGrid(0);
                                            btnSave.Focus();
                                            return;
                                        }

                                        string strEmployeeCode = "";
                                        string strDate = "";
                                        string strTime = "";
                                        strPunchtype = null;

                                        int strInReader = 0;
                                        string strClockDate = "";
                                        string strClockTime = "";
                                        string strClockPunchType = string.Empty;
                                        int strOutReader = 0;
                                        int strNightPunch = 0;
                                        string strRemarks = "";
                                        strEmployeeCode = drcheck["Employee_Code_Id"].ToString();
                                        strDate = drcheck["InDate"].ToString();
                                        strTime = drcheck["InTime"].ToString();
                                        strClockDate = drcheck["OutDate"].ToString();
                                        strClockTime = drcheck["OutTime"].ToString();
                                        string strDateFormat = "MM/dd/yyyy";
                                        strDate = Convert.ToDateTime(strDate).ToString(strDateFormat);
                                        DateTime dtShwDate = DateTime.Parse(strDate + " " + strTime);
                                        DateTime dtOutDate = DateTime.Parse(objCommon.DateConvertion(strDateFormat, strClockDate) + " " + strClockTime);

                                        #region BindDateTime
                                        strDate = Convert.ToDateTime(strDate).ToString((Session["MDateFormat"]).ToString());
                                        string strInDatetime = strDate + " ";
                                        strInDatetime = strInDatetime + Convert.ToDateTime(strTime).ToString(strDisplayTimeFormat);
                                        strClockDate = Convert.ToDateTime(strClockDate).ToString((Session["MDateFormat"]).ToString());
                                        string strOutDatetime = strClockDate + " ";
                                        strOutDatetime = strOutDatetime + Convert.ToDateTime(strClockTime).ToString(strDisplayTimeFormat);
                                        #endregion

                                        #region To check the Date and Time to check whether the InDateTime is Greater than OutDateTime
                                        // Proceeds only when in is not after out; the first pass
                                        // has already rejected the opposite order for these rows.
                                        if (DateTime.Compare(dtShwDate, dtOutDate) <= 0)
                                        {
                                            #region To check the Date and Time to check that the DifferenceBetweenInDatetimeandOutDatetimeshouldnotExceed24Hours
                                            TimeSpan DeferenceBetweenInandOutTime = dtOutDate.Subtract(dtShwDate);
                                            double totalMinutes = DeferenceBetweenInandOutTime.TotalHours;
                                            if (totalMinutes > 24)
                                            {
                                                intValidTime = 0;
                                                string strCommon;
                                                strCommon = "alert('" + rm.GetString("Alert_DifferencebetweenInDateTimeandOutDateTimeshouldnotExceed24Hoursfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                                BindGrid(0);
                                                btnSave.Focus();
                                                return;
                                            }
                                            #endregion

                                            #region Check if Manual Entry already exists for the date and time
                                            int intRcords = objManualEntry.CheckManualEntry(strEmployeeCode, strDate, strTime, "", "");
                                            if (intRcords > 0)
                                            {
                                                intValidTime = 0;
                                                string strCommon;
                                                strCommon = "alert('" + rm.GetString("Alert_ManualEntryAlreadyhavebeenAddedforthisdurationfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                                BindGrid(0);
                                                btnSave.Focus();
                                                return;
                                            }
                                            #endregion
                                            #region Check if Permission Entry already exists for the date and time
                                            int intPermissionRcords = 0;
                                            intPermissionRcords = objManualEntry.CheckPermissionForManualEntry(strEmployeeCode, strDate, strTime, "", "");
                                            if (intPermissionRcords > 0)
                                            {
                                                intValidTime = 0;
                                                string strCommon;
                                                strCommon = "alert('" + rm.GetString("Alert_PermissionEntryispresentforthisdurationfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                                BindGrid(0);
                                                btnSave.Focus();
                                                return;
                                            }
                                            #endregion

                                            #region Get Reader IDs for MATCHINGDEVICE IN - OUT
                                            DataSet dsReader = new DataSet();

                                            dsReader = objDis.SelectMatchingDevice(Convert.ToString(drcheck["OutReaderID"]), "In");
                                            if (dsReader != null && dsReader.Tables.Count > 0)
                                            {
                                                if (dsReader.Tables[0].Rows.Count > 0)
                                                {
                                                    if (dsReader.Tables[0].Rows[0]["Reader_Id"] != DBNull.Value)
                                                    {
                                                        strInReader = Convert.ToInt32(dsReader.Tables[0].Rows[0]["Reader_Id"]);
                                                    }
                                                }
                                            }
                                            strNightPunch = Convert.ToInt32(Session["EmpAutoID"]);
                                            #endregion
                                            #region Changing the time format to hh:mm:ss tt format
                                            if (strTime != string.Empty && Session["ITimeFormat"].ToString() != "hh:mm:ss tt")
                                            {
                                                strTime = Convert.ToDateTime(strTime).ToString("hh:mm:ss tt");
                                            }
                                            if (strClockTime != string.Empty && Session["ITimeFormat"].ToString() != "hh:mm:ss tt")
                                            {
                                                strClockTime = Convert.ToDateTime(strClockTime).ToString("hh:mm:ss tt");
                                            }
                                            // The out punch type sent is the value returned by
                                            // CheckPunchTypeForDiscrepancy, and the in punch type
                                            // is sent as null.
                                            if (rbtn_WithoutPunchtype.Checked == true)
                                            {
                                                strClockPunchType = strPunchType1;
                                            }
                                            strRemarks = drcheck["Reason"].ToString();
                                            #endregion

                                            objDis.InsertDiscrepancy(strEmployeeCode, strDate, strTime, null, strInReader, strClockDate, strClockTime, strClockPunchType, strOutReader, strNightPunch, strMessageValid1, strRemarks.Trim().Replace("'", "''"));                                           
                                            

                                        }
                                        #endregion
                                    }
                                    intValidTime = 1;
                                }
                                #endregion
                            }
                            else if (drcheck["DiscrepancyType"].ToString() == "O")
                            {
                                #region if punctype selected
                                // O rows need both out values before anything is checked or
                                // inserted.
                                if (drcheck["OutDate"].ToString() != "" && drcheck["OutTime"].ToString() != "")
                                {
                                    if (rbtn_WithPunchtype.Checked == true)
                                    {
                                        if (drcheck["OutPunchtype"].ToString() != "Select")
                                        {
                                            string strEmployeeCode = "";
                                            string strDate = "";
                                            string strTime = "";
                                            string strPunchtype = drcheck["OutPunchType"].ToString();
                                            string[] PunchName = strPunchtype.Split('-');
                                            strPunchtype = PunchName[1].ToString();

                                            int strInReader = 0;
                                            string strClockDate = "";
                                            string strClockTime = "";
                                            string strClockPunchType = string.Empty;
                                            int strOutReader = 0;
                                            int strNightPunch = 0;
                                            string strRemarks = "";
                                            strEmployeeCode = drcheck["Employee_Code_Id"].ToString();
                                            strDate = drcheck["OutDate"].ToString();
                                            strTime = drcheck["OutTime"].ToString();

                                            strClockDate = drcheck["InDate"].ToString();
                                            strClockTime = drcheck["InTime"].ToString();
                                            string strDateFormat = "MM/dd/yyyy";
                                            strDate = Convert.ToDateTime(strDate).ToString(strDateFormat);
                                            DateTime dtShwDate = DateTime.Parse(strDate + " " + strTime);
                                            DateTime dtOutDate = DateTime.Parse(objCommon.DateConvertion(strDateFormat, strClockDate) + " " + strClockTime);

                                            #region BindDateTime
                                            strDate = Convert.ToDateTime(strDate).ToString((Session["MDateFormat"]).ToString());
                                            string strInDatetime = strDate + " ";
                                            strInDatetime = strInDatetime + Convert.ToDateTime(strTime).ToString(strDisplayTimeFormat);
                                            strClockDate = Convert.ToDateTime(strClockDate).ToString((Session["MDateFormat"]).ToString());
                                            string strOutDatetime = strClockDate + " ";
                                            strOutDatetime = strOutDatetime + Convert.ToDateTime(strClockTime).ToString(strDisplayTimeFormat);
                                            #endregion

                                            #region To check the Date and Time to check whether the InDateTime is Greater than OutDateTime
                                            if (DateTime.Compare(dtOutDate, dtShwDate) > 0)
                                            {
                                                intValidTime = 0;
                                                string strCommon;
                                                strCommon = "alert('" + rm.GetString("Alert_InDateandTimeisgreaterthanOutDateandTimefor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                                BindGrid(0);
                                                btnSave.Focus();
                                                return;
                                            }
                                            #endregion

                                            #region To check the Date and Time to check that the DifferenceBetweenInDatetimeandOutDatetimeshouldnotExceed24Hours
                                            TimeSpan DeferenceBetweenInandOutTime = dtShwDate.Subtract(dtOutDate);

                                            double totalMinutes = DeferenceBetweenInandOutTime.TotalHours;
                                            if (totalMinutes > 24)
                                            {
                                                intValidTime = 0;
                                                string strCommon;
                                                strCommon = "alert('" + rm.GetString("Alert_DifferencebetweenInDateTimeandOutDateTimeshouldnotExceed24Hoursfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                                BindGrid(0);
                                                btnSave.Focus();
                                                return;
                                            }
                                            #endregion

                                            #region Check if Manual Entry already exists for the date and time
                                            int intRcords = objManualEntry.CheckManualEntry(strEmployeeCode, strDate, strTime, "", "");
                                            if (intRcords > 0)
                                            {
                                                intValidTime = 0;
                                                string strCommon;
                                                strCommon = "alert('" + rm.GetString("Alert_ManualEntryAlreadyhavebeenAddedforthisdurationfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                                BindGrid(0);
                                                btnSave.Focus();
                                                return;
                                            }
                                            #endregion
                                            #region Check if Permission Entry already exists for the date and time
                                            int intPermissionRcords = 0;
                                            intPermissionRcords = objManualEntry.CheckPermissionForManualEntry(strEmployeeCode, strDate, strTime, "", "");
                                            if (intPermissionRcords > 0)
                                            {
                                                intValidTime = 0;
                                                string strCommon;
                                                strCommon = "alert('" + rm.GetString("Alert_PermissionEntryispresentforthisdurationfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                                BindGrid(0);
                                                btnSave.Focus();
                                                return;
                                            }
                                            #endregion

                                            #region Get Reader IDs for MATCHINGDEVICE IN - OUT
                                            DataSet dsReader = new DataSet();
                                            // For O rows the matching device is looked up from the
                                            // in reader in the "Out" direction and sent as the out
                                            // reader.
                                            dsReader = objDis.SelectMatchingDevice(Convert.ToString(drcheck["InReaderID"]), "Out");
                                            if (dsReader != null && dsReader.Tables.Count > 0)
                                            {
                                                if (dsReader.Tables[0].Rows.Count > 0)
                                                {
                                                    if (dsReader.Tables[0].Rows[0]["Reader_Id"] != DBNull.Value)
                                                    {
                                                        strOutReader = Convert.ToInt32(dsReader.Tables[0].Rows[0]["Reader_Id"]);
                                                    }
                                                }
                                            }
                                            strNightPunch = Convert.ToInt32(Session["EmpAutoID"]);
                                            #endregion

                                            #region Changing the time format to hh:mm:ss tt format
                                            if (strTime != string.Empty && Session["ITimeFormat"].ToString() != "hh:mm:ss tt")
                                            {
                                                strTime = Convert.ToDateTime(strTime).ToString("hh:mm:ss tt");
                                            }
                                            if (strClockTime != string.Empty && Session["ITimeFormat"].ToString() != "hh:mm:ss tt")
                                            {
                                                strClockTime = Convert.ToDateTime(strClockTime).ToString("hh:mm:ss tt");
                                            }
                                            #endregion
                                            strRemarks = drcheck["Reason"].ToString();
                                            objDis.InsertDiscrepancy(strEmployeeCode, strDate, strTime, strClockPunchType, strInReader, strClockDate, strClockTime, strPunchtype, strOutReader, strNightPunch, strMessageValid1, strRemarks.Trim().Replace("'", "''"));

                                        }
                                        else
                                        {

                                            // Reached when the out list was left on "Select".
                                            Message(rm.GetString("Alert_SelectOutPunchType1", ci));
                                            BindGrid(0);
                                            btnSave.Focus();
                                            return;
                                        }
                                    }
                                    else
                                    {

                                        string str1 = drcheck["InReaderID"].ToString();
                                        string str2 = drcheck["OutReaderID"].ToString();
                                        string strPunchType2 = string.Empty;
                                        // Without punch types, the row's in punch type is checked
                                        // against its in reader, and the answer is sent in the out
                                        // punch type slot.
                                        string strPunchType1 = drcheck["InPunchType"].ToString();

                                        if (str1 != "")
                                        {
                                            strPunchType2 = objDis.CheckPunchTypeForDiscrepancy(str1, strPunchType1);
                                        }

                                        if (strPunchType2 == string.Empty)
                                        {
                                            string msg = "alert('" + rm.GetString("Alert_OUTpunchtypeshouldbecreatedinpunchtypemaster", ci) + "');";
                                            ClientScript.RegisterClientScriptBlock(GetType(), "alert", msg, true);
                                            BindGrid(0);
                                            btnSave.Focus();
                                            return;
                                        }
                                        string strEmployeeCode = "";
                                        string strDate = "";
                                        string strTime = "";
                                        strPunchType1 = null;

                                        int strInReader = 0;
                                        string strClockDate = "";
                                        string strClockTime = "";
                                        string strClockPunchType = string.Empty;
                                        int strOutReader = 0;
                                        int strNightPunch = 0;
                                        string strRemarks = "";
                                        strEmployeeCode = drcheck["Employee_Code_Id"].ToString();
                                        strDate = drcheck["OutDate"].ToString();
                                        strTime = drcheck["OutTime"].ToString();

                                        strClockDate = drcheck["InDate"].ToString();
                                        strClockTime = drcheck["InTime"].ToString();
                                        string strDateFormat = "MM/dd/yyyy";
                                        strDate = Convert.ToDateTime(strDate).ToString(strDateFormat);
                                        DateTime dtShwDate = DateTime.Parse(strDate + " " + strTime);
                                        DateTime dtOutDate = DateTime.Parse(objCommon.DateConvertion(strDateFormat, strClockDate) + " " + strClockTime);

                                        #region BindDateTime
                                        strDate = Convert.ToDateTime(strDate).ToString((Session["MDateFormat"]).ToString());
                                        string strInDatetime = strDate + " ";
                                        strInDatetime = strInDatetime + Convert.ToDateTime(strTime).ToString(strDisplayTimeFormat);
                                        strClockDate = Convert.ToDateTime(strClockDate).ToString((Session["MDateFormat"]).ToString());
                                        string strOutDatetime = strClockDate + " ";
                                        strOutDatetime = strOutDatetime + Convert.ToDateTime(strClockTime).ToString(strDisplayTimeFormat);
                                        #endregion

                                        #region To check the Date and Time to check whether the InDateTime is Greater than OutDateTime
                                        // The else branch below reports an existing in punch later
                                        // than the new out punch.
                                        if (DateTime.Compare(dtOutDate, dtShwDate) <= 0)
                                        {
                                            #region To check the Date and Time to check that the DifferenceBetweenInDatetimeandOutDatetimeshouldnotExceed24Hours
                                            TimeSpan DeferenceBetweenInandOutTime = dtShwDate.Subtract(dtOutDate);

                                            double totalMinutes = DeferenceBetweenInandOutTime.TotalHours;
                                            if (totalMinutes > 24)
                                            {
                                                intValidTime = 0;
                                                string strCommon;
                                                strCommon = "alert('" + rm.GetString("Alert_DifferencebetweenInDateTimeandOutDateTimeshouldnotExceed24Hoursfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                                BindGrid(0);
                                                btnSave.Focus();
                                                return;
                                            }
                                            #endregion

                                            #region Check if Manual Entry already exists for the date and time
                                            int intRcords = objManualEntry.CheckManualEntry(strEmployeeCode, strDate, strTime, "", "");
                                            if (intRcords > 0)
                                            {
                                                intValidTime = 0;
                                                string strCommon;
                                                strCommon = "alert('" + rm.GetString("Alert_ManualEntryAlreadyhavebeenAddedforthisdurationfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                                BindGrid(0);
                                                btnSave.Focus();
                                                return;
                                            }
                                            #endregion
                                            #region Check if Permission Entry already exists for the date and time
                                            int intPermissionRcords = 0;
                                            intPermissionRcords = objManualEntry.CheckPermissionForManualEntry(strEmployeeCode, strDate, strTime, "", "");
                                            if (intPermissionRcords > 0)
                                            {
                                                intValidTime = 0;
                                                string strCommon;
                                                strCommon = "alert('" + rm.GetString("Alert_PermissionEntryispresentforthisdurationfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                                BindGrid(0);
                                                btnSave.Focus();
                                                return;
                                            }

                                            #endregion

                                            #region Get Reader IDs for MATCHINGDEVICE IN - OUT
                                            DataSet dsReader = new DataSet();
                                            dsReader = objDis.SelectMatchingDevice(Convert.ToString(drcheck["InReaderID"]), "Out");

                                            if (dsReader != null && dsReader.Tables.Count > 0)
                                            {
                                                if (dsReader.Tables[0].Rows.Count > 0)
                                                {
                                                    if (dsReader.Tables[0].Rows[0]["Reader_Id"] != DBNull.Value)
                                                    {
                                                        strOutReader = Convert.ToInt32(dsReader.Tables[0].Rows[0]["Reader_Id"]);
                                                    }
                                                }
                                            }
                                            strNightPunch = Convert.ToInt32(Session["EmpAutoID"]);
                                            #endregion

                                            #region Changing the time format to hh:mm:ss tt format
                                            if (strTime != string.Empty && Session["ITimeFormat"].ToString() != "hh:mm:ss tt")
                                            {
                                                strTime = Convert.ToDateTime(strTime).ToString("hh:mm:ss tt");
                                            }
                                            if (strClockTime != string.Empty && Session["ITimeFormat"].ToString() != "hh:mm:ss tt")
                                            {
                                                strClockTime = Convert.ToDateTime(strClockTime).ToString("hh:mm:ss tt");
                                            }
                                            if (rbtn_WithoutPunchtype.Checked == true)
                                            {
                                                strClockPunchType = strPunchType2;
                                            }
                                            strRemarks = drcheck["Reason"].ToString();
                                            #endregion

                                        // strPunchType1 was set to null above, so the in punch
                                        // type slot is null for these inserts.
                                        objDis.InsertDiscrepancy(strEmployeeCode, strDate, strTime, strPunchType1, strInReader, strClockDate, strClockTime, strClockPunchType, strOutReader, strNightPunch, strMessageValid1, strRemarks.Trim().Replace("'", "''"));                                           
                                        }
                                        else
                                        {
                                            intValidTime = 0;
                                            string strCommon;
                                            strCommon = "alert('" + rm.GetString("Alert_InDateandTimeisgreaterthanOutDateandTimefor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                            BindGrid(0);
                                            btnSave.Focus();
                                            return;
                                        }
                                        #endregion
                                    }
                                    intValidTime = 1;
                                }
                                #endregion
                            }
                            else if (drcheck["DiscrepancyType"].ToString() == "A" &&
                               drcheck["InDate"].ToString() != "" && drcheck["InTime"].ToString() != "" && drcheck["OutDate"].ToString() != "" && drcheck["OutTime"].ToString() != "")
                            {
                                #region if or nightpunch validation
                                // In the second pass only A rows with all four values reach here.
                                // With-punch mode then needs both punch types chosen.
                                if (rbtn_WithPunchtype.Checked == true)
                                {
                                    if (drcheck["InpunchType"].ToString() != "Select" && drcheck["OutPunchtype"].ToString() != "Select")
                                    {
                                        #region BindDateTime()
                                        string strEmployeeCode = "";
                                        string strDate = "";
                                        string strTime = "";
                                        string strPunchtype = drcheck["InPunchType"].ToString();
                                        string[] PunchName = strPunchtype.Split('-');
                                        strPunchtype = PunchName[1].ToString();
                                        int strInReader = 0;
                                        string strClockDate = "";
                                        string strClockTime = "";
                                        string strPunchtype1 = drcheck["OutPunchType"].ToString();
                                        string[] PunchName1 = strPunchtype1.Split('-');
                                        strPunchtype1 = PunchName1[1].ToString();
                                        int strOutReader = 0;
                                        int strNightPunch = 0;
                                        int strMid = 0;
                                        string strRemarks = "";
                                        strEmployeeCode = drcheck["Employee_Code_Id"].ToString();
                                        strClockDate = drcheck["OutDate"].ToString();
                                        strClockTime = drcheck["OutTime"].ToString();

                                        strDate = drcheck["InDate"].ToString();
                                        strTime = drcheck["InTime"].ToString();

                                        string strDateFormat = "MM/dd/yyyy";
                                        strClockDate = Convert.ToDateTime(strClockDate).ToString(strDateFormat);
                                        strDate = Convert.ToDateTime(strDate).ToString(strDateFormat);
                                        DateTime dtShwDate = DateTime.Parse(strDate + " " + strTime);
                                        DateTime dtOutDate = DateTime.Parse(strClockDate + " " + strClockTime);
                                        #endregion

                                        #region BindDateTime
                                        strDate = Convert.ToDateTime(strDate).ToString((Session["MDateFormat"]).ToString());
                                        string strInDatetime = strDate + " ";
                                        strInDatetime = strInDatetime + Convert.ToDateTime(strTime).ToString(strDisplayTimeFormat);
                                        strClockDate = Convert.ToDateTime(strClockDate).ToString((Session["MDateFormat"]).ToString());
                                        string strOutDatetime = strClockDate + " ";
                                        strOutDatetime = strOutDatetime + Convert.ToDateTime(strClockTime).ToString(strDisplayTimeFormat);
                                        #endregion

                                        #region To check the Date and Time to check whether the InDateTime is Greater than OutDateTime
                                        // The order, span and both-ended duplicate checks repeat
                                        // the first pass for this row before the insert.
                                        if (DateTime.Compare(dtShwDate, dtOutDate) > 0)
                                        {
                                            intValidTime = 0;
                                            string strCommon;
                                            strCommon = "alert('" + rm.GetString("Alert_InDateandTimeisgreaterthanOutDateandTimefor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                            BindGrid(0);
                                            btnSave.Focus();
                                            return;
                                        }
                                        #endregion

                                        #region To check the Date and Time to check that the DifferenceBetweenInDatetimeandOutDatetimeshouldnotExceed24Hours
                                        TimeSpan DeferenceBetweenInandOutTime = dtOutDate.Subtract(dtShwDate);
                                        double totalMinutes = DeferenceBetweenInandOutTime.TotalHours;
                                        if (totalMinutes > 24)
                                        {
                                            intValidTime = 0;
                                            string strCommon;
                                            strCommon = "alert('" + rm.GetString("Alert_DifferencebetweenInDateTimeandOutDateTimeshouldnotExceed24Hoursfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                            BindGrid(0);
                                            btnSave.Focus();
                                            return;
                                        }
                                        #endregion

                                        #region Check if Manual Entry already exists for the date and time
                                        int intRcords = objManualEntry.CheckManualEntry(strEmployeeCode, strDate, strTime, strClockDate, strClockTime);
                                        if (intRcords > 0)
                                        {
                                            intValidTime = 0;
                                            string strCommon;
                                            strCommon = "alert('" + rm.GetString("Alert_ManualEntryAlreadyhavebeenAddedforthisdurationfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                            BindGrid(0);
                                            btnSave.Focus();
                                            return;
                                        }
                                        #endregion
                                        #region Check if Permission Entry already exists for the date and time
                                        int intPermissionRcords = 0;
                                        intPermissionRcords = objManualEntry.CheckPermissionForManualEntry(strEmployeeCode, strDate, strTime, strClockDate, strClockTime);
                                        if (intPermissionRcords > 0)
                                        {
                                            intValidTime = 0;
                                            string strCommon;
                                            strCommon = "alert('" + rm.GetString("Alert_PermissionEntryispresentforthisdurationfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                            BindGrid(0);
                                            btnSave.Focus();
                                            return;
                                        }
                                        #endregion

                                        #region Get Reader IDs for MATCHINGDEVICE IN - OUT
                                        DataSet dsReader = new DataSet();

                                        // InReaderID holds two comma-separated ids. The first is
                                        // looked up as a matching "Out" device and sent as the in
                                        // reader; the second is parsed and sent as the out reader.
                                        // Example: "5,7" sends the reader matched to 5, and 7. The
                                        // value must contain a comma.
                                        string[] strSplitIn = drcheck["InReaderID"].ToString().Split(new char[] { ',' });
                                        dsReader = objDis.SelectMatchingDevice(strSplitIn[0].ToString(), "Out");
                                        if (dsReader != null && dsReader.Tables.Count > 0)
                                        {
                                            if (dsReader.Tables[0].Rows.Count > 0)
                                            {
                                                if (dsReader.Tables[0].Rows[0]["Reader_Id"] != DBNull.Value)
                                                {
                                                    strInReader = Convert.ToInt32(dsReader.Tables[0].Rows[0]["Reader_Id"]);
                                                }
                                            }
                                        }
                                        strNightPunch = Convert.ToInt32(Session["EmpAutoID"]);
                                        #endregion

                                        #region Changing the time format to hh:mm:ss tt format
                                        if (strTime != string.Empty && Session["ITimeFormat"].ToString() != "hh:mm:ss tt")
                                        {
                                            strTime = Convert.ToDateTime(strTime).ToString("hh:mm:ss tt");
                                        }
                                        if (strClockTime != string.Empty && Session["ITimeFormat"].ToString() != "hh:mm:ss tt")
                                        {
                                            strClockTime = Convert.ToDateTime(strClockTime).ToString("hh:mm:ss tt");
                                        }
                                        strRemarks = drcheck["Reason"].ToString();
                                        strOutReader = Convert.ToInt32(strSplitIn[1]);


                                        // Inside the with-punch branch, this replaces the types
                                        // with "In" and "Out" only when the without-punch radio is
                                        // also checked.
                                        if (rbtn_WithoutPunchtype.Checked == true)
                                        {
                                            strPunchtype = "In";
                                            strPunchtype1 = "Out";
                                        }
                                        #endregion

                                        objDis.InsertDiscrepancy(strEmployeeCode, strDate, strTime, strPunchtype, strInReader, strClockDate, strClockTime, strPunchtype1, strOutReader, strNightPunch, strMessageValid1, strRemarks.Trim().Replace("'", "''"));

                                    }
                                    else
                                    {

                                        Message(rm.GetString("Alert_SelectInPunchorOutPunchType", ci));
                                        BindGrid(0);
                                        btnSave.Focus();
                                        return;
                                    }
                                }
                                // IF with out punch type
                                else
                                {
                                    // Without punch types both readers are checked:
                                    // CheckPunchTypeForDiscrepancy runs with "In" for the in
                                    // reader and "Out" for the out reader. A blank reader id
                                    // leaves its result empty.
                                    string str1 = drcheck["InReaderID"].ToString();
                                    string str2 = drcheck["OutReaderID"].ToString();

                                    string strpunchtype2 = string.Empty;
                                    string strpunchtype3 = string.Empty;
                                    strpunchtype2 = string.Empty;

                                    if (str1 != "")
                                    {
                                        strpunchtype2 = objDis.CheckPunchTypeForDiscrepancy(str1, "In");
                                    }
                                    if (str2 != "")
                                    {
                                        strpunchtype3 = objDis.CheckPunchTypeForDiscrepancy(str2, "Out");
                                    }
                                    // Either empty result stops the save with an alert before any
                                    // insert for this row.
                                    if (strpunchtype3 == "")
                                    {
                                        string msg = "alert('" + rm.GetString("Alert_INpunchtypeshouldbecreatedinpunchtypemaster", ci) + "');";
                                        ClientScript.RegisterClientScriptBlock(GetType(), "alert", msg, true);
                                        BindGrid(0);
                                        btnSave.Focus();
                                        return;
                                    }
                                    else if (strpunchtype2 == "")
                                    {
                                        string msg = "alert('" + rm.GetString("Alert_OUTpunchtypeshouldbecreatedinpunchtypemaster", ci) + "');";
                                        ClientScript.RegisterClientScriptBlock(GetType(), "alert", msg, true);
                                        BindGrid(0);
                                        btnSave.Focus();
                                        return;
                                    }
                                    string strEmployeeCode = "";
                                    string strDate = "";
                                    string strTime = "";
                                    string strPunchtype = null;
                                    string strPunchtype1 = null;

                                    int strInReader = 0;
                                    string strClockDate = "";
                                    string strClockTime = "";
                                    string strClockPunchType = string.Empty;
                                    int strOutReader = 0;
                                    int strNightPunch = 0;
                                    int strMid = 0;
                                    string strRemarks = "";
                                    strEmployeeCode = drcheck["Employee_Code_Id"].ToString();
                                    strClockDate = drcheck["OutDate"].ToString();
                                    strClockTime = drcheck["OutTime"].ToString();
                                    strDate = drcheck["InDate"].ToString();
                                    strTime = drcheck["InTime"].ToString();

                                    string strDateFormat = "MM/dd/yyyy";
                                    strClockDate = Convert.ToDateTime(strClockDate).ToString(strDateFormat);
                                    strDate = Convert.ToDateTime(strDate).ToString(strDateFormat);
                                    DateTime dtShwDate = DateTime.Parse(strDate + " " + strTime);
                                    DateTime dtOutDate = DateTime.Parse(strClockDate + " " + strClockTime);

                                    #region BindDateTime
                                    strDate = Convert.ToDateTime(strDate).ToString((Session["MDateFormat"]).ToString());
                                    string strInDatetime = strDate + " ";
                                    strInDatetime = strInDatetime + Convert.ToDateTime(strTime).ToString(strDisplayTimeFormat);
                                    strClockDate = Convert.ToDateTime(strClockDate).ToString((Session["MDateFormat"]).ToString());
                                    string strOutDatetime = strClockDate + " ";
                                    strOutDatetime = strOutDatetime + Convert.ToDateTime(strClockTime).ToString(strDisplayTimeFormat);
                                    #endregion

                                    #region To check the Date and Time to check whether the InDateTime is Greater than OutDateTime
                                    // In not after out runs the span and duplicate checks; the
                                    // else branch reports the reverse order.
                                    if (DateTime.Compare(dtShwDate, dtOutDate) <= 0)
                                    {
                                        #region To check the Date and Time to check that the DifferenceBetweenInDatetimeandOutDatetimeshouldnotExceed24Hours
                                        TimeSpan DeferenceBetweenInandOutTime = dtOutDate.Subtract(dtShwDate);
                                        double totalMinutes = DeferenceBetweenInandOutTime.TotalHours;
                                        if (totalMinutes > 24)
                                        {
                                            intValidTime = 0;
                                            string strCommon;
                                            strCommon = "alert('" + rm.GetString("Alert_DifferencebetweenInDateTimeandOutDateTimeshouldnotExceed24Hoursfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');"; ;
                                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                            BindGrid(0);
                                            btnSave.Focus();
                                            return;
                                        }
                                        #endregion

                                        #region Check if Manual Entry already exists for the date and time
                                        int intRcords = objManualEntry.CheckManualEntry(strEmployeeCode, strDate, strTime, strClockDate, strClockTime);
                                        if (intRcords > 0)
                                        {
                                            intValidTime = 0;
                                            string strCommon;
                                            strCommon = "alert('" + rm.GetString("Alert_ManualEntryAlreadyhavebeenAddedforthisdurationfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                            BindGrid(0);
                                            btnSave.Focus();
                                            return;
                                        }
                                        #endregion
                                        #region Check if Permission Entry already exists for the date and time
                                        int intPermissionRcords = 0;
                                        intPermissionRcords = objManualEntry.CheckPermissionForManualEntry(strEmployeeCode, strDate, strTime, strClockDate, strClockTime);
                                        if (intPermissionRcords > 0)
                                        {
                                            intValidTime = 0;
                                            string strCommon;
                                            strCommon = "alert('" + rm.GetString("Alert_PermissionEntryispresentforthisdurationfor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                            BindGrid(0);
                                            btnSave.Focus();
                                            return;
                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        intValidTime = 0;
                                        string strCommon;
                                        strCommon = "alert('" + rm.GetString("Alert_InDateandTimeisgreaterthanOutDateandTimefor", ci) + " " + strInDatetime + " " + " And " + strOutDatetime + "');";
                                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
                                        BindGrid(0);
                                        btnSave.Focus();
                                        return;
                                    }
                                    #endregion

                                    #region Get Reader IDs for MATCHINGDEVICE IN - OUT
                                    DataSet dsReader = new DataSet();

                                    // Uses the same comma-separated reader handling as the
                                    // with-punch branch.
                                    string[] strSplitIn = drcheck["InReaderID"].ToString().Split(new char[] { ',' });
                                    dsReader = objDis.SelectMatchingDevice(strSplitIn[0].ToString(), "Out");
                                    if (dsReader != null && dsReader.Tables.Count > 0)
                                    {
                                        if (dsReader.Tables[0].Rows.Count > 0)
                                        {
                                            if (dsReader.Tables[0].Rows[0]["Reader_Id"] != DBNull.Value)
                                            {
                                                strInReader = Convert.ToInt32(dsReader.Tables[0].Rows[0]["Reader_Id"]);
                                            }
                                        }
                                    }
                                    strNightPunch = Convert.ToInt32(Session["EmpAutoID"]);
                                    #endregion

                                    #region Changing the time format to hh:mm:ss tt format
                                    if (strTime != string.Empty && Session["ITimeFormat"].ToString() != "hh:mm:ss tt")
                                    {
                                        strTime = Convert.ToDateTime(strTime).ToString("hh:mm:ss tt");
                                    }
                                    if (strClockTime != string.Empty && Session["ITimeFormat"].ToString() != "hh:mm:ss tt")
                                    {
                                        strClockTime = Convert.ToDateTime(strClockTime).ToString("hh:mm:ss tt");
                                    }
                                    strRemarks = drcheck["Reason"].ToString();
                                    strOutReader = Convert.ToInt32(strSplitIn[1]);
                                    // By now both lookup results are non-empty, so the second
                                    // branch applies and the inserted types are the two
                                    // CheckPunchTypeForDiscrepancy results.
                                    if (strpunchtype2 == "" || strpunchtype3 == "")
                                    {
                                        strPunchtype = "In";
                                        strPunchtype1 = "Out";
                                    }
                                    else if (strpunchtype2 != "" && strpunchtype3 != "")
                                    {
                                        strPunchtype = strpunchtype2;
                                        strPunchtype1 = strpunchtype3;
                                    }
                                    else if (strpunchtype2 != "" && strpunchtype3 == "")
                                    {
                                        strPunchtype = strpunchtype2;
                                        strPunchtype1 = "Out";
                                    }
                                    else if (strpunchtype2 == "" && strpunchtype3 != "")
                                    {
                                        strPunchtype = "In";
                                        strPunchtype1 = strpunchtype3;
                                    }
                                    #endregion

                                    objDis.InsertDiscrepancy(strEmployeeCode, strDate, strTime, strPunchtype, strInReader, strClockDate, strClockTime, strPunchtype1, strOutReader, strNightPunch, strMessageValid1, strRemarks.Trim().Replace("'", "''"));

                                }
                                intValidTime = 1;
                                #endregion
                            }

                        }
                        row++;
                    }
                }
            }
        }
        // Rebinding refreshes the grid from the session DataSet before the outcome is shown.
        BindGrid(0);
        // Success clears the grid and the session list and hides Save. The script alerts, then
        // reloads the page with location.replace, which adds no history entry.
        if (intValidTime == 1)
        {
            grd.DataSource = null;
            grd.DataBind();
            Session["DiscrepancyList"] = null;
            btnSave.Visible = false;
            string strMessage = "";
            strMessage += "<script language='javascript'>";
            strMessage += "alert('" + rm.GetString("Alert_DiscrepancyEntrySavedSuccessfully", ci) + "');";
            strMessage += "location.replace('TA_UI_Transactions_DiscrepancyList.aspx');";
            strMessage += "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strMessage, false);
        }
        else
        {
            // intValidTime at 0 means no ticked row finished validation, for example when nothing
            // was ticked or the ticked rows lacked required values.
            string strCommon;
            strCommon = "alert('" + rm.GetString("Alert_Enterthemissingfields", ci) + "');";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strCommon, true);
        }
        #endregion
    }
    #endregion
    
    #region  Cancel Button
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        // Leaves for the manual time entry list without saving. The session DataSet is left as it
        // was.
        Response.Redirect("TA_UI_Transactions_ManualTimeEntryList.aspx");
    }
    #endregion

    #region Page Index Changing
    /// <summary>
    /// Event triggered when page index is changed
    /// </summary>
    protected void grd_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // Order matters: ticks are saved before the rows are replaced, edits are copied during
        // BindGrid, and ticks are restored after the new page is bound.
        RememberOldValues();
        int intPageIndex = grd.PageIndex;
        grd.PageIndex = e.NewPageIndex;
        // The old index goes to BindGrid, which uses it only when a value on the page being left
        // fails validation, keeping the grid on that page. Otherwise BindGrid binds at the new
        // PageIndex.
        BindGrid(intPageIndex);
        RePopulateValues();
    }
    #endregion

    #region Bind Grid
    /// <summary>
    /// Method to bind datagrid from the outer table product
    /// </summary>
    protected void BindGrid(int intpageIndex)
    {
        // Performs the same copy-back as FillDataset but returns nothing, and it finishes by
        // binding from the session DataSet at the current PageIndex. Save failure paths call it
        // with 0, so a format failure found here moves the grid to the first page.
        try
        {
            string strDateFormat = "";
            string strTimeFormat = "";
            strDateFormat = Convert.ToString(Session["IDateFormat"]);
            strTimeFormat = Convert.ToString(Session["ITimeFormat"]);
            
            dsDiscrepancyList = (DataSet)Session["DiscrepancyList"];
            string strFromDate = string.Empty;
            string strToDate = string.Empty;
            bool boolFromDate = true;
            bool boolToDate = true;
            string strDate = string.Empty;
            string strTime = string.Empty;
            string strPunchType = string.Empty;
            string strReader = string.Empty;

            // Rows of the visible page are read before rebinding, so typed values are written to
            // the DataSet and reappear after DataBind.
            foreach (GridViewRow Row in grd.Rows)
            {
                Label lblClkId = (Label)Row.FindControl("lblClkID");
                Label lblDiscrepancyType = (Label)Row.FindControl("lblDiscrepancyType");
                TextBox txtInDate = (TextBox)Row.FindControl("txtInDate");
                TextBox txtInTime = (TextBox)Row.FindControl("txtInTime");
                DropDownList ddlInPunchType = (DropDownList)Row.FindControl("ddlInPunchType");
                DropDownList ddlOutPunchType = (DropDownList)Row.FindControl("ddlOutPunchType");
                TextBox txtOutDate = (TextBox)Row.FindControl("txtOutDate");
                TextBox txtOutTime = (TextBox)Row.FindControl("txtOutTime");
                TextBox txtReason = (TextBox)Row.FindControl("txtReason");
                Label lblShiftStartTime = (Label)Row.FindControl("lblShiftStartTime");
                Label lblShiftEndTime = (Label)Row.FindControl("lblShiftEndTime");

                // The CLK_ID filter narrows the view to the one DataSet row behind this grid row.
                dsDiscrepancyList.Tables[0].DefaultView.RowFilter = "CLK_ID = '" + Convert.ToInt32(lblClkId.Text) + "'";

                if (dsDiscrepancyList.Tables[0].DefaultView.Count > 0)
                {
                    if (lblDiscrepancyType.Text == "I")
                    {
                        strFromDate = string.Empty;
                        strToDate = string.Empty;
                        strPunchType = string.Empty;
                        if (txtInDate.Text != null && txtInDate.Text.Trim() != string.Empty)
                        {
                            // A bad date restores the typed text after rebinding and returns
                            // without the final bind below.
                            boolFromDate = CheckDateFormat(gstrDateFormat, txtInDate.Text.Trim());
                            if (boolFromDate == false)
                            {
                                strDate = txtInDate.Text.Trim();
                                strTime = txtInTime.Text.Trim();
                                string msg5 = "alert('" + rm.GetString("Alert_InValidDate", ci) + "');";
                                ClientScript.RegisterClientScriptBlock(GetType(), "alert", msg5, true);
                                grd.DataSource = dsDiscrepancyList;
                                grd.PageIndex = intpageIndex;
                                grd.DataBind();
                                foreach (GridViewRow grdRow in grd.Rows)
                                {
                                    if (grdRow.DataItemIndex == Row.DataItemIndex)
                                    {
                                        TextBox txtThisInDate = (TextBox)grdRow.FindControl("txtInDate");
                                        txtThisInDate.Text = strDate;
                                        txtThisInDate.Focus();
                                        TextBox txtThisInTime = (TextBox)grdRow.FindControl("txtInTime");
                                        txtThisInTime.Text = strTime;
                                    }
                                }
                                return;
                            }
                            // Session["MDateFormat"] is read with ToString here, so the session
                            // value must be set.
                            if (Session["MDateFormat"].ToString() != "MM/dd/yyyy")
                            {
                                strFromDate = objCommon.DateConvertion(gstrDateFormat, txtInDate.Text.Trim());
                                strFromDate = Convert.ToDateTime(strFromDate).ToString("MM/dd/yyyy");
                            }
                            else
                            {
                                strFromDate = txtInDate.Text;
                            }
                        }
                        dsDiscrepancyList.Tables[0].DefaultView[0]["InDate"] = strFromDate;
                        if (txtInTime.Text != null && txtInTime.Text != string.Empty)
                        {
                            boolToDate = CheckTimeFormat(txtInTime.Text.Trim(), Session["ITimeFormat"].ToString());
                            if (boolToDate == false)
                            {
                                strDate = txtInDate.Text.Trim();
                                strTime = txtInTime.Text.Trim();
                                string msg = "alert('" + rm.GetString("Alert_InValidTime", ci) + "');";
                                ClientScript.RegisterClientScriptBlock(GetType(), "alert", msg, true);
                                grd.DataSource = dsDiscrepancyList;
                                grd.PageIndex = intpageIndex;
                                grd.DataBind();
                                foreach (GridViewRow grdRow in grd.Rows)
                                {
                                    if (grdRow.DataItemIndex == Row.DataItemIndex)
                                    {
                                        TextBox txtThisInDate = (TextBox)grdRow.FindControl("txtInDate");
                                        txtThisInDate.Text = strDate;
                                        TextBox txtThisInTime = (TextBox)grdRow.FindControl("txtInTime");
                                        txtThisInTime.Text = strTime;
                                        txtThisInTime.Focus();
                                    }
                                }
                                return;
                            }
                            // Applies the same time normalisation to HH:mm:ss as FillDataset.
                            if (Session["ITimeFormat"].ToString() != "HH:mm:ss")
                            {
                                strToDate = Convert.ToDateTime(txtInTime.Text.Trim().ToString()).ToString("HH:mm:ss");
                            }
                            else
                            {
                                strToDate = txtInTime.Text;
                            }
                        }
                        dsDiscrepancyList.Tables[0].DefaultView[0]["InTime"] = strToDate;
                        // The punch type text is copied as shown, including "Select".
                        strPunchType = ddlInPunchType.SelectedItem.Text;
                        dsDiscrepancyList.Tables[0].DefaultView[0]["InPunchType"] = strPunchType;
                    }
                    else if (lblDiscrepancyType.Text == "O")
                    {
                        // O rows copy only the out fields.
                        strFromDate = string.Empty;
                        strToDate = string.Empty;
                        strReader = string.Empty;
                        if (txtOutDate.Text != null && txtOutDate.Text.Trim() != string.Empty)
                        {
                            boolFromDate = CheckDateFormat(gstrDateFormat, txtOutDate.Text.Trim());
                            if (boolFromDate == false)
                            {
                                strFromDate = txtOutDate.Text.Trim();
                                strToDate = txtOutTime.Text.Trim();
                                string msg = "alert('" + rm.GetString("Alert_InValidDate", ci) + "');";
                                ClientScript.RegisterClientScriptBlock(GetType(), "alert", msg, true);
                                grd.DataSource = dsDiscrepancyList;
                                grd.PageIndex = intpageIndex;
                                grd.DataBind();
                                foreach (GridViewRow grdRow in grd.Rows)
                                {
                                    if (grdRow.DataItemIndex == Row.DataItemIndex)
                                    {
                                        TextBox txtThisOutDate = (TextBox)grdRow.FindControl("txtOutDate");
                                        txtThisOutDate.Text = strFromDate;
                                        txtThisOutDate.Focus();
                                        TextBox txtThisOutTime = (TextBox)grdRow.FindControl("txtOutTime");
                                        txtThisOutTime.Text = strToDate;
                                    }
                                }
                                   return;
                            }
                            if (Session["MDateFormat"].ToString() != "MM/dd/yyyy")
                            {
                                strFromDate = objCommon.DateConvertion(gstrDateFormat, txtOutDate.Text.Trim());
                                strFromDate = Convert.ToDateTime(strFromDate).ToString("MM/dd/yyyy");
                            }
                            else
                            {
                                strFromDate = txtOutDate.Text;
                            }
                        }
                        dsDiscrepancyList.Tables[0].DefaultView[0]["OutDate"] = strFromDate;
                        if (txtOutTime.Text != null && txtOutTime.Text != string.Empty)
                        {
                            boolToDate = CheckTimeFormat(txtOutTime.Text.Trim(), Session["ITimeFormat"].ToString());
                            if (boolToDate == false)
                            {
                                strFromDate = txtOutDate.Text.Trim();
                                strToDate = txtOutTime.Text.Trim();
                                string msg = "alert('" + rm.GetString("Alert_InValidTime", ci) + "');";
                                ClientScript.RegisterClientScriptBlock(GetType(), "alert", msg, true);
                                grd.DataSource = dsDiscrepancyList;
                                grd.PageIndex = intpageIndex;
                                grd.DataBind();
                                foreach (GridViewRow grdRow in grd.Rows)
                                {
                                    if (grdRow.DataItemIndex == Row.DataItemIndex)
                                    {
                                        TextBox txtThisOutDate = (TextBox)grdRow.FindControl("txtOutDate");
                                        txtThisOutDate.Text = strFromDate;
                                        TextBox txtThisOutTime = (TextBox)grdRow.FindControl("txtOutTime");
                                        txtThisOutTime.Text = strToDate;
                                        txtThisOutTime.Focus();
                                    }
                                }
                                return;
                            }
                            if (Session["ITimeFormat"].ToString() != "HH:mm:ss")
                            {
                                strToDate = Convert.ToDateTime(txtOutTime.Text.Trim().ToString()).ToString("HH:mm:ss");
                            }
                            else
                            {
                                strToDate = txtOutTime.Text;
                            }
                        }
                        dsDiscrepancyList.Tables[0].DefaultView[0]["OutTime"] = strToDate;
                        strReader = ddlOutPunchType.SelectedItem.Text;
                        dsDiscrepancyList.Tables[0].DefaultView[0]["OutPunchType"] = strReader;
                    }
                    else if (lblDiscrepancyType.Text == "A")
                    {
                        // A rows copy the in fields first, then the out fields.
                        strFromDate = string.Empty;
                        strToDate = string.Empty;
                        strPunchType = string.Empty;
                        if (txtInDate.Text != null && txtInDate.Text.Trim() != string.Empty)
                        {
                            boolFromDate = CheckDateFormat(gstrDateFormat, txtInDate.Text.Trim());
                            if (boolFromDate == false)
                            {
                                strFromDate = txtInDate.Text.Trim();
                                strToDate = txtInTime.Text.Trim();
                                string msg = "alert('" + rm.GetString("Alert_InValidDate", ci) + "');";
                                ClientScript.RegisterClientScriptBlock(GetType(), "alert", msg, true);
                                grd.DataSource = dsDiscrepancyList;
                                grd.PageIndex = intpageIndex;
                                grd.DataBind();
                                foreach (GridViewRow grdRow in grd.Rows)
                                {
                                    if (grdRow.DataItemIndex == Row.DataItemIndex)
                                    {
                                        TextBox txtThisInDate = (TextBox)grdRow.FindControl("txtInDate");
                                        txtThisInDate.Text = strFromDate;
                                        txtThisInDate.Focus();
                                        TextBox txtThisInTime = (TextBox)grdRow.FindControl("txtInTime");
                                        txtThisInTime.Text = strToDate;
                                    }
                                }
                               return;
                            }
                            if (Session["MDateFormat"].ToString() != "MM/dd/yyyy")
                            {
                                strFromDate = objCommon.DateConvertion(gstrDateFormat, txtInDate.Text.Trim());
                                strFromDate = Convert.ToDateTime(strFromDate).ToString("MM/dd/yyyy");
                            }
                            else
                            {
                                strFromDate = txtInDate.Text;
                            }
                        }
                        dsDiscrepancyList.Tables[0].DefaultView[0]["InDate"] = strFromDate;
                        if (txtInTime.Text != null && txtInTime.Text != string.Empty)
                        {
                            boolToDate = CheckTimeFormat(txtInTime.Text.Trim(), Session["ITimeFormat"].ToString());
                            if (boolToDate == false)
                            {
                                strFromDate = txtInDate.Text.Trim();
                                strToDate = txtInTime.Text.Trim();
                                string msg = "alert('" + rm.GetString("Alert_InValidTime", ci) + "');";
                                ClientScript.RegisterClientScriptBlock(GetType(), "alert", msg, true);
                                grd.DataSource = dsDiscrepancyList;
                                grd.PageIndex = intpageIndex;
                                grd.DataBind();
                                foreach (GridViewRow grdRow in grd.Rows)
                                {
                                    if (grdRow.DataItemIndex == Row.DataItemIndex)
                                    {
                                        TextBox txtThisInDate = (TextBox)grdRow.FindControl("txtInDate");
                                        txtThisInDate.Text = strFromDate;
                                        TextBox txtThisInTime = (TextBox)grdRow.FindControl("txtInTime");
                                        txtThisInTime.Text = strToDate;
                                        txtThisInTime.Focus();
                                    }
                                }
                                return;
                            }
                            if (Session["ITimeFormat"].ToString() != "HH:mm:ss")
                            {
                                strToDate = Convert.ToDateTime(txtInTime.Text.Trim().ToString()).ToString("HH:mm:ss");
                            }
                            else
                            {
                                strToDate = txtInTime.Text;
                            }
                        }
                        dsDiscrepancyList.Tables[0].DefaultView[0]["InTime"] = strToDate;
                        strPunchType = ddlInPunchType.SelectedItem.Text;
                        dsDiscrepancyList.Tables[0].DefaultView[0]["InPunchType"] = strPunchType;

                        strFromDate = string.Empty;
                        strToDate = string.Empty;
                        strReader = string.Empty;
                        if (txtOutDate.Text != null && txtOutDate.Text.Trim() != string.Empty)
                        {
                            boolFromDate = CheckDateFormat(gstrDateFormat, txtOutDate.Text.Trim());
                            if (boolFromDate == false)
                            {
                                strFromDate = txtOutDate.Text.Trim();
                                strToDate = txtOutTime.Text.Trim();
                                string msg = "alert('" + rm.GetString("Alert_InValidDate", ci) + "');";
                                ClientScript.RegisterClientScriptBlock(GetType(), "alert", msg, true);
                                grd.DataSource = dsDiscrepancyList;
                                grd.PageIndex = intpageIndex;
                                grd.DataBind();
                                foreach (GridViewRow grdRow in grd.Rows)
                                {
                                    if (grdRow.DataItemIndex == Row.DataItemIndex)
                                    {
                                        TextBox txtThisOutDate = (TextBox)grdRow.FindControl("txtOutDate");
                                        txtThisOutDate.Text = strFromDate;
                                        txtThisOutDate.Focus();
                                        TextBox txtThisOutTime = (TextBox)grdRow.FindControl("txtOutTime");
                                        txtThisOutTime.Text = strToDate;
                                    }
                                }
                                    return;
                            }
                            if (Session["MDateFormat"].ToString() != "MM/dd/yyyy")
                            {
                                strFromDate = objCommon.DateConvertion(gstrDateFormat, txtOutDate.Text.Trim());
                                strFromDate = Convert.ToDateTime(strFromDate).ToString("MM/dd/yyyy");
                            }
                            else
                            {
                                strFromDate = txtOutDate.Text;
                            }
                        }
                        dsDiscrepancyList.Tables[0].DefaultView[0]["OutDate"] = strFromDate;
                        if (txtOutTime.Text != null && txtOutTime.Text != string.Empty)
                        {
                            boolToDate = CheckTimeFormat(txtOutTime.Text.Trim(), Session["ITimeFormat"].ToString());
                            if (boolToDate == false)
                            {
                                strFromDate = txtOutDate.Text.Trim();
                                strToDate = txtOutTime.Text.Trim();
                                string msg = "alert('" + rm.GetString("Alert_InValidTime", ci) + "');";
                                ClientScript.RegisterClientScriptBlock(GetType(), "alert", msg, true);
                                grd.DataSource = dsDiscrepancyList;
                                grd.PageIndex = intpageIndex;
                                grd.DataBind();
                                foreach (GridViewRow grdRow in grd.Rows)
                                {
                                    if (grdRow.DataItemIndex == Row.DataItemIndex)
                                    {
                                        TextBox txtThisOutDate = (TextBox)grdRow.FindControl("txtOutDate");
                                        txtThisOutDate.Text = strFromDate;
                                        TextBox txtThisOutTime = (TextBox)grdRow.FindControl("txtOutTime");
                                        txtThisOutTime.Text = strToDate;
                                        txtThisOutTime.Focus();
                                    }
                                }
                               return;
                            }
                            if (Session["ITimeFormat"].ToString() != "HH:mm:ss")
                            {
                                strToDate = Convert.ToDateTime(txtOutTime.Text.Trim().ToString()).ToString("HH:mm:ss");
                            }
                            else
                            {
                                strToDate = txtOutTime.Text;
                            }
                        }
                        dsDiscrepancyList.Tables[0].DefaultView[0]["OutTime"] = strToDate;
                        strReader = ddlOutPunchType.SelectedItem.Text;
                        dsDiscrepancyList.Tables[0].DefaultView[0]["OutPunchType"] = strReader;
                    }
                    // The reason is copied only when the box is not empty.
                    if (txtReason.Text != null && txtReason.Text != string.Empty)
                    {
                        dsDiscrepancyList.Tables[0].DefaultView[0]["Reason"] = txtReason.Text;
                    }
                }
            }
            // The DataSet is stored back and bound, so the grid shows the copied values.
            Session["DiscrepancyList"] = dsDiscrepancyList;
            grd.DataSource = dsDiscrepancyList;
            grd.DataBind();
        }
        catch (Exception ex)
        {
            Response.Write(ex);
        }
    }
    #endregion

    #region  RowDataBound
    protected void grd_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Header, footer and pager rows are skipped; only data rows are set up.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            TextBox txtInDate = (TextBox)e.Row.FindControl("txtInDate");
            TextBox txtInTime = (TextBox)e.Row.FindControl("txtInTime");
            TextBox txtOutDate = (TextBox)e.Row.FindControl("txtOutDate");
            TextBox txtOutTime = (TextBox)e.Row.FindControl("txtOutTime");
            DropDownList ddlInPunchType = (DropDownList)e.Row.FindControl("ddlInPunchType");
            DropDownList ddlOutPunchType = (DropDownList)e.Row.FindControl("ddlOutPunchType");
            Label lblInPunctype = (Label)e.Row.FindControl("lblInPunchtype");
            Label lblOutPunctype = (Label)e.Row.FindControl("lblOutPunchtype");
            Label lblInReader = (Label)e.Row.FindControl("lblInReader");
            Label lblOutReader = (Label)e.Row.FindControl("lblOutReader");
            string strPunchType = string.Empty;
            string strReader = string.Empty;
            Label lblDiscrepancyType = (Label)e.Row.FindControl("lblDiscrepancyType");
            Label lblShiftStartTime = (Label)e.Row.FindControl("lblShiftStartTime");
            Label lblShiftEndTime = (Label)e.Row.FindControl("lblShiftEndTime");
            Label lblClkDate = (Label)e.Row.FindControl("lblClkDate");
            TextBox txtReason = (TextBox)e.Row.FindControl("txtReason");
            HiddenField hdnManualEntryAlreadyExists = (HiddenField)e.Row.FindControl("hdnManualEntryAlreadyExists");
            // A row flagged "Yes" gets its tick box disabled, so it cannot be added to the save
            // list.
            if (hdnManualEntryAlreadyExists.Value == "Yes")
            {
                CheckBox chk = (CheckBox)e.Row.FindControl("deletethis");
                chk.Enabled = false;
                chk.ToolTip = "Un processed data exists for this date";
            }
            // The clock date label is reformatted to MDateFormat and moved into cell 3, the shift
            // date column. Adding it there removes it from its previous parent.
            Label lblText = (Label)e.Row.FindControl("lblClkDate");
            lblText.Style.Add("Width", "60px");
            if (lblText.Text != "")
            {
                lblText.Text = Convert.ToDateTime(lblText.Text.ToString()).ToString(Session["MDateFormat"].ToString());
                e.Row.Cells[3].Controls.Add(lblText);
            }
            // Grid time boxes show seconds: 24-hour for "HH:mm" users and 12-hour with AM/PM
            // otherwise. FillDataset converts them back to HH:mm:ss on the next copy.
            string strRowTimeFormat = String.Empty;
            string strTime = Convert.ToString(Session["ITimeFormat"]);
            if (strTime == "HH:mm")
            {
                strRowTimeFormat = "HH:mm:ss";
            }
            else
            {
                strRowTimeFormat = "hh:mm:ss tt";
            }

            #region If DiscrepancyType is "I" or "O"
            if (lblDiscrepancyType.Text != "A")
            {
                #region IN Date and Time
                if (lblDiscrepancyType.Text == "I")
                {
                    txtReason.ReadOnly = false;
                    txtReason.CssClass = "form-control";
                    txtInDate.ReadOnly = false;
                    txtInDate.CssClass = "form-control";
                    txtInDate.Attributes.Add("onmouseover", "javascript:return DynamicDatePicker('" +
                                                            Hidden1.Value + "','" + txtInDate.ClientID + "')");
                    if (e.Row != null && txtInDate.Text != null && txtInDate.Text != string.Empty)
                    {
                        txtInDate.Text = Convert.ToDateTime(txtInDate.Text.ToString()).ToString(Session["MDateFormat"].ToString());
                    }
                }
                else
                {
                    // For O rows the existing in date is reformatted without an empty check, so it
                    // must hold a date.
                    txtInDate.Text = Convert.ToDateTime(txtInDate.Text.ToString()).ToString(Session["MDateFormat"].ToString());
                }

                if (lblDiscrepancyType.Text == "I")
                {
                    txtReason.ReadOnly = false;
                    txtReason.CssClass = "form-control";
                    txtInTime.ReadOnly = false;
                    txtInTime.CssClass = "form-control";
                    txtInTime.Attributes.Add("onmouseover", "javascript:return DynamicDatePickerForTime('" +
                                                            hiddenTime.Value + "','" + txtInTime.ClientID + "')");
                    if (e.Row != null && txtInTime.Text != null && txtInTime.Text != string.Empty)
                    {
                        txtInTime.Text = Convert.ToDateTime(txtInTime.Text).ToString(strRowTimeFormat);
                    }
                }
                else
                {
                    // For O rows the existing in time is shown read-only, with an input mask built
                    // from the strTimeFormat field.
                    txtInTime.ReadOnly = true;
                    txtInTime.Attributes.Add("data-mask", "");
                    txtInTime.Attributes.Add("data-inputmask", "'alias':'" + strTimeFormat + "'");
                    txtInTime.Text = Convert.ToDateTime(txtInTime.Text).ToString(strRowTimeFormat);
                    txtInTime.Style.Add("height", "23px");
                }

                if (lblDiscrepancyType.Text == "I")
                {
                    txtReason.ReadOnly = false;
                    txtReason.CssClass = "form-control";
                    ddlInPunchType.Visible = true;
                    ddlInPunchType.CssClass = "form-control select2";
                    ddlInPunchType.Style.Add("min-width", "100px");
                    strReader = "In";
                    DataSet dsPunchTypes = objDis.LoadingPunchTypes(lblOutReader.Text, strReader);
                    ddlInPunchType.DataTextField = "PunchType";
                    ddlInPunchType.DataValueField = "PunchType_Id";
                    ddlInPunchType.DataSource = dsPunchTypes;
                    ddlInPunchType.DataBind();
                    ddlInPunchType.Items.Insert(0, "Select");
                    ddlInPunchType.SelectedIndex = 0;
                    foreach (ListItem item in ddlInPunchType.Items)
                    {
                        item.Attributes.Add("title", item.Text);
                    }
                }
                else
                {
                    // O rows show the existing in punch type as a label instead of a list.
                    lblInPunctype.Visible = true;
                }
                #endregion

                #region OUT Date and Time
                if (lblDiscrepancyType.Text == "O")
                {
                    txtReason.ReadOnly = false;
                    txtReason.CssClass = "form-control";
                    txtOutDate.ReadOnly = false;
                    txtOutDate.CssClass = "form-control";
                    txtOutDate.Attributes.Add("onmouseover", "javascript:return DynamicDatePicker('" +
                                                            Hidden1.Value + "','" + txtOutDate.ClientID + "')");
                    if (e.Row != null && txtOutDate.Text != null && txtOutDate.Text != string.Empty)
                    {
                        txtOutDate.Text = Convert.ToDateTime(txtOutDate.Text.ToString()).ToString(Session["MDateFormat"].ToString());
                    }
                }
                else
                {
                    txtOutDate.Text = Convert.ToDateTime(txtOutDate.Text.ToString()).ToString(Session["MDateFormat"].ToString());
                }

                if (lblDiscrepancyType.Text == "O")
                {
                    txtReason.ReadOnly = false;
                    txtReason.CssClass = "form-control";
                    txtOutTime.ReadOnly = false;
                    txtOutTime.CssClass = "form-control";
                    txtOutTime.Attributes.Add("onmouseover", "javascript:return DynamicDatePickerForTime('" +
                                                            hiddenTime.Value + "','" + txtOutTime.ClientID + "')");
                    if (e.Row != null && txtOutTime.Text != null && txtOutTime.Text != string.Empty)
                    {
                        txtOutTime.Text = Convert.ToDateTime(txtOutTime.Text).ToString(strRowTimeFormat);
                    }
                }
                else
                {
                    txtOutTime.ReadOnly = true;
                    txtOutTime.Text = Convert.ToDateTime(txtOutTime.Text).ToString(strRowTimeFormat);
                }

                if (lblDiscrepancyType.Text == "O")
                {
                    ddlOutPunchType.Visible = true;
                    ddlOutPunchType.CssClass = "form-control select2";
                    ddlOutPunchType.Style.Add("min-width", "100px");
                    txtReason.ReadOnly = false;
                    txtReason.CssClass = "form-control";
                    // Out punch types for an O row are loaded with the row's in reader label and
                    // direction "Out".
                    strReader = "Out";
                    DataSet dsPunchTypess = objDis.LoadingPunchTypes(lblInReader.Text, strReader);
                    ddlOutPunchType.DataTextField = "PunchType";
                    ddlOutPunchType.DataValueField = "PunchType_Id";
                    ddlOutPunchType.DataSource = dsPunchTypess;
                    ddlOutPunchType.DataBind();
                    ddlOutPunchType.Items.Insert(0, "Select");
                    ddlOutPunchType.SelectedIndex = 0;
                    foreach (ListItem item in ddlOutPunchType.Items)
                    {
                        item.Attributes.Add("title", item.Text);
                    }
                }
                else
                {
                    lblOutPunctype.Visible = true;
                }
                #endregion
            }
            #endregion

            #region If DiscrepancyType is "A"
            else if (lblDiscrepancyType.Text == "A")
            {
                // A rows have no punches, so the reason and all four date and time boxes are
                // editable.
                txtReason.ReadOnly = false;
                txtReason.CssClass = "form-control";

                #region IN Date and Time
                txtInDate.ReadOnly = false;
                txtInDate.CssClass = "form-control";
                txtInDate.Attributes.Add("onmouseover", "javascript:return DynamicDatePicker('" +
                                                        Hidden1.Value + "','" + txtInDate.ClientID + "')");
                if (e.Row != null && txtInDate.Text != null && txtInDate.Text != string.Empty)
                {
                    txtInDate.Text = Convert.ToDateTime(txtInDate.Text.ToString()).ToString(Session["MDateFormat"].ToString());
                }

                txtInTime.ReadOnly = false;
                txtInTime.CssClass = "form-control";
                txtInTime.Attributes.Add("onmouseover", "javascript:return DynamicDatePickerForTime('" +
                                                        hiddenTime.Value + "','" + txtInTime.ClientID + "')");
                if (e.Row != null && txtInTime.Text != null && txtInTime.Text != string.Empty)
                {
                    txtInTime.Text = Convert.ToDateTime(txtInTime.Text).ToString(strRowTimeFormat);
                }
                #endregion

                #region OUT Date and Time
                txtOutDate.ReadOnly = false;
                txtOutDate.CssClass = "form-control";
                txtOutDate.Attributes.Add("onmouseover", "javascript:return DynamicDatePicker('" +
                                                        Hidden1.Value + "','" + txtOutDate.ClientID + "')");
                if (e.Row != null && txtOutDate.Text != null && txtOutDate.Text != string.Empty)
                {
                    txtOutDate.Text = Convert.ToDateTime(txtOutDate.Text.ToString()).ToString(Session["MDateFormat"].ToString());
                }

                txtOutTime.ReadOnly = false;
                txtOutTime.CssClass = "form-control";
                txtOutTime.Attributes.Add("onmouseover", "javascript:return DynamicDatePickerForTime('" +
                                                        hiddenTime.Value + "','" + txtOutTime.ClientID + "')");
                if (e.Row != null && txtOutTime.Text != null && txtOutTime.Text != string.Empty)
                {
                    txtOutTime.Text = Convert.ToDateTime(txtOutTime.Text).ToString(strRowTimeFormat);
                }
                #endregion

                ddlOutPunchType.Visible = true;
                ddlOutPunchType.CssClass = "form-control select2";
                ddlOutPunchType.Style.Add("min-width", "100px");
                strReader = "Out";
                // For A rows both lists are loaded with the fixed reader argument "18000000"
                // instead of the row's reader labels. The out list is filled first, then the in
                // list, each starting with "Select".
                DataSet dsPunchTypess = objDis.LoadingPunchTypes("18000000", strReader);
                ddlOutPunchType.DataTextField = "PunchType";
                ddlOutPunchType.DataValueField = "PunchType_Id";
                ddlOutPunchType.DataSource = dsPunchTypess;
                ddlOutPunchType.DataBind();
                ddlOutPunchType.Items.Insert(0, "Select");
                ddlOutPunchType.SelectedIndex = 0;
                foreach (ListItem item in ddlOutPunchType.Items)
                {
                    item.Attributes.Add("title", item.Text);
                }

                ddlInPunchType.Visible = true;
                ddlInPunchType.CssClass = "form-control select2";
                ddlInPunchType.Style.Add("min-width", "100px");
                strReader = "In";
                DataSet dsPunchTypes = objDis.LoadingPunchTypes("18000000", strReader);
                ddlInPunchType.DataTextField = "PunchType";
                ddlInPunchType.DataValueField = "PunchType_Id";
                ddlInPunchType.DataSource = dsPunchTypes;
                ddlInPunchType.DataBind();
                ddlInPunchType.Items.Insert(0, "Select");
                ddlInPunchType.SelectedIndex = 0;
                foreach (ListItem item in ddlInPunchType.Items)
                {
                    item.Attributes.Add("title", item.Text);
                }
            }
            #endregion

        }
    }
    #endregion

    #region FindControlRecursive
    public Control FindControlRecursive(Control Root, string Id)
    {
        // Searches depth-first, root first: it returns the first control whose ID equals Id,
        // checking each child's whole subtree before the next sibling, and returns null when
        // nothing matches. Recursion depth equals the control tree depth.
        if (Root.ID == Id)
            return Root;

        foreach (Control Ctl in Root.Controls)
        {
            Control FoundCtl = FindControlRecursive(Ctl, Id);
            if (FoundCtl != null)
                return FoundCtl;
        }

        return null;
    }
    #endregion

    #region Grid OnRow Created(set Header for Delete Check box)
    protected void grd_OnRowCreated(object sender, GridViewRowEventArgs e)
    {
        switch (e.Row.RowType)
        {
            case DataControlRowType.DataRow:
                // Only rows in the plain Normal or Alternate state are wired. The equality test
                // fails for combined states such as Alternate with Edit.
                if (e.Row.RowState == DataControlRowState.Normal || e.Row.RowState == DataControlRowState.Alternate)
                {
                    CheckBox checkAll = (CheckBox)e.Row.Cells[0].FindControl("deletethis");
                    CheckBox gvCheckAll = (CheckBox)grd.HeaderRow.FindControl("checkall");
                    // Each row's tick box calls ChildClick with the client id of the header
                    // "checkall" box.
                    checkAll.Attributes["onclick"] = string.Format("javascript:ChildClick(this,'{0}');",gvCheckAll.ClientID);
                }
                break;
        }
    }
    #endregion

    #region Checked Changed Event
    protected void rbtn_WithoutPunchtype_CheckedChanged(object sender, EventArgs e)
    {
        // Switching mode clears the grid and hides Save, so a new View is needed. The save
        // branches read the radio at save time, while the visible columns and punch lists were set
        // up under the earlier mode.
        grd.DataSource = null;
        grd.DataBind();
        btnSave.Visible = false;
    }
    #endregion

    #region Checked Changed Event
    protected void rbtn_WithPunchtype_CheckedChanged(object sender, EventArgs e)
    {
        // Switching back to with-punch-type mode applies the same reset, so columns 7 and 10 and
        // the punch lists are rebuilt by the next View.
        grd.DataSource = null;
        grd.DataBind();
        btnSave.Visible = false;
    }
    #endregion

    #region Find Is Night Shift
    protected string FindIsNightShift(string Employee_Code_Id, string Year, string month, string day)
    {
        DataSet dsResults = new DataSet();
        DataTable dtResults = new DataTable();
        string strisNightShift = string.Empty;
        // Looks up the on-duty shift for the employee from the separate year, month and day parts.
        dsResults = objManualEntry.SelectShiftIdforOnduty(Employee_Code_Id, Year, month, day);
        if (dsResults.Tables.Count > 0)
        {
            dtResults = dsResults.Tables[0];
            if (dtResults.Rows.Count > 0)
            {
                // A ShiftId of -1 leaves the result empty.
                if (Convert.ToInt64(dtResults.Rows[0]["ShiftId"]) != -1)
                {
                    string strShiftStarttime = dtResults.Rows[0]["Shift_StartTime"].ToString();
                    string strShiftEndtime = dtResults.Rows[0]["Shift_EndTime"].ToString();
                    // Tests the stored times for "PM" and "AM". A start containing PM with an end
                    // containing AM returns "YES", for example "10:00 PM" to "06:00 AM". A PM
                    // start with any other end returns "NO". Anything else, including no rows,
                    // returns an empty string.
                    if (strShiftStarttime.Contains("PM"))
                    {
                        if (strShiftEndtime.Contains("AM"))
                            strisNightShift = "YES";
                        else
                            strisNightShift = "NO";
                    }
                }
            }
        }
        return strisNightShift;
    }
    #endregion

    /*---------------------------------------------------------------------------------------------*/

   

    #endregion
}
