/*
 * Lets a user move selected employees from one shift to another over a date range. Page_Load loads
 * localized text, checks rights and, on first load, fills the current-shift list. btn_View_Click
 * fills the target-shift list, queries matching employees and keeps them in
 * Session["EmployeeDetails"]; it also copies the chosen shift and dates into hidden fields. The
 * checkbox, sort and paging handlers all read and rewrite that session table. btnSave_Click turns
 * the checked rows into XML, checks for overlaps and leave or permission conflicts, rewrites the
 * shift for each month in the range, then reprocesses attendance data. View must run before Save,
 * because Save reads the hidden fields and session table that View fills.
 */
using System;
using System.Text;
using System.Reflection;
using System.Data;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Threading;
using System.Resources;
using System.Globalization;
using System.Collections.Generic;
using AjaxControlToolkit;

/// <summary>
/// Description        : This form is used to Shift Re Allocation
/// </summary>

public partial class Transactions_TA_UI_Transactions_ShiftReAllocation : Base.BasePage
{
    /// <summary>
    /// Data-access helpers shared by the handlers; each request creates a new set, so no data
    /// carries over between postbacks except through Session and ViewState.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    ShiftEvenData objShift = new ShiftEvenData();
    ShiftAllocationEvendata objShiftAllocation = new ShiftAllocationEvendata();

    /// <summary>
    /// Set at the start of every Page_Load; all handlers and fill methods use them, which works
    /// because ASP.NET runs Load before postback event handlers.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;

    /// <summary>
    /// Holds the alert scripts built by the event handlers; Page_Load declares a local with the
    /// same name, so this field is only written by the handlers.
    /// </summary>
    string strAlert = String.Empty;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // The active language stored in session is the resource base name, so every rm.GetString
        // call below returns text for that language from App_GlobalResources.
        string Appl_Str = System.Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(Appl_Str, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        string strAlert = "";
        // Passes localized messages into client-side functions, so browser-side validation shows
        // alerts in the same language as the page.
        strAlert += "<script language='javascript'>";
        strAlert += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strAlert += "SetAlertMessages('" + rm.GetString("Alert_SelectShiftToBeChanged", ci) + "','" + rm.GetString("Alert_SelectCurrentShift", ci) + "','" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "','" + rm.GetString("Alert_Shifttobechangedshouldnotbesameastheselectedshift", ci) + "','" + rm.GetString("Alert_Are_you_sure_to_Save", ci) + "');";
        strAlert += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        strAlert += "</script>";

        Page.RegisterStartupScript("SetAlertMessages", strAlert);

        String varTime = string.Empty;
        varTime = Convert.ToString(Session["ITimeFormat"]);
        // A 24-hour session format gives a seconds-aware 24-hour pattern; any other value,
        // including an empty one, falls back to the 12-hour pattern with AM/PM.
        if (varTime == "%H:%M")
        {
            hiddenTime.Value = "%H:%M:%S";
        }
        else
        {
            hiddenTime.Value = "%I:%M:%S %p";
        }

        // Runs before the dropdowns are filled, so a user without the right is redirected before
        // any shift data loads.
        UserRights();

        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
        Hidden2.Value = Convert.ToString(Session["ITimeFormat"]);

        // Handlers are wired on every request because event subscriptions are not kept across
        // postbacks; they re-add tooltips that ListItem attributes lose, since attributes are not
        // saved in view state.
        ddlCurrentShift.PreRender += new EventHandler(LB_PreRender);
        ddlShiftToBeChanged.PreRender += new EventHandler(LB_PreRender);


        // Defaults are set only on first load, so postbacks keep the user's typed dates and
        // selected shift.
        if (!Page.IsPostBack)
        {
            FillCurrentShift();
            // Taking ToShortDateString and converting it back drops the time part, so both date
            // boxes start on today's date in the session display format.
            txtFromDate.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
            btn_Cancel.OnClientClick = "return confirm('" + rm.GetString("Alert_SureToCancel", ci) + "')";
            objCommon.menu("ShiftTransaction", "116");


        }
    }

    /// <summary>
    /// Builds the current-shift list as Select (value 0), week off (value -1), and then the shifts
    /// returned for level 0. A row named "No Shift" shows the localized caption instead, and every
    /// item's tooltip matches its text.
    /// </summary>
    public void FillCurrentShift()
    {
        DataSet dsShift = new DataSet();
        String orgList = string.Empty;
        dsShift = objShift.SelectShift(System.Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), 0);

        foreach (DataRow row1 in dsShift.Tables[0].Rows)
        {
            string shiftName = row1["Shift_Name"].ToString();
            switch (shiftName)
            {
                case "No Shift":
                    row1["Shift_Name"] = rm.GetString("Caption_NoShift", ci); ;
                    break;
            }
        }


        // With no rows, DataBind is skipped, and the list holds only the two fixed items inserted
        // below.
        if (dsShift.Tables[0].Rows.Count > 0)
        {
            ddlCurrentShift.DataSource = dsShift;
            ddlCurrentShift.DataTextField = "Shift_Name";
            ddlCurrentShift.DataValueField = "Shift_Id";
            ddlCurrentShift.DataBind();
        }
        ListItem item = new ListItem();
        item.Value = "0";
        item.Text = rm.GetString("Select", ci);

        ListItem ListItem1 = new ListItem();
        ListItem1.Value = "-1";
        ListItem1.Text = rm.GetString("MyCalendar_WeekOff", ci); ;


        // The fixed items are inserted after DataBind because binding replaces the list's items.
        ddlCurrentShift.Items.Insert(0, item);
        ddlCurrentShift.Items.Insert(1, ListItem1);

        foreach (ListItem li in ddlCurrentShift.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }

    /// <summary>
    /// Builds the target list the same way as FillCurrentShift, except that shifts are filtered by
    /// the session parentLevelId. The caller clears the list first, because when no rows come back
    /// the two inserts would otherwise add to the items already there.
    /// </summary>
    public void FillShiftToBeChanged()
    {

        DataSet dsShift = new DataSet();
        string str = "";
        dsShift = objShift.SelectShift(System.Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), System.Convert.ToInt32(Session["parentLevelId"]));

        foreach (DataRow row1 in dsShift.Tables[0].Rows)
        {
            String shiftName = row1["Shift_Name"].ToString();
            switch (shiftName)
            {
                case "No Shift":

                    row1["Shift_Name"] = rm.GetString("Caption_NoShift", ci);
                    break;
            }
        }

        ListItem item = new ListItem();
        item.Value = "0";
        item.Text = rm.GetString("Select", ci);

        ListItem ListItem1 = new ListItem();
        ListItem1.Value = "-1";
        ListItem1.Text = rm.GetString("MyCalendar_WeekOff", ci); ;

        if (dsShift.Tables[0].Rows.Count > 0)
        {
            ddlShiftToBeChanged.DataSource = dsShift;
            ddlShiftToBeChanged.DataTextField = "Shift_Name";
            ddlShiftToBeChanged.DataValueField = "Shift_Id";
            ddlShiftToBeChanged.DataBind();
        }

        ddlShiftToBeChanged.Items.Insert(0, item);
        ddlShiftToBeChanged.Items.Insert(1, ListItem1);

        foreach (ListItem li in ddlShiftToBeChanged.Items)
        {
            li.Attributes.Add("title", li.Text);
        }

    }

    /// <summary>
    /// Server validator for the range. Both texts are converted from the session format into a
    /// parseable string, and the range is valid when To minus From is zero or more whole days. For
    /// example, From 10 and To 9 of the same month gives -1, which hides the grid and Save button
    /// and shows a message. Any parse error is rethrown.
    /// </summary>
    public void CompareDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            string strtodate = objCommon.DateConvertion(Session["MDateFormat"].ToString(), txtToDate.Text);
            string strfromdate = objCommon.DateConvertion(Session["MDateFormat"].ToString(), txtFromDate.Text);
            DateTime todate = DateTime.Parse(strtodate);
            DateTime fromdate = DateTime.Parse(strfromdate);
            TimeSpan t = todate.Subtract(fromdate);
            int days = t.Days;

            if (days >= 0)
            {
                e.IsValid = true;
                grdEmployeeDetails.Visible = true;
            }
            else
            {
                grdEmployeeDetails.Visible = false;
                btnSave.Visible = false;
                Message(rm.GetString("Msg_GrearterThanFrmDate", ci));
                e.IsValid = false;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Runs on every request, so captions follow the session language even after it changes between
    /// postbacks.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci);
        btnSave.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        lblShiftReAllocationReport.Text = rm.GetString("Caption_ShiftReAllocation", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        lblCurrentShift.Text = rm.GetString("ShiftReallocation_CurrentShift", ci);
        cus_ComToDate.ErrorMessage = rm.GetString("Custom_TodateShouldbegreaterthanFromdate", ci);

        // Headers are set by column position, so reordering grid columns in the markup requires
        // updating these indexes.
        grdEmployeeDetails.Columns[2].HeaderText = rm.GetString("email_EmployeeId", ci);
        grdEmployeeDetails.Columns[3].HeaderText = rm.GetString("email_EmployeeName", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);

        lblPreviousShift.Text = rm.GetString("ShiftReallocation_SelectedShift", ci);
        lblSelectedDateRange.Text = rm.GetString("ShiftReallocation_SelectedDateRange", ci);
        lblShiftToTransfer.Text = rm.GetString("ShiftReallocation_ShiftTransfer", ci);
        lblLoading.Text = rm.GetString("ProgressBarText", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);

        lbl_Mandatory.Text = rm.GetString("IndicatesMandatoryFields", ci);
    }

    /// <summary>
    /// Asks for the "addPrv" right of the session user group; if no rows come back,
    /// Response.Redirect ends the request, and the rest of Page_Load does not run.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(116, System.Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }

    /// <summary>
    /// Rebinds the grid from the session table, sorted by the field and order stored in ViewState.
    /// Sort_Order is always set together with Sort_Field by the sorting handler. The sorted copy is
    /// written back to session, so later paging and checkbox lookups see rows in the displayed
    /// order.
    /// </summary>
    private void BindGridBasedOnSorting()
    {
        DataTable EmployeeDetails = new DataTable();
        EmployeeDetails = (DataTable)Session["EmployeeDetails"];

        DataView myDataView = new DataView(EmployeeDetails);

        if (this.ViewState["Sort_Field"] != null)
        {
            myDataView.Sort = this.ViewState["Sort_Field"].ToString() + " " + this.ViewState["Sort_Order"].ToString();
        }

        grdEmployeeDetails.DataSource = myDataView;
        grdEmployeeDetails.DataBind();
        divGrid.Style.Add("display", "block");

        Session["EmployeeDetails"] = myDataView.ToTable();


    }

    /// <summary>
    /// Builds the SET list of an SQL update that replaces a day's shift only where it equals the
    /// previous shift. For example, days 3 to 4 with previous 5 and new 7 give "Day3Shift = case
    /// Day3Shift when 5 then 7 else Day3Shift end,Day4Shift = case Day4Shift when 5 then 7 else
    /// Day4Shift end". When start is greater than end, the result is empty.
    /// </summary>
    private String ToGetColumnNames(Int32 StartDateForLoop, Int32 EndDateForLopp)
    {
        Int32 i = 0;
        String columnnames = string.Empty;
        // The previous shift comes from the hidden field set by View, not from the dropdown, so
        // changing the dropdown after View does not change which cells are matched.
        Int32 previousShiftId = Convert.ToInt32(hdnPreviousShiftId.Value);
        Int32 newShiftId = Convert.ToInt32(ddlShiftToBeChanged.SelectedValue);

        for (i = StartDateForLoop; i <= EndDateForLopp; i++)
        {

            if (columnnames == string.Empty)
            {
                columnnames = "Day" + i + "Shift = case Day" + i + "Shift when " + previousShiftId + " then " + newShiftId + " else Day" + i + "Shift end";
            }
            else
            {
                columnnames = columnnames + ",Day" + i + "Shift = case Day" + i + "Shift when " + previousShiftId + " then " + newShiftId + " else Day" + i + "Shift end";
            }

        }
        return columnnames;
    }


    /// <summary>
    /// Re-adds tooltips just before rendering, after any rebinding in the event handlers, so the
    /// rendered options always carry them.
    /// </summary>
    private void LB_PreRender(object sender, EventArgs e)
    {


        foreach (ListItem li in ddlCurrentShift.Items)
        {
            li.Attributes.Add("title", li.Text);
        }

        foreach (ListItem li in ddlShiftToBeChanged.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }

    protected void btn_View_Click(object sender, EventArgs e)
    {
        // The target list is refilled on each View, and its selection is reset to Select, so a
        // previous choice never carries into a new search.
        ddlShiftToBeChanged.Items.Clear();
        FillShiftToBeChanged();
        ddlShiftToBeChanged.SelectedIndex = 0;

        // A parentLevelId of 0 stops the search with an alert, before any dates are converted or
        // employees are queried.
        if (Convert.ToInt32(Session["parentLevelId"]) == 0)
        {
            strAlert = "<script language='javascript'>";
            strAlert += "alert('" + rm.GetString("Alert_SelectCompany", ci) + "');";
            strAlert += "</script>";
            Page.RegisterStartupScript("SelectCompany", strAlert);
            return;
        }



        string fromdate = objCommon.DateConvertion(Session["MDateFormat"].ToString(), txtFromDate.Text);
        string todate = objCommon.DateConvertion(Session["MDateFormat"].ToString(), txtToDate.Text);
        DataSet dsEmployeeDetails = new DataSet();



        // Filters by date range, employee id and name text, current shift id, user group, parent
        // level and the logged-in EmpAutoID. The parent level goes through Int16, so a value
        // outside that range makes the conversion throw.
        dsEmployeeDetails = objShift.SelectEmployeeForShiftReAllocation(fromdate, todate, txtEmployeeId.Text, Convert.ToInt32(ddlCurrentShift.SelectedValue), txtEmployeeName.Text, Convert.ToString(Session["UserGroupName"]), (Int32)Convert.ToInt16(Session["parentLevelId"]), Int32.Parse(Session["EmpAutoID"].ToString()));


        if (dsEmployeeDetails.Tables[0].Rows.Count > 0)
        {
            // Saves the raw result table; the checkbox handlers later flip its SelectedRecords
            // column, so the query result must include that column.
            Session["EmployeeDetails"] = dsEmployeeDetails.Tables[0];
            grdEmployeeDetails.DataSource = dsEmployeeDetails;
            grdEmployeeDetails.DataBind();
            divGrid.Style.Add("display", "block");
            lblPreviousShiftName.Text = ddlCurrentShift.SelectedItem.Text;
            // Freezes the searched shift and dates in labels and hidden fields; Save uses these
            // values even if the user edits the inputs afterwards.
            hdnPreviousShiftId.Value = ddlCurrentShift.SelectedValue;
            lblSelecteddate.Text = txtFromDate.Text + " - " + txtToDate.Text;
            hdnSelectedFromDate.Value = txtFromDate.Text;
            hdnSelectedToDate.Value = txtToDate.Text;
        }
        else
        {
            // Clearing the session table means sorting, paging or saving before another successful
            // View finds no data.
            Session["EmployeeDetails"] = null;
            divGrid.Style.Add("display", "none");
            strAlert = "<script language='javascript'>";
            strAlert += "alert('" + rm.GetString("Alert_Norecordsfound", ci) + "');";
            strAlert += "</script>";
            Page.RegisterStartupScript("SelectCompany", strAlert);
            return;
        }

    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        DataTable EmployeeDetails = new DataTable();
        EmployeeDetails = (DataTable)Session["EmployeeDetails"];
        DataView selectedView = new DataView(EmployeeDetails);
        // Keeps only the checked rows; ToTable makes a copy, so the session table and its
        // selections are left unchanged.
        selectedView.RowFilter = "SelectedRecords=1";
        EmployeeDetails = selectedView.ToTable();

        if (EmployeeDetails.Rows.Count == 0)
        {
            strAlert = "<script language='javascript'>";
            strAlert += "alert('" + rm.GetString("Alert_SelectAnyRecord", ci) + "');";
            strAlert += "</script>";
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", strAlert, false);
            return;
        }

        // Drops the display and selection columns, so the XML sent to the database holds only the
        // remaining identifying columns.
        EmployeeDetails.Columns.Remove("Employee_Code_Id");
        EmployeeDetails.Columns.Remove("EmpName");
        EmployeeDetails.Columns.Remove("SelectedRecords");

        // The same XML string is passed to every later data call in this handler, so all updates
        // act on the same set of employees.
        StringWriter sw = new StringWriter();
        EmployeeDetails.DefaultView.ToTable().WriteXml(sw);



        // Overlap is checked against the new shift; when the first table has rows, the first cell
        // of the second table is shown, escaped for JavaScript, and nothing is updated.
        DataSet dsOverLappingEmployee = objShiftAllocation.SelectOverLappedEmployee(Convert.ToInt32(ddlShiftToBeChanged.SelectedValue), Int32.Parse(Session["EmpAutoID"].ToString()), sw.ToString());
        if (dsOverLappingEmployee.Tables[0].Rows.Count > 0)
        {
            strAlert = "<script language='javascript'>";
            strAlert += "alert('Shift overlap exists for " + System.Web.HttpUtility.JavaScriptStringEncode(dsOverLappingEmployee.Tables[1].Rows[0][0].ToString()) + "');";
            strAlert += "</script>";
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", strAlert, false);
            return;

        }

        // Dates come from the hidden fields written by View, not from the text boxes.
        string fromdate = objCommon.DateConvertion(Session["MDateFormat"].ToString(), hdnSelectedFromDate.Value);
        string todate = objCommon.DateConvertion(Session["MDateFormat"].ToString(), hdnSelectedToDate.Value);
        
        DateTime momdhfromdate = Convert.ToDateTime(fromdate);
        DateTime momdhtodate = Convert.ToDateTime(todate);
        String columnnames = string.Empty;

        string Link_AtCompletionOfPermission = string.Empty;
        // In "SRA" mode, a non-empty first cell is used as a resource key, and its localized text
        // is shown; the save stops before any shift is changed.
        DataSet dCheck = objShiftAllocation.CheckLeaveAndPermissionWhileDeleteEmpShift(sw.ToString(), fromdate, todate, "SRA");
        if (dCheck.Tables.Count > 0)
        {
            if (dCheck.Tables[0].Rows.Count > 0)
            {
                Link_AtCompletionOfPermission = Convert.ToString(dCheck.Tables[0].Rows[0][0]);
                if (Link_AtCompletionOfPermission != string.Empty)
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString(Link_AtCompletionOfPermission, ci) + "');", true);
                    txtToDate.Focus();
                    return;
                }
            }
        }


        // Within one year, each month from the start month to the end month gets one update call.
        // For example, 15 March to 10 May gives March days 15–31, April days 1–31 and May days
        // 1–10. When both dates fall in the same month, only From.Day to To.Day is used.
        if (momdhfromdate.Year == momdhtodate.Year)
        {
            Int32 i, startmonth, endmonth;
            startmonth = momdhfromdate.Month;
            endmonth = momdhtodate.Month;
            for (i = startmonth; i <= endmonth; i++)
            {


                if (startmonth == endmonth)
                {
                    columnnames = string.Empty;
                    // Assigning the result replaces the previous value, so the empty-string
                    // assignment just above has no effect on the outcome.
                    columnnames = ToGetColumnNames(momdhfromdate.Day, momdhtodate.Day);

                }
                else
                {
                    if (i == startmonth)
                    {
                        columnnames = string.Empty;
                        columnnames = ToGetColumnNames(momdhfromdate.Day, 31);
                    }
                    else if (i == endmonth)
                    {
                        columnnames = string.Empty;
                        columnnames = ToGetColumnNames(1, momdhtodate.Day);
                    }
                    else
                    {
                        columnnames = string.Empty;
                        columnnames = ToGetColumnNames(1, 31);
                    }
                }
                // In this branch the two years are equal, so using the To year passes the shared
                // year with month i.
                objShiftAllocation.ShiftReAllocation(columnnames, momdhtodate.Year, i, Session["EmpAutoID"].ToString(), sw.ToString());
            }

        }

        else
        {
            // Across years, the first year runs from the start month to December, the last year
            // runs from January to the end month, and each year in between gets all twelve months.
            // For example, 20 November to 5 February two years later gives Nov 20–31 and Dec 1–31;
            // then Jan–Dec 1–31; then Jan 1–31 and Feb 1–5.
            Int32 i, startmonth, endmonth, j;
            startmonth = momdhfromdate.Year;
            endmonth = momdhtodate.Year;
            for (i = startmonth; i <= endmonth; i++)
            {
                if (i == startmonth)
                {
                    for (j = momdhfromdate.Month; j <= 12; j++)
                    {
                        if (j == momdhfromdate.Month)
                        {
                            columnnames = string.Empty;
                            columnnames = ToGetColumnNames(momdhfromdate.Day, 31);
                        }
                        else
                        {
                            columnnames = string.Empty;
                            columnnames = ToGetColumnNames(1, 31);
                        }
                        objShiftAllocation.ShiftReAllocation(columnnames, i, j, Session["EmpAutoID"].ToString(), sw.ToString());
                    }
                }
                else if (i == endmonth)
                {
                    for (j = 1; j <= momdhtodate.Month; j++)
                    {
                        if (j == momdhtodate.Month)
                        {
                            columnnames = string.Empty;
                            columnnames = ToGetColumnNames(1, momdhtodate.Day);
                        }
                        else
                        {
                            columnnames = string.Empty;
                            columnnames = ToGetColumnNames(1, 31);
                        }
                        objShiftAllocation.ShiftReAllocation(columnnames, i, j, Session["EmpAutoID"].ToString(), sw.ToString());
                    }
                }
                else
                {
                    for (j = 1; j <= 12; j++)
                    {
                        columnnames = string.Empty;
                        columnnames = ToGetColumnNames(1, 31);
                        objShiftAllocation.ShiftReAllocation(columnnames, i, j, Session["EmpAutoID"].ToString(), sw.ToString());
                    }
                }
            }

        }
        try
        {
            // Reprocessing runs only after every monthly update has been made. Processed data is
            // reprocessed with the previous shift id, followed by clock details, manual entries
            // and raw data, all for the same range and employees.
            objShiftAllocation.ShiftReAllocation_Reprocess_ProcessedData(momdhfromdate, momdhtodate, sw.ToString(),Convert.ToInt32(hdnPreviousShiftId.Value ));
            objShiftAllocation.ShiftReAllocation_Reprocess_ClockDetails(momdhfromdate, momdhtodate, sw.ToString());
            objShiftAllocation.ShiftReAllocation_Reprocess_ManualEntry(momdhfromdate, momdhtodate, sw.ToString());
            objShiftAllocation.ShiftReAllocation_Reprocess_RawData(momdhfromdate, momdhtodate, sw.ToString());
        }
        catch (Exception ex)
        {
            throw ex;
        }



        string msg = string.Empty;
        strAlert = "";
        strAlert += "<script language='javascript'>";
        strAlert += "alert('" + rm.GetString("Alert_ShiftReAllocatedSucessfully", ci) + "');";
        // After the alert, location.replace reloads the page with a fresh request, so the form
        // returns to its first-load state.
        strAlert += "location.replace('TA_UI_Transactions_ShiftReAllocation.aspx');";
        strAlert += "</script>";
        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", strAlert, false);

        // Clearing both session keys stops a later postback from reusing the saved selection.
        Session["EmployeeDetails"] = null;
        Session["SelectAllStatus"] = null;
    }

    /// <summary>
    /// The browser confirm set in Page_Load runs first; this handler only drops the session table
    /// and hides the grid, and leaves the dropdowns and dates as they are.
    /// </summary>
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Session["EmployeeDetails"] = null;
        divGrid.Style.Add("display", "none");
    }

    protected void grdEmployeeDetails_Sorting(object sender, GridViewSortEventArgs e)
    {
        // The order toggles on every sort click, whichever column is clicked: the first click
        // gives Asc, the next Desc, and so on.
        this.ViewState["Sort_Field"] = e.SortExpression;
        if (this.ViewState["Sort_Order"] == null)
        {
            this.ViewState["Sort_Order"] = "Asc";
        }
        else
        {
            if (this.ViewState["Sort_Order"].ToString() == "Asc")
            {
                this.ViewState["Sort_Order"] = "Desc";
            }
            else
            {
                this.ViewState["Sort_Order"] = "Asc";
            }

        }


        // Sorting always returns to the first page, so the user sees the top of the newly ordered
        // rows.
        if (grdEmployeeDetails.PageCount > 0)
        {
            grdEmployeeDetails.PageIndex = 0;
        }

        BindGridBasedOnSorting();
    }

    protected void grdEmployeeDetails_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // Rebinds from the session table in the stored sort order, then moves to the requested
        // page and binds again so that page is shown.
        BindGridBasedOnSorting();

        grdEmployeeDetails.PageIndex = e.NewPageIndex;
        grdEmployeeDetails.DataBind();

        CheckBox CheckAll = new CheckBox();
        // Binding recreates the header row, so the header checkbox is restored from the saved
        // select-all state.
        CheckAll = ((CheckBox)grdEmployeeDetails.HeaderRow.Cells[0].FindControl("checkall"));
        CheckAll.Checked = Convert.ToBoolean(Session["SelectAllStatus"]);
    }

    protected void grv_Check_CheckedChanged(object sender, EventArgs e)
    {
        // get the selected record 
        Label lblAutoID = new Label();
        // The label is found in the sender's naming container, the grid row, so it gives the
        // EmployeeAutoID of the clicked row.
        lblAutoID.Text = ((Label)((CheckBox)sender).FindControl("lblEmployeeAutoID")).Text.ToString();

        DataTable EmployeeDetails = new DataTable();
        EmployeeDetails = (DataTable)Session["EmployeeDetails"];

        // get the selected record 
        DataRow[] EmployeeDetailsArray = EmployeeDetails.Select("EmployeeAutoID = " + lblAutoID.Text);
        if (EmployeeDetailsArray.Length > 0)
        {
            if (((CheckBox)sender).Checked)
            {
                EmployeeDetailsArray[0]["SelectedRecords"] = "1";
            }
            else
            {
                EmployeeDetailsArray[0]["SelectedRecords"] = "0";
            }
        }

        // Counts unchecked rows through the DefaultView filter and then clears the filter. For
        // example, with 3 rows of which 2 are checked, the count is 1, so the header box stays
        // unchecked; it is checked only when no unchecked row remains.
        EmployeeDetails.DefaultView.RowFilter = "SelectedRecords=0";

        Int32 count = EmployeeDetails.DefaultView.ToTable().Rows.Count;
        EmployeeDetails.DefaultView.RowFilter = string.Empty;

        CheckBox CheckAll = new CheckBox();
        CheckAll = ((CheckBox)grdEmployeeDetails.HeaderRow.Cells[0].FindControl("checkall"));

        if (count == 0)
        {
            CheckAll.Checked = true;
        }
        else
        {
            CheckAll.Checked = false;
        }
        Session["SelectAllStatus"] = CheckAll.Checked;
        // Storing the table back, together with the select-all flag, lets paging and Save see the
        // new selection.
        Session["EmployeeDetails"] = EmployeeDetails;
    }

    protected void grv_CheckAll_CheckedChanged(object sender, EventArgs e)
    {

        try
        {

            DataTable EmployeeDetails = new DataTable();
            EmployeeDetails = (DataTable)Session["EmployeeDetails"];

            // Marks every row in the session table, including those on other grid pages, not only
            // the visible ones.
            foreach (DataRow myRow in EmployeeDetails.Rows)
            {
                if (((CheckBox)sender).Checked)
                {
                    myRow["SelectedRecords"] = "1";
                }
                else
                {
                    myRow["SelectedRecords"] = "0";
                }
            }




            // Rebinding makes the row checkboxes on the current page show the new values.
            grdEmployeeDetails.DataSource = EmployeeDetails;
            grdEmployeeDetails.DataBind();


            Session["EmployeeDetails"] = EmployeeDetails;

            CheckBox CheckAll = new CheckBox();
            // The header row is rebuilt by DataBind, so its checkbox is set again to match the
            // sender.
            CheckAll = ((CheckBox)grdEmployeeDetails.HeaderRow.Cells[0].FindControl("checkall"));
            if (((CheckBox)sender).Checked)
            {
                CheckAll.Checked = true;
            }
            else
            {
                CheckAll.Checked = false;
            }
            Session["SelectAllStatus"] = CheckAll.Checked;
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }

    /// <summary>
    /// Fills the category and type dropdowns with an empty filter. A null result leaves that list
    /// unbound and without tooltips. The datasets are disposed after binding, since the list items
    /// already hold the text and values.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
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

            foreach (ListItem li in ddlEmpCatagory.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }

        DataSet Types = new DataSet();
        Types = objEmployee.SelectTypeDetailsEmployee("");

        if (Types != null)
        {
            if (Types.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = Types;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            Types.Dispose();

            foreach (ListItem li in ddlEmpType.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }
    }

    /// <summary>
    /// Server validator that rejects a From date later than today. The difference From minus today
    /// in whole days must be 0 or less. For example, tomorrow gives 1, which hides the grid and
    /// Save button, shows an alert and focuses the box.
    /// </summary>
    public void ValidateFromDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            string strfromdate = objCommon.DateConvertion(Session["MDateFormat"].ToString(), txtFromDate.Text);

            DateTime todate = System.Convert.ToDateTime(DateTime.Today.Date);
            DateTime fromdate = DateTime.Parse(strfromdate);
            TimeSpan t = fromdate.Subtract(todate);
            int days = t.Days;

            if (days <= 0)
            {
                e.IsValid = true;
                grdEmployeeDetails.Visible = true;
            }
            else
            {
                grdEmployeeDetails.Visible = false;
                btnSave.Visible = false;
                strAlert = string.Empty;
                strAlert = "alert('" + rm.GetString("Alert_SelectvalidFromDate", ci) + "')";
                // The script is registered with addScriptTags true because this alert string has
                // no script tags of its own, unlike the alerts that build them in.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", strAlert, true);
                txtFromDate.Focus();
                e.IsValid = false;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Same rule as ValidateFromDate, applied to the To date: a To date after today gives a
    /// positive day count, which fails validation and focuses the To box.
    /// </summary>
    public void ValidateToDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            string strtodate = objCommon.DateConvertion(Session["MDateFormat"].ToString(), txtToDate.Text);

            DateTime todate = System.Convert.ToDateTime(DateTime.Today.Date);
            DateTime fromdate = DateTime.Parse(strtodate);
            TimeSpan t = fromdate.Subtract(todate);
            int days = t.Days;

            if (days <= 0)
            {
                e.IsValid = true;
                grdEmployeeDetails.Visible = true;
            }
            else
            {
                grdEmployeeDetails.Visible = false;
                btnSave.Visible = false;
                strAlert = string.Empty;
                strAlert = "alert('" + rm.GetString("Alert_SelectvalidToDate", ci) + "')";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", strAlert, true);
                txtToDate.Focus();
                e.IsValid = false;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

}
