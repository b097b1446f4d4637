/*
 * Lists the employees that a month-closure payroll reprocess can cover, lets the user tick them
 * across grid pages, and hands the selection to the data layer. Page_Load reads the month-closure
 * ID, the date range and the level from the query string. On first load it binds the grid through
 * Select_EmployeeDetailsForMonthClosure in "BindGrid" mode and caches the result in
 * Session["dsEmployee"]. The grid renders only one page per request, so the checkbox handlers keep
 * the selection as a comma-separated list in Session["EmployeeIds"], alongside
 * Session["SelectAllStatus"] and Session["TotalEmployees"]. btn_Reprocess_Click turns that list
 * into a ReprocessEmployees XML table, asks ProcessDataCountEmployees for a blocking message, and
 * calls PayrollProcess in "Process" mode only when the answer is empty. ReProcess and its helpers
 * derive late, early, overtime and attendance values for each day from shift, clock, holiday,
 * permission and leave data.
 */
#region NameSpaces

using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ESS.Utilities;
using ESS.Data;
using ESS.Data.Module.Transaction;
using ESS.Data.Module;
using DalveLor.BusinessLogic;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.Reflection;

using System.IO;
#endregion

public partial class Transactions_PayrollReprocessPopup : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Data-access objects are field initialisers, so a new set is built with each page instance
    /// and therefore with each request. objMonthClosure serves the reprocess check, the clock,
    /// permission and leave lookups, and both update calls in ReProcess.
    /// </summary>
    MonthClosureEventData objMonthClosure = new MonthClosureEventData();
    EmployeeEventData objEmployeeEventData = new EmployeeEventData();
    ShiftAllocationEvendata objShiftAllocationEvendata = new ShiftAllocationEvendata();
    ShiftExchangeEventData objShiftExchangeEventData = new ShiftExchangeEventData();
    ShiftEvenData objShiftEvenData = new ShiftEvenData();
    HolidayEventData objHolidayEventData = new HolidayEventData();
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    LeaveEventData objLeaveEventData = new LeaveEventData();
    /// <summary>
    /// BindEmployeeGrid and btnSearch_Click both write the empty ReprocessEmployees table into this
    /// writer and pass its text on as the employee filter. Only one of them runs in a request,
    /// because Page_Load binds only on the first load. btn_Reprocess_Click declares its own local
    /// writer with the same name, which hides this field.
    /// </summary>
    StringWriter strWriteXML = new StringWriter();
    /// <summary>
    /// Holds the cached grid data that GetEmployeeIdsInOtherPagesOfGrid reads back from
    /// Session["dsEmployee"].
    /// </summary>
    DataSet dsEmployeeDetails = new DataSet();
    /// <summary>
    /// Receives the one-column ReprocessEmployees table that is serialised for the grid-binding
    /// calls.
    /// </summary>
    DataSet dsProcess = new DataSet();
    /// <summary>
    /// Level ID taken from the LevelId query value on every load. It is also run through
    /// Convert.ToInt16, so it must be numeric and fit in a short.
    /// </summary>
    string strLevels = string.Empty;
    DataSet dsEmployee = new DataSet();
    /// <summary>
    /// gstrEmployeeId and gstrDate are placed in the error alert that PayrollProcess shows when the
    /// process call throws.
    /// </summary>
    string gstrEmployeeId = string.Empty;
    string gstrDate = string.Empty;
    /// <summary>
    /// Accumulator that GetEmployeeIdsInOtherPagesOfGrid appends to. It starts empty because the
    /// page object is new for each request.
    /// </summary>
    string ChkBoxIDs = string.Empty;
    /// <summary>
    /// Set in loadcss and set again in Page_Load from the same session language name. Every
    /// localized text on the page is read through it.
    /// </summary>
    private ResourceManager rm;
    /// <summary>
    /// gdtmStartDate and gdtmEndDate are parsed from FromDate and ToDate on every load. The end
    /// date drives the grid queries, and both dates bound the rows that ReProcess selects.
    /// </summary>
    private DateTime gdtmStartDate;
    private DateTime gdtmEndDate;
    /// <summary>
    /// Numeric ID of the logged-in user taken from Session["EmpAutoID"]. It is passed to the grid
    /// and process queries.
    /// </summary>
    private int gintUserId;
    /// <summary>
    /// Month-closure ID from the query string, parsed as a short in Page_Load.
    /// </summary>
    private int gintMonthCloseID;
    /// <summary>
    /// Culture of the current thread, used to pick resource strings.
    /// </summary>
    private CultureInfo ci;
    #region "PageLoad"
    /// <summary>
    /// Runs on every request, including postbacks. It stops at the session check if the language is
    /// missing, and otherwise localizes the page and reloads the query-string state before any
    /// event handler runs.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Called before the session check; loadcss returns early when no language is set, so it is
        // safe in that case.
        loadcss();
        // Checking Session
        if(Session["Session_ActiveLanguage"] == null)
        {
            // Without a session language, the popup refocuses its opener, reloads the opener with
            // "?fl=1" appended to its URL, and closes itself. The return skips the query-string
            // parsing below.
            string strScript = "<script language=\"javascript\">";
            strScript = strScript + "opener.focus();";
            strScript = strScript + "opener.location.href = opener.location + '?fl=1';";
            strScript = strScript + "self.close();";
            strScript = strScript + "</script>";
            Response.Write(strScript);
            return;
        }
        else
        {
            // Create instance for ResourceManager to use Resource file resource_en.resx (global resource)
            String strCurrentCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
            // The session value is a resource base name, for example "Resources.Resource_EN" or
            // "Resources.Resource_AR", looked up in the App_GlobalResources assembly.
            rm = new ResourceManager(strCurrentCulture, Assembly.Load("App_GlobalResources"));
            //creating Instance for CultureInfo class
            ci = Thread.CurrentThread.CurrentCulture;
            //Calling LoadStrings metod to get text from resource file
            aspnetForm.Attributes.CssStyle.Add("Direction", rm.GetString("Direction", ci));
            // Must come after rm and ci are set, because LoadStrings reads both.
            LoadStrings(ci);
            string strDelRest = "";

            strDelRest += "<script language='javascript'>";
            // Passes seven localized alert texts, in a fixed order, to the client-side function
            // SetAlertMessages_DeleteRestore. The order must match that function's parameters.
            strDelRest += "SetAlertMessages_DeleteRestore('" + rm.GetString("Alert_ConfirmDelete") + "','" + rm.GetString("Alert_SelectItemsToDelete")
                + "','" + rm.GetString("Alert_ConfirmDeletePermanent") + "','"
                + rm.GetString("Alert_Areyousuretorestore") + "','" + rm.GetString("Alert_SelectItemsToRestore") + "','" + rm.GetString("Alert_SelectItemToForwarded") + "','" + rm.GetString("Alert_SelectItemToApproved") + "');";
            strDelRest += "</script>";
            // Registered under the key "SetAlertMessages", so a second registration with the same
            // key in the same request is ignored.
            Page.RegisterStartupScript("SetAlertMessages", strDelRest);
        }
        // Session["EmpAutoID"] must hold an integer; a missing value throws here.
        gintUserId = int.Parse(Session["EmpAutoID"].ToString());
        // MonthCloseID must be present and lie within the Int16 range (-32768 to 32767). Otherwise
        // short.Parse throws, and the value is then widened into an int field.
        gintMonthCloseID = short.Parse(Request.QueryString["MonthCloseID"]);
        // Both dates are parsed with the current thread culture, so the opener must send them in a
        // format that culture accepts.
        gdtmStartDate = DateTime.Parse(Request.QueryString["FromDate"]);
        gdtmEndDate = DateTime.Parse(Request.QueryString["ToDate"]);
        // The query string must carry LevelId; without it ToString throws.
        strLevels = Request.QueryString["LevelId"].ToString();
        if(!Page.IsPostBack)
        {
            // The selection state is reset only on the first load. On postbacks the selection must
            // survive in the session while the user pages, ticks and searches.
            Session["EmployeeIds"] = "";
            Session["SelectAllStatus"] = "False";
            BindEmployeeGrid();
        }
        // The client-side handler returns false, so the Back button closes the window without
        // posting back.
        btn_Back.Attributes.Add("onclick", "window.close();return false;");
        btn_Reprocess.Focus();
    }
    #endregion
    /// <summary>
    /// Loads the employees for the month closure in "BindGrid" mode, with no search filters. It
    /// caches the result, binds the grid, and sets every row checkbox to match the stored
    /// select-all state. With no rows it shows a message and hides the reprocess button.
    /// </summary>
    protected void BindEmployeeGrid()
    {
        // The table name and its single EmployeeId column match the shape that ToDataSet builds
        // for the process call. Here the table has no rows, so its XML carries no employee filter.
        DataTable dt = new DataTable("ReprocessEmployees");
        DataColumn myDataColumn = new DataColumn();
        myDataColumn.DataType = System.Type.GetType("System.String");
        myDataColumn.ColumnName = "EmployeeId";
        dt.Columns.Add(myDataColumn);
        dsProcess.Tables.Add(dt);
        dsProcess.Tables[0].WriteXml(strWriteXML);
        
        // Arguments in order: end date as a short date string, the level as text and again as
        // Int16 widened to Int32, the user group name, the month-closure ID, the user ID, the
        // constant 1, the mode "BindGrid", the employee XML, and empty ID and name filters.
        dsEmployee = objEmployeeEventData.Select_EmployeeDetailsForMonthClosure(gdtmEndDate.ToShortDateString(), strLevels, Convert.ToString(Session["UserGroupName"]), (Int32)(Convert.ToInt16(strLevels)), gintMonthCloseID, gintUserId, 1, "BindGrid", strWriteXML.ToString(), "", "");
        // Paging, sorting and the select-all handlers rebind from this cached copy instead of
        // querying again.
        Session["dsEmployee"] = dsEmployee;
        if(dsEmployee.Tables.Count > 0)
        {
            if(dsEmployee.Tables[0].Rows.Count > 0)
            {
                grv_Employee.DataSource = dsEmployee.Tables[0];
                grv_Employee.DataBind();
                grv_Employee.Visible = true;
                // Counts all rows in the result, not just the visible page.
                // grv_Check_CheckedChanged compares this count with the number of ticked rows on a
                // page.
                Session["TotalEmployees"] = dsEmployee.Tables[0].Rows.Count;
                CheckBox chk = new CheckBox();
                // The header checkbox "checkall" is restored from Session["SelectAllStatus"]. That
                // value may hold the string "False" or a bool, and ToString followed by
                // Convert.ToBoolean accepts both.
                chk = (CheckBox)grv_Employee.HeaderRow.Cells[0].FindControl("checkall");
                chk.Checked = Convert.ToBoolean(Session["SelectAllStatus"].ToString());
                // Every row on the bound page copies the header state, so select-all survives a
                // rebind.
                foreach(GridViewRow row in grv_Employee.Rows)
                {
                    CheckBox chkBx = new CheckBox();
                    chkBx = (CheckBox)row.Cells[0].FindControl("deletethis");
                    if(chk.Checked)
                    {
                        chkBx.Checked = true;
                    }
                    else
                    {
                        chkBx.Checked = false;
                    }
                }
            }
            else // No Records Available
            {
                // Empty result: a localized message replaces the grid and the reprocess button is
                // hidden. When the DataSet has no tables at all, neither branch runs.
                this.lblStatus.Text = rm.GetString("Alert_NoRecords", ci);
                btn_Reprocess.Visible = false;
                return;
            }
        }
    }

    /// <summary>
    /// Builds an XML table from the session ID list and asks the data layer whether the reprocess
    /// may run. It then either starts PayrollProcess or shows the blocking message. An empty
    /// selection only shows a prompt.
    /// </summary>
    protected void btn_Reprocess_Click(object sender, EventArgs e)
    {
        string strEmployees = string.Empty;
        string strMDateFormat = string.Empty;
        lblStatus.Text = "";
        string strApostVariable = string.Empty;
        // The in-progress status text is shown first; later branches overwrite it with an error or
        // prompt. After a successful PayrollProcess it stays as is.
        lblStatus.Text = rm.GetString("PayrollProcess_Status", ci);
        // Session["EmployeeIds"] is the comma list kept by the checkbox and paging handlers, and
        // it must not be null here. strApostVariable is filled with the same list.
        strEmployees = Session["EmployeeIds"].ToString();
        strApostVariable = Session["EmployeeIds"].ToString();
        string[] strArr;
        char[] splitchar = { ',' };
        // "E1,E2" splits into two entries; an empty list splits into one empty entry. That empty
        // entry gives a single blank row, but the check below stops before it is used.
        strArr = strEmployees.Split(splitchar);
        DataSet ds = new DataSet();
        ds = ToDataSet(strArr);
        StringWriter strWriteXML = new StringWriter();
        // The local StringWriter hides the field of the same name, so this XML holds only the
        // selected IDs.
        ds.Tables[0].WriteXml(strWriteXML); 
        if(strEmployees != string.Empty)
        { 
            strMDateFormat = Convert.ToString(Session["MDateFormat"]);
            cls_Common objCommon = new cls_Common();

            // FromDate, ToDate and LevelId are read again from the query string into locals. The
            // local strLevels hides the field with the same value.
            string strFromDate =Request.QueryString["FromDate"];            
            string strToDate = Request.QueryString["ToDate"];
            DateTime dtmStartDate = DateTime.Parse(strFromDate);
            DateTime dtmEndDate = DateTime.Parse(strToDate);
            string strLevels = Request.QueryString["LevelId"].ToString();
            string strResult=string.Empty;
            // English and Arabic sessions call separate check procedures with the same arguments.
            // Any other language value leaves strResult empty, and processing then goes ahead.
            if(Convert.ToString(Session["Session_ActiveLanguage"]) == "Resources.Resource_EN")
            {                
                strResult = objMonthClosure.ProcessDataCountEmployees(strLevels, dtmStartDate, dtmEndDate, strWriteXML.ToString(), Convert.ToString(Session["UserGroupName"]), (Int32)(Convert.ToInt16(strLevels)));
            }
            else if(Convert.ToString(Session["Session_ActiveLanguage"]) == "Resources.Resource_AR")
            {

                strResult = objMonthClosure.ProcessDataCountEmployees_Arabic(strLevels, dtmStartDate, dtmEndDate, strWriteXML.ToString(),Convert.ToString(Session["UserGroupName"]), (Int32)(Convert.ToInt16(strLevels)));
            }
            // An empty answer means nothing blocks the run, so the selected IDs go to
            // PayrollProcess as XML.
            if(strResult == string.Empty)
            { 
                    PayrollProcess(strWriteXML.ToString());
                
                    return;
            }
            else if(strResult == "Non Processed Manual Entry Data Exists")
            {
                this.lblStatus.Text = rm.GetString("PayRollNonProcess", ci);
                return;
            }
            else
            {
                this.lblStatus.Text = strResult;
                return;
            }              
        }
        else
        {
            // Reached when no employee is selected.
            this.lblStatus.Text = rm.GetString("ShiftAllocation_SelectedEmployees", ci);
        }        
    }    

    /// <summary>
    /// Returns the shift ID for an employee on one date. A temporary shift takes precedence over
    /// the permanent one, and 0 is returned when neither lookup yields a non-empty value. For
    /// example, temporary 5 and permanent 3 give 5, while a null temporary value and permanent 3
    /// give 3. ReProcess treats a result of -1 as a weekly off, so callers must allow that value.
    /// </summary>
    private int GetShiftId(string strEmployee, DateTime dtmDate)
    {
        int intShiftID = 0;
        DataTable dtTemp = new DataTable();
        // Both lookups take the date split into year, month and day strings, and both run even
        // when the temporary one already has a value.
        dtTemp = objShiftExchangeEventData.SelectTemporaryShiftId(strEmployee, dtmDate.Year.ToString(), dtmDate.Month.ToString(), dtmDate.Day.ToString());
        DataTable dtTempPermanent = new DataTable();
        dtTempPermanent = objShiftExchangeEventData.SelectPermanentShiftId(strEmployee, dtmDate.Year.ToString(), dtmDate.Month.ToString(), dtmDate.Day.ToString());
            if (dtTemp.Rows.Count > 0 && dtTemp.Rows[0][0] != DBNull.Value && dtTemp.Rows[0][0].ToString() != string.Empty)
            {
                intShiftID = int.Parse(dtTemp.Rows[0][0].ToString());
            }
            // The permanent shift is used only when the temporary lookup left the ID at 0.
            if (intShiftID == 0 && dtTempPermanent.Rows.Count > 0 && dtTempPermanent.Rows[0][0] != DBNull.Value && dtTempPermanent.Rows[0][0].ToString() != string.Empty)
            {
                intShiftID = int.Parse(dtTempPermanent.Rows[0][0].ToString());
            }
        return intShiftID;
    }

    #region "Load CSS"
    /// <summary>
    /// Sets the page direction and points each stylesheet link at its right-to-left or
    /// left-to-right file, based on the session language.
    /// </summary>
    private void loadcss()
    {
        string strCurrentCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        // loadcss runs before the session check, so it returns early with an empty language name.
        if(strCurrentCulture == string.Empty)
        {
            return;
        }
        // Builds the same resource manager as Page_Load so that the direction can be read before
        // Page_Load reaches its own setup.
        rm = new ResourceManager(strCurrentCulture, Assembly.Load("App_GlobalResources"));
           
        //creating Instance for CultureInfo class
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;
        // dir is set on the html element itself, and the form gets a matching CSS direction in
        // Page_Load.
        htmlprocessPop.Attributes.Add("dir", rm.GetString("Direction", ci));
        // Only the exact name "Resources.Resource_AR" selects the right-to-left files; every other
        // language gets the default set.
        if(strCurrentCulture == "Resources.Resource_AR")
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            stylefonts.Href = "../dist/css/fonts.css";
            styleselect2.Href = "../plugins/select2/select2.min-rtl.css";
            styleGrid.Href = "../bootstrap/css/GridView-rtl.css";
            styleAutocomp.Href = "../bootstrap/css/autoCompleteNew-rtl.css";
        }
        else
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            styleGrid.Href = "../bootstrap/css/GridView.css";
            stylefonts.Href = "../dist/css/fonts.css";
            styleselect2.Href = "../plugins/select2/select2.min-rtl.css";
            styleAutocomp.Href = "../bootstrap/css/autoCompleteNew.css";
        }
    }
    #endregion
    /// <summary>
    /// For each employee in a comma list, it loads the unprocessed records between gdtmStartDate
    /// and gdtmEndDate and rebuilds the attendance figures for each day. "Present" rows with two
    /// usable punches are saved through UpdateProcessedData. Other rows get an attendance label
    /// through UpdateAttendanceInProcessedData, in this order: holiday, weekly off, additional week
    /// off, leave type, absent. "Present" rows without both punches are not updated.
    /// </summary>
    private void ReProcess(string strEmployees)
    {
        int i = 0;
        string[] strArr;
        char[] splitchar = { ',' };
       
        strArr = strEmployees.Split(splitchar);
        int asize = strArr.Length;
        DataSet dsTemp = new DataSet();
        DataTable dtTemp = new DataTable();
        string strAttendance = string.Empty;
        // Receives the shift's total working hours as a time of day. Its time part is written with
        // every update.
        DateTime dtmDate = new DateTime();
        
        try
        {
            for(i = 0; i <= asize - 1; i++)
            {
                DataTable dt1 = new DataTable();
                // The "P" argument and the two short date strings select that employee's rows to
                // reprocess in the date range.
                dt1 = objMonthClosure.SelectUnProcessedData("P", strArr[i],
                     gdtmStartDate.ToShortDateString(), gdtmEndDate.ToShortDateString());
                foreach(DataRow dr1 in dt1.Rows)
                {                    
                    DateTime dtmDt = default(DateTime);
                    dtmDt = DateTime.Parse(dr1["Date"].ToString());
                    //processing for each dates                    
                    int intShiftId = 0;
                    // The shift is resolved per row from its employee code and date, so a
                    // temporary shift change on a single day is honoured.
                    intShiftId = GetShiftId(dr1["Employee_Code_Id"].ToString(), dtmDt);
                    // Tables[0] is read without a check, so SelectShiftById must always return at
                    // least one table, even when the table is empty.
                    dsTemp = objShiftEvenData.SelectShiftById(intShiftId);
                    dtTemp = dsTemp.Tables[0];
                    if(dtTemp.Rows.Count > 0 && dtTemp.Rows[0]["Shift_TotalWorkingHours"] != DBNull.Value && dtTemp.Rows[0]["Shift_TotalWorkingHours"].ToString() != string.Empty)
                    {
                        // Shift_TotalWorkingHours is stored as a time-like value; only its hour
                        // and minute are used later, and 08:30 gives a 510-minute shift.
                        dtmDate = Convert.ToDateTime(dtTemp.Rows[0]["Shift_TotalWorkingHours"]);
                    }
                    DataTable dtHoliday = new DataTable();
                    // Any returned row marks the date as a holiday for this employee, and that
                    // wins over every shift rule below.
                    dtHoliday = objHolidayEventData.CheckDateForHoliday(dtmDt.ToShortDateString(), dr1["Employee_Code_Id"].ToString());
                    if(dr1["Attendance"].ToString() == "Present")
                    {                        
                        string strStart = string.Empty;
                        string strEnd = string.Empty;
                        string strInTime = string.Empty;
                        // Late and early strings default to "00:00", so a punctual day is still
                        // saved with a value.
                        string strSTLate = "00:00";
                        string strStearly = "00:00";
                        double dSTLateMins = 0;
                        double dSTEarlyMins = 0;
                        double dOTMins = 0;
                        strInTime = dtmDt.ToShortDateString();
                        // Both punches must be present and must not be empty, "0" or "00:00";
                        // otherwise the row is left unchanged.
                        if(dr1["InTime"] != DBNull.Value && dr1["InTime"].ToString() != string.Empty && dr1["OutTime"] != DBNull.Value && dr1["OutTime"].ToString() != string.Empty
                            && dr1["InTime"].ToString() != "0" && dr1["OutTime"].ToString() != "0" && dr1["InTime"].ToString() != "00:00" && dr1["OutTime"].ToString() != "00:00")
                        {
                            //PUNCH INTIME
                            strStart = dr1["InTime"].ToString();
                            strEnd = dr1["OutTime"].ToString();
                            // Only the time of day of each punch is kept, so the dates of the
                            // punches are dropped.
                            TimeSpan INTIME = DateTime.Parse(strStart.ToString()).TimeOfDay;
                            TimeSpan OUTTIME = DateTime.Parse(strEnd.ToString()).TimeOfDay;
                            string strGraceOut = "00:00";
                            string strGraceIn = "00:00";
                            string strMinOT = "00:00";
                            string strMaxOT = "00:00";
                            string strMinShift = string.Empty;
                            string strMaxShift = string.Empty;
                            string strBreakin = "00:00";
                            string strBreakout = "00:00";
                            int intWkDay = 0;
                            int intWKEnd = 0;
                            int intHoliday = 0;
                            int intTotWrkHrsHH = 0;
                            int intTotWrkHrsMM = 0;
                            // Each shift setting keeps its default when its column is null or
                            // empty: "00:00" for times, 0 for multipliers, and empty strings for
                            // start and end.
                            if(dtTemp.Rows.Count > 0)
                            {
                                if(dtTemp.Rows[0]["Shift_TotalWorkingHours"] != DBNull.Value && dtTemp.Rows[0]["Shift_TotalWorkingHours"].ToString() != string.Empty)
                                {
                                    dtmDate = Convert.ToDateTime(dtTemp.Rows[0]["Shift_TotalWorkingHours"]);
                                    intTotWrkHrsHH = dtmDate.Hour;
                                    intTotWrkHrsMM = dtmDate.Minute;
                                }
                                if(dtTemp.Rows[0]["Shift_StartTime"] != DBNull.Value && dtTemp.Rows[0]["Shift_StartTime"].ToString() != string.Empty)
                                {
                                    strMinShift = dtTemp.Rows[0]["Shift_StartTime"].ToString();
                                }
                                if(dtTemp.Rows[0]["Shift_EndTime"] != DBNull.Value && dtTemp.Rows[0]["Shift_EndTime"].ToString() != string.Empty)
                                {
                                    strMaxShift = dtTemp.Rows[0]["Shift_EndTime"].ToString();
                                }
                                if(dtTemp.Rows[0]["Shift_BreakStartTime2"] != DBNull.Value && dtTemp.Rows[0]["Shift_BreakStartTime1"].ToString() != string.Empty)
                                {
                                    strBreakin = dtTemp.Rows[0]["Shift_BreakStartTime1"].ToString();
                                }
                                if(dtTemp.Rows[0]["Shift_BreakEndTime2"] != DBNull.Value && dtTemp.Rows[0]["Shift_BreakEndTime1"].ToString() != string.Empty)
                                {
                                    strBreakout = dtTemp.Rows[0]["Shift_BreakEndTime1"].ToString();
                                }
                                if(dtTemp.Rows[0]["Shift_GraceInTime"] != DBNull.Value && dtTemp.Rows[0]["Shift_GraceInTime"].ToString() != string.Empty)
                                {
                                    strGraceIn = dtTemp.Rows[0]["Shift_GraceInTime"].ToString();
                                }
                                if(dtTemp.Rows[0]["Shift_GraceOutTime"] != DBNull.Value && dtTemp.Rows[0]["Shift_GraceOutTime"].ToString() != string.Empty)
                                {
                                    strGraceOut = dtTemp.Rows[0]["Shift_GraceOutTime"].ToString();
                                }
                                // Overtime multipliers for a working day, a week off and a
                                // holiday, read as whole numbers.
                                if(dtTemp.Rows[0]["Shift_WorkingDay_OverTime"] != DBNull.Value && dtTemp.Rows[0]["Shift_WorkingDay_OverTime"].ToString() != string.Empty)
                                {
                                    intWkDay = Convert.ToInt32(dtTemp.Rows[0]["Shift_WorkingDay_OverTime"]);
                                }
                                if(dtTemp.Rows[0]["Shift_WeekOff_OverTime"] != DBNull.Value && dtTemp.Rows[0]["Shift_WeekOff_OverTime"].ToString() != string.Empty)
                                {
                                    intWKEnd = Convert.ToInt32(dtTemp.Rows[0]["Shift_WeekOff_OverTime"]);
                                }
                                if(dtTemp.Rows[0]["Shift_HoliDay_OverTime"] != DBNull.Value && dtTemp.Rows[0]["Shift_HoliDay_OverTime"].ToString() != string.Empty)
                                {
                                    intHoliday = Convert.ToInt32(dtTemp.Rows[0]["Shift_HoliDay_OverTime"]);
                                }
                                if(dtTemp.Rows[0]["Shift_MinTimeOT"] != DBNull.Value && dtTemp.Rows[0]["Shift_MinTimeOT"].ToString() != string.Empty)
                                {
                                    strMinOT = dtTemp.Rows[0]["Shift_MinTimeOT"].ToString();
                                }
                                if(dtTemp.Rows[0]["Shift_MaxTimeOT"] != DBNull.Value && dtTemp.Rows[0]["Shift_MaxTimeOT"].ToString() != string.Empty)
                                {
                                    strMaxOT = dtTemp.Rows[0]["Shift_MaxTimeOT"].ToString();
                                }
                            }
                            //TOTAL WORKING HOURS
                            string strTotWrkHrsInMins = string.Empty;
                            DataTable dtClk = new DataTable();
                            // Loads every clock pair for the swipe card on this date.
                            dtClk = objMonthClosure.GetClockDetails(dr1["SwipeCardNo"].ToString(), strInTime);
                            double dMinutes = 0;
                            if(dtClk.Rows.Count > 0)
                            {
                                for(int m = 0; m < dtClk.Rows.Count; m++)
                                {
                                    // A pair counts only when all four in and out fields are
                                    // present and non-empty; half-open pairs add nothing.
                                    if(dtClk.Rows[m]["Clk_InDate"] != DBNull.Value && dtClk.Rows[m]["Clk_InTime"] != DBNull.Value && dtClk.Rows[m]["Clk_OutDate"] != DBNull.Value && dtClk.Rows[m]["Clk_OutTime"] != DBNull.Value
                                    && dtClk.Rows[m]["Clk_InDate"].ToString() != string.Empty && dtClk.Rows[m]["Clk_InTime"].ToString() != string.Empty && dtClk.Rows[m]["Clk_OutDate"].ToString() != string.Empty && dtClk.Rows[m]["Clk_OutTime"].ToString() != string.Empty)
                                    {
                                        // In and out are rebuilt from the short date and the short
                                        // time, so seconds are dropped before subtracting. Pairs
                                        // 08:00–12:30 and 13:30–17:00 add 270 + 210 = 480 minutes.
                                        string strIn = DateTime.Parse(dtClk.Rows[m]["Clk_InDate"].ToString()).ToShortDateString() + " " + DateTime.Parse(dtClk.Rows[m]["Clk_InTime"].ToString()).ToShortTimeString();
                                        string strOut = DateTime.Parse(dtClk.Rows[m]["Clk_OutDate"].ToString()).ToShortDateString() + " " + DateTime.Parse(dtClk.Rows[m]["Clk_OutTime"].ToString()).ToShortTimeString();
                                        DateTime dtIn = DateTime.Parse(strIn);
                                        DateTime dtOut = DateTime.Parse(strOut);
                                        dMinutes += double.Parse(dtOut.Subtract(dtIn).TotalMinutes.ToString());
                                    }
                                }
                            }
                            // Worked minutes become HH:MM. Convert.ToInt32 rounds to the nearest
                            // value, so 479.6 minutes gives 7 and 59.6, which rounds to 60, and
                            // the check below folds that into 08:00.
                            double dHH = Math.Floor(dMinutes / 60);
                            double dMM = dMinutes % 60;
                            int intHH = Convert.ToInt32(dHH);
                            int intMM = Convert.ToInt32(dMM);
                            if(Convert.ToInt32(dMM) >= 60)
                            {
                                intMM = Convert.ToInt32(dMM) % 60;
                                intHH = intHH + (Convert.ToInt32(dMM) / 60);
                            }
                            // Total Working Hours in Text Format (HH:MM)
                            strTotWrkHrsInMins = intHH.ToString("00") + ":" + intMM.ToString("00");

                            // Overtime strings start at "0" rather than "00:00"; they keep that
                            // value when no rule fills them in.
                            string strInOTMins = "0";
                            string strWeekOTMins = "0";
                            string strHolidOTMins = "0";
                            string strWkMinOTMins = "0";
                            string strWkMaxOTMins = "0";
                            string strOutOTMins = "0";
                            double dOTWeekOffMins = 0;
                            double dOTHolidayMins = 0;
                            double dOTOutMins = 0;
                            // Holiday: the worked minutes are multiplied by the holiday
                            // multiplier, so 480 × 2 = 960 minutes gives "16:00". No late, early
                            // or shortfall figures are worked out on a holiday.
                            if(dtHoliday.Rows.Count > 0)
                            {
                                //HOLIDAY
                                if(intHoliday != 0)
                                {
                                    dOTHolidayMins = dMinutes * intHoliday;
                                    double dHH1 = Math.Floor(dOTHolidayMins / 60);
                                    double dMM1 = dOTHolidayMins % 60;
                                    int intHH1 = Convert.ToInt32(dHH1);
                                    int intMM1 = Convert.ToInt32(dMM1);
                                    if(Convert.ToInt32(dMM1) >= 60)
                                    {
                                        intMM1 = Convert.ToInt32(dMM1) % 60;
                                        intHH1 = intHH1 + (Convert.ToInt32(dMM1) / 60);
                                    }
                                    strHolidOTMins = intHH1.ToString("00") + ":" + intMM1.ToString("00");
                                }
                            }
                            else
                            {
                                int intStatus = 0;
                                // An additional week off is checked by swipe card number and date;
                                // 1 means this date is one.
                                intStatus = CheckAdditionalWeekOff(dtmDt, dr1["SwipeCardNo"].ToString());
                                // A -1 shift or an additional week off is treated as a weekly off.
                                // Weekend overtime is the worked minutes times the week-off
                                // multiplier, in the same way as for holidays.
                                if(intShiftId == -1 || intStatus == 1)
                                {
                                    if(intWKEnd != 0)
                                    {
                                        //WEEKEND
                                        dOTWeekOffMins = dMinutes * intWKEnd;
                                        double dHH1 = Math.Floor(dOTWeekOffMins / 60);
                                        double dMM1 = dOTWeekOffMins % 60;
                                        int intHH1 = Convert.ToInt32(dHH1);
                                        int intMM1 = Convert.ToInt32(dMM1);
                                        if(Convert.ToInt32(dMM1) >= 60)
                                        {
                                            intMM1 = Convert.ToInt32(dMM1) % 60;
                                            intHH1 = intHH1 + (Convert.ToInt32(dMM1) / 60);
                                        }
                                        strWeekOTMins = intHH1.ToString("00") + ":" + intMM1.ToString("00");
                                    }
                                    // The shift is forced to -1 so that the saved record marks the
                                    // day as a weekly off even when it came from the additional
                                    // week-off rule.
                                    intShiftId = -1;
                                }
                                else if(intShiftId > 0)
                                {
                                    DataTable dtPermission = new DataTable();
                                    dtPermission = objMonthClosure.CheckPermission(dr1["SwipeCardNo"].ToString(), dtmDt.ToShortDateString());
                                    // Both bounds stay at DateTime.MinValue when there is no
                                    // permission, so the window tests below cannot match.
                                    DateTime dtmFrom1 = default(DateTime), dtmTo1 = default(DateTime);
                                    if(dtPermission.Rows.Count > 0)
                                    {
                                        dtmFrom1 = DateTime.Parse(dtPermission.Rows[0]["Permission_FromTime"].ToString());
                                        dtmTo1 = DateTime.Parse(dtPermission.Rows[0]["Permission_ToTime"].ToString());
                                    }
                                    DataTable dtLeaveFirstHalf = new DataTable();
                                    // A half-day leave moves the expected start or end time. The
                                    // session text must be exactly "First half" or "Second half".
                                    dtLeaveFirstHalf = objMonthClosure.CheckLeave(dr1["SwipeCardNo"].ToString(), dtmDt.ToShortDateString());
                                    string strEarlyStart = string.Empty;
                                    

                                    // With the first half on leave, the expected start is the
                                    // start of the second half.
                                    if(dtLeaveFirstHalf.Rows.Count > 0 && dtLeaveFirstHalf.Rows[0]["Leave_SessionFrom"].ToString() == "First half")
                                    {
                                        strEarlyStart = dtTemp.Rows[0]["Shift_SecondHalf_StartTime"].ToString();                                            
                                    }
                                    if(strEarlyStart == string.Empty)
                                    {
                                        if(dtPermission.Rows.Count > 0)
                                        {
                                            DateTime dtmShiftStart = default(DateTime);
                                            // The shift start on this date is built from the row's
                                            // date and the shift start time so it can be tested
                                            // against the permission window.
                                            string strSt = dtmDt.ToShortDateString() + " " + strMinShift;
                                            dtmShiftStart = DateTime.Parse(strSt);
                                            //If Intime to Permission Out time matches First Half permission Out time                                                
                                            if (DateTime.Parse(dtPermission.Rows[0]["Permission_ToTime"].ToString()).ToShortTimeString() == DateTime.Parse(dtTemp.Rows[0]["Shift_FirstHalf_EndTime"].ToString()).ToShortTimeString())
                                            {
                                                strEarlyStart = dtTemp.Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                            }
                                            else if (DateTime.Parse(dtPermission.Rows[0]["Permission_ToTime"].ToString()).ToShortTimeString() == DateTime.Parse(strBreakin).ToShortTimeString())
                                            {
                                                strEarlyStart = strBreakout;
                                            }
                                            else if (dtmShiftStart >= dtmFrom1 && dtmShiftStart <= dtmTo1)
                                            {
                                                strEarlyStart = dtPermission.Rows[0]["Permission_ToTime"].ToString();
                                            }

                                        }
                                    }
                                    if(strEarlyStart == string.Empty)
                                    {
                                        // Without leave or permission, the shift start itself is
                                        // the expected start.
                                        strEarlyStart = strMinShift;
                                    }
                                    TimeSpan timeStartTime = DateTime.Parse(strEarlyStart).TimeOfDay;
                                    TimeSpan timeGraceIn = default(TimeSpan);
                                    TimeSpan ResultLateStart = default(TimeSpan);
                                    // Grace is added to the expected start, but lateness is
                                    // measured from the start. With a start of 08:00, grace of
                                    // 00:15 and an in punch at 08:20, the result is 20 late
                                    // minutes; an in punch at 08:15 gives none.
                                    timeGraceIn = timeStartTime.Add(DateTime.Parse(strGraceIn).TimeOfDay);
                                    // TimeSpan.ToString gives "hh:mm:ss", so the first five
                                    // characters cut the punch to whole minutes before comparing.
                                    INTIME = DateTime.Parse(INTIME.ToString().Substring(0, 5)).TimeOfDay;
                                    if(INTIME > timeGraceIn)
                                    {
                                        ResultLateStart = INTIME.Subtract(timeStartTime);
                                        // The late span is cut to HH:MM in the same way and turned
                                        // into minutes for the numeric late value.
                                        strSTLate = ResultLateStart.ToString().Substring(0, 5);
                                        ResultLateStart = DateTime.Parse(strSTLate).TimeOfDay;
                                        dSTLateMins = double.Parse(ResultLateStart.TotalMinutes.ToString());
                                    }

                                    //EARLY
                                    string strEarlyEnd = string.Empty;
                                    

                                    // With the second half on leave, the expected end is the end
                                    // of the first half.
                                    if (dtLeaveFirstHalf.Rows.Count > 0 && dtLeaveFirstHalf.Rows[0]["Leave_SessionFrom"].ToString() == "Second half")
                                    {
                                        strEarlyEnd = dtTemp.Rows[0]["Shift_FirstHalf_EndTime"].ToString();                                                
                                    }
                                    if(strEarlyEnd == string.Empty)
                                    {
                                        if (dtPermission.Rows.Count > 0)
                                        {
                                            DateTime dtmShiftEnd = default(DateTime);
                                            string strEn = dtmDt.ToShortDateString() + " " + strMaxShift;
                                            dtmShiftEnd = DateTime.Parse(strEn);
                                            // When the shift end falls inside the permission
                                            // window, the employee may leave at the permission
                                            // start. Otherwise the shift end stands.
                                            if (dtmShiftEnd >= dtmFrom1 && dtmShiftEnd <= dtmTo1)
                                            {
                                                strEarlyEnd = dtPermission.Rows[0]["Permission_FromTime"].ToString();
                                            }
                                            else
                                            {
                                                strEarlyEnd = strMaxShift;
                                            }
                                        }
                                        else
                                        {
                                            strEarlyEnd = strMaxShift;
                                        }
                                    }
                                    TimeSpan timeEndTime = DateTime.Parse(strEarlyEnd).TimeOfDay;
                                    TimeSpan timeGraceOut = default(TimeSpan);
                                    TimeSpan ResultEarlyEnd = default(TimeSpan);
                                    // Grace is subtracted from the expected end, and earliness is
                                    // measured from the end. With an end of 17:00, grace of 00:10
                                    // and an out punch at 16:40, the result is 20 early minutes.
                                    timeGraceOut = timeEndTime.Subtract(DateTime.Parse(strGraceOut).TimeOfDay);
                                    OUTTIME = DateTime.Parse(OUTTIME.ToString().Substring(0, 5)).TimeOfDay;
                                    if(OUTTIME < timeGraceOut)
                                    {
                                        ResultEarlyEnd = timeEndTime.Subtract(OUTTIME);
                                        strStearly = ResultEarlyEnd.ToString().Substring(0, 5);
                                        ResultEarlyEnd = DateTime.Parse(strStearly).TimeOfDay;
                                        dSTEarlyMins = double.Parse(ResultEarlyEnd.TotalMinutes.ToString());
                                    }
                                    double dTotalWrkHrs = 0;
                                    
                                    if(strTotWrkHrsInMins != ":")
                                    {
                                        // The HH:MM text is turned back into minutes only for 0 to
                                        // 24 hours, and 24 hours only when the minutes are 0.
                                        // Longer totals leave it at 0.
                                        if(dHH != 24 || intMM == 0)
                                        {
                                            if(dHH >= 0 && dHH <= 24)
                                            {
                                                TimeSpan dTime = DateTime.Parse(strTotWrkHrsInMins.ToString()).TimeOfDay;
                                                dTotalWrkHrs = double.Parse(dTime.TotalMinutes.ToString());
                                            }
                                        }
                                    }
                                    // Shift length in minutes. Any shortfall is saved as H:M
                                    // without zero padding, so a 510-minute shift with 480 worked
                                    // minutes gives "0:30".
                                    double Duration = intTotWrkHrsHH * 60 + intTotWrkHrsMM;
                                    if(dTotalWrkHrs < Duration)
                                    {
                                        double dEarly = Duration - dTotalWrkHrs;
                                        double dEarlyHH = Math.Floor(dEarly / 60);
                                        double dEarlyMM = dEarly % 60;
                                        int intEarlyHH = Convert.ToInt32(dEarlyHH);
                                        int intEarlyMM = Convert.ToInt32(dEarlyMM);
                                        strWkMinOTMins = intEarlyHH.ToString() + ":" + intEarlyMM.ToString();
                                    }

                                    //OVERTIME
                                    if(OUTTIME > timeEndTime)
                                    {
                                        TimeSpan dOTTime = default(TimeSpan);
                                        TimeSpan dTimeMaxOT = default(TimeSpan);
                                        TimeSpan dTimeMinOT = default(TimeSpan);
                                        dOTTime = OUTTIME.Subtract(timeEndTime);
                                        strWkMaxOTMins = dOTTime.ToString().Substring(0, 5);
                                        dOTTime = DateTime.Parse(strWkMaxOTMins).TimeOfDay;
                                        dOTMins = double.Parse(dOTTime.TotalMinutes.ToString());
                                        if(strMinOT != "00:00")
                                        {
                                            dTimeMinOT = DateTime.Parse(strMinOT).TimeOfDay;
                                        }
                                        // A limit of "00:00" leaves that limit at TimeSpan.Zero.
                                        // With no maximum, the capping branch records 0 overtime
                                        // minutes.
                                        if(strMaxOT != "00:00")
                                        {
                                            dTimeMaxOT = DateTime.Parse(strMaxOT).TimeOfDay;
                                        }
                                        string strOTCheck = "N";
                                        if(dTimeMinOT <= dOTTime && dOTTime <= dTimeMaxOT)
                                        {
                                            dOTMins = double.Parse(dOTTime.TotalMinutes.ToString());
                                            strOTCheck = "Y";
                                        }
                                        else if(dOTTime >= dTimeMaxOT)
                                        {
                                            dOTMins = double.Parse(dTimeMaxOT.TotalMinutes.ToString());
                                            strOTCheck = "Y";
                                        }
                                        if(strOTCheck == "Y")
                                        {
                                            strOutOTMins = ConvertMinutesToHoursMins(dOTMins);
                                            dOTOutMins += dOTMins;
                                        }
                                    }
                                }
                            }

                            double dOTValue = 0;
                            // The numeric total adds holiday, week-off and after-shift overtime;
                            // in a given row only one of the three can be non-zero.
                            dOTValue = dOTHolidayMins + dOTWeekOffMins + dOTOutMins;
                            // An OT_Eligible value of "0" clears every overtime string and the
                            // total. Working hours, late, early and shortfall are still saved.
                            if (dr1["OT_Eligible"] != DBNull.Value && dr1["OT_Eligible"].ToString() == "0")
                            {
                                strInOTMins = "0";
                                strWeekOTMins = "0";
                                strHolidOTMins = "0";
                                strOutOTMins = "0";
                                dOTValue = 0;

                            }
                            // Arguments in order: the punches, the shift ID, worked HH:MM, in,
                            // out, week-off and holiday overtime, the early and late strings, the
                            // shift's total hours, the shortfall and overtime strings, late and
                            // early minutes as floats, the total overtime, and the record ID.
                            objMonthClosure.UpdateProcessedData(strStart, strEnd, intShiftId, strTotWrkHrsInMins,
                            strInOTMins, strOutOTMins, strWeekOTMins,
                            strHolidOTMins, strStearly, strSTLate,
                            dtmDate.ToShortTimeString(), strWkMinOTMins, strWkMaxOTMins,
                             Convert.ToSingle(dSTLateMins.ToString()), Convert.ToSingle(dSTEarlyMins.ToString()),
                             dOTValue, long.Parse(dr1["Process_Rec_ID"].ToString()));
                        }

                    }
                    else 
                    {
                        //HOLIDAY . . . WEEKEND . . . LEAVE . . . ABSENT
                        
                        if (dtHoliday.Rows.Count > 0)
                        {
                            // A holiday is checked first, and it wins over a weekly off and over
                            // leave.
                            strAttendance = "Holiday";                            
                        }
                        else if (intShiftId == -1)
                        {
                            strAttendance = "Weekly Off";                            
                        }
                        else
                        {
                            int intStatus = 0;
                            // The additional week off is checked only when the shift is not
                            // already -1; a match saves the day with shift -1.
                            intStatus = CheckAdditionalWeekOff(dtmDt, dr1["SwipeCardNo"].ToString());
                            if (intStatus == 1)
                            {
                                strAttendance = "Weekly Off";
                                intShiftId = -1;
                            }
                            else
                            {                                
                                DataTable dtLeave = new DataTable();
                                // Leave for this swipe card and date decides the label; the Type
                                // text must match one of the exact values below.
                                dtLeave = objLeaveApplicationEventData.CheckLeaveForDate(dr1["SwipeCardNo"].ToString(), dtmDt);
                                if (dtLeave.Rows.Count > 0)
                                {
                                    if (dtLeave.Rows[0]["Type"] != DBNull.Value)
                                    {
                                        if (dtLeave.Rows[0]["Type"].ToString() == "Leave")
                                        {
                                            // A regular leave is labelled with its leave type
                                            // name, which is loaded by LeaveType_id; IDs of 0 or
                                            // less are not looked up.
                                            if (dtLeave.Rows[0]["LeaveType_id"] != DBNull.Value && int.Parse(dtLeave.Rows[0]["LeaveType_id"].ToString()) > 0)
                                            {
                                                DataSet dsLeave = new DataSet();
                                                DataTable dtLeave1 = new DataTable();
                                                dsLeave = objLeaveEventData.SelectLeaveTypeDetailsById(int.Parse(dtLeave.Rows[0]["LeaveType_id"].ToString()), string.Empty);
                                                dtLeave1 = dsLeave.Tables[0];
                                                if (dtLeave1.Rows.Count > 0 && dtLeave1.Rows[0]["LeaveType"] != DBNull.Value)
                                                {
                                                    strAttendance = dtLeave1.Rows[0]["LeaveType"].ToString();
                                                }
                                            }
                                        }
                                        else if (dtLeave.Rows[0]["Type"].ToString() == "Restricted Holiday")
                                        {
                                            strAttendance = "RH";
                                        }
                                        else if (dtLeave.Rows[0]["Type"].ToString() == "Comp Off")
                                        {
                                            strAttendance = "Comp Off";
                                            // Comp off saves the day with shift 0.
                                            intShiftId = 0;
                                        }
                                        else if (dtLeave.Rows[0]["Type"].ToString() == "ESI")
                                        {
                                            strAttendance = "ESI";
                                        }
                                        else if (dtLeave.Rows[0]["Type"].ToString() == "LOP")
                                        {
                                            strAttendance = "LOP";

                                        }

                                    }

                                }
                                else
                                {
                                    // No holiday, week off or leave on a day without a "Present"
                                    // status marks the employee absent.
                                    strAttendance = "Absent";
                                }
                            }
                        }
                        // The "hh" specifier is the 12-hour hour, so the shift hours are written
                        // in 12-hour form here.
                        objMonthClosure.UpdateAttendanceInProcessedData(intShiftId, dtmDate.ToString("hh:mm"), strAttendance, long.Parse(dr1["Process_Rec_ID"].ToString()));
                    }
                }

            }
             

        }
        catch(Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Convert total minutes to HH:MM as string
    /// </summary>
    /// <param name="inTotalMinutes"></param>
    /// <returns></returns>
    public string ConvertMinutesToHoursMins(double inTotalMinutes)
    {
        // Splits minutes into HH:MM with two-digit padding, so 105 gives "01:45". Rounding the
        // minutes can reach 60, and the check below carries that into the hour, so 119.6 gives
        // "02:00". Totals of 100 hours or more print three or more hour digits.
        string functionReturnValue = "00:00";
        double dHH = Math.Floor(inTotalMinutes / 60);
        double dMM = inTotalMinutes % 60;

        int intHH = Convert.ToInt32(dHH);
        int intMM = Convert.ToInt32(dMM);

        if(Convert.ToInt32(dMM) >= 60)        
        {
            intMM = Convert.ToInt32(dMM) % 60;
            intHH = intHH + (Convert.ToInt32(dMM) / 60);
        }
        functionReturnValue = intHH.ToString("00") + ":" + intMM.ToString("00");

        return functionReturnValue;
    }
    /// <summary>
    /// Returns 1 when the date is the configured occurrence of the configured weekday in its month,
    /// for example the second Friday; otherwise it returns 0. Any matching row in the additional
    /// week-off data is enough.
    /// </summary>
    public int CheckAdditionalWeekOff(DateTime dtmDate, string EmployeeId)
    {
        DateTime dtmFirstDate, dtmNewDay;
        int intDays;
        int intWeek = 0, intProvidedWeekOffIndex = 0, intProvidedWeekOffIndexModified = 0;
        string strStatus = "NE";
        try
        {
            DataTable dtaddl = new DataTable();
            // The rows are looked up by swipe card number, which ReProcess passes as EmployeeId,
            // and by the date.
            dtaddl = objMonthClosure.GetAdditionalWeekOff(EmployeeId, dtmDate.ToShortDateString());
            if (dtaddl.Rows.Count > 0)
            {
                foreach(DataRow dr in dtaddl.Rows)
                {
                    if(dr["Addl_WeekOff_Day"] != DBNull.Value && dr["Addl_WeekOff_Day"].ToString() != string.Empty)
                    {
                        // The day name must be an exact English weekday name. Anything else yields
                        // 0, and then the row is skipped.
                        intProvidedWeekOffIndexModified = GetWeekDay(dr["Addl_WeekOff_Day"].ToString());                        
                    }
                    if(dr["Addl_WeekOff_Week"] != DBNull.Value && dr["Addl_WeekOff_Week"].ToString() != string.Empty)
                    {
                        string weekname = dr["Addl_WeekOff_Week"].ToString();
                        // Only "First Week" to "Fifth Week" are recognised; other text leaves the
                        // week at 0.
                        if (weekname == "First Week")
                        {
                            intWeek = 1;

                        }
                        else if (weekname == "Second Week")
                        {
                            intWeek = 2;

                        }
                        else if (weekname == "Third Week")
                        {
                            intWeek = 3;

                        }
                        else if (weekname == "Fourth Week")
                        {
                            intWeek = 4;

                        }
                        else if (weekname == "Fifth Week")
                        {
                            intWeek = 5;

                        }
                    }
                    if(intWeek != 0 && intProvidedWeekOffIndexModified != 0)
                    {
                        // The first of the month is built from its parts, so it does not depend
                        // on the thread culture.
                        dtmFirstDate = new DateTime(dtmDate.Year, dtmDate.Month, 1);
                        // DayOfWeek.ToString returns the enum name, such as "Wednesday", in any
                        // culture, so GetWeekDay can map it.
                        string strFirstDate1 = dtmFirstDate.DayOfWeek.ToString();
                        int intFirstDateIndex = GetWeekDay(strFirstDate1);

                        // Counts the days from the first of the month to the first wanted weekday,
                        // with days numbered 1 = Sunday to 7 = Saturday. If the month starts on a
                        // Wednesday (4) and the wanted day is Friday (6): (7 − (4 + 1) % 7) % 7 =
                        // 2, so the first Friday is the 3rd. If the wanted day is Wednesday, the
                        // result is 0, which is the 1st.
                        intDays = (7 - (intFirstDateIndex + (7 - intProvidedWeekOffIndexModified)) % 7) % 7;

                        // Adds whole weeks for the occurrence, so the second Friday in that month
                        // is the 3rd plus 7, the 10th. A fifth occurrence can fall in the next
                        // month and then never matches.
                        dtmNewDay = dtmFirstDate.AddDays(intDays + ((intWeek - 1) * 7));
                        // The test is exact DateTime equality, so dtmDate must carry no time part
                        // for a match.
                        if(dtmNewDay == dtmDate)
                        {
                            strStatus = "E";
                        }
                    }
                }
            }
            if(strStatus == "E")
                return 1;
            else
            return 0;
        }
        catch(Exception e)
        {
            throw e;
        }
    }

    /// <summary>
    /// Function to Get the Integer value of day name
    /// </summary>
    /// <param name="WeekDayName"></param>
    /// <returns></returns>
    public int GetWeekDay(string WeekDayName)
    {
        // Maps an English day name to 1 for Sunday up to 7 for Saturday. Any other text, including
        // a different case, gives 0, which callers read as no day set.
        int intValue = 0;
        switch(WeekDayName)
        {
            case "Sunday":
                intValue = 1;
                break;
            case "Monday":
                intValue = 2;
                break;
            case "Tuesday":
                intValue = 3;
                break;
            case "Wednesday":
                intValue = 4;
                break;
            case "Thursday":
                intValue = 5;
                break;
            case "Friday":
                intValue = 6;
                break;
            case "Saturday":
                intValue = 7;
                break;
            default:
                break;
        }
        
        return intValue;
    }    
    /// <summary>
    /// Builds a ReprocessEmployees table with one EmployeeId row per input entry, in input order.
    /// Duplicates and empty entries are kept as they are.
    /// </summary>
    private static System.Data.DataSet ToDataSet(string[] input)
    {
        DataSet objDataSet = new DataSet();
        DataTable dt = new DataTable("ReprocessEmployees");
        DataColumn myDataColumn = new DataColumn();
        myDataColumn.DataType = System.Type.GetType("System.String");
        myDataColumn.ColumnName = "EmployeeId";
        dt.Columns.Add(myDataColumn);
        for (int i = 0; i < input.Length; i++)
        {
            DataRow dr = dt.NewRow();
            dr["EmployeeId"] = input[i].ToString();
            dt.Rows.Add(dr);
        }
        objDataSet.Tables.Add(dt);
        return objDataSet;
    }
    /// <summary>
    /// Runs the month-closure query in "Process" mode for the employee XML. Here the level text is
    /// empty and LevelId is parsed as an Int32. If the call throws, the status text is cleared and
    /// the error is shown in a browser alert.
    /// </summary>
    private void PayrollProcess(string strEmployees)
    {
        try
        {
            DataSet dsEmployee = new DataSet();
            dsEmployee = objEmployeeEventData.Select_EmployeeDetailsForMonthClosure(gdtmEndDate.ToShortDateString(), "", Convert.ToString(Session["UserGroupName"]), Convert.ToInt32(Request.QueryString["LevelId"].ToString()), gintMonthCloseID, gintUserId, 1, "Process", strEmployees, "","");
        }
        catch (Exception ex)
        {
            lblStatus.Text = string.Empty;
            string strScript = "<script language='javascript' type='text/javascript'>";
            // JavaScriptStringEncode escapes quotes and control characters, so the exception
            // message stays inside the single-quoted alert string.
            strScript += "alert('Error : " + HttpUtility.JavaScriptStringEncode(ex.Message) + " has occured for Employee " + gstrEmployeeId + " and Date " + gstrDate + "');";
            strScript += "</script>";
            // Registered under "setScript", so the alert runs once when the response loads.
            RegisterStartupScript("setScript", strScript);
        }
    }
    /// <summary>
    /// Convert Total Minutes in format HH:MM to total Minutes in String
    /// </summary>
    /// <param name="inHoursMins"></param>
    /// <returns></returns>
    public double ConvertHoursMinsToMinutes(string inHoursMins)
    {
        // Turns "HH:MM" into minutes, so "01:45" gives 105. The text must contain a colon and two
        // parts that each parse as a short; otherwise it throws.
        int functionReturnValue = 0;
        int varHH = 0;
        int varMM = 0;
        string[] arrTime;
        char[] Delimiter = { ':' };
        arrTime = inHoursMins.Split(Delimiter);
        varHH = short.Parse(arrTime[0]);
        varMM = short.Parse(arrTime[1]);
        functionReturnValue = varHH * 60 + varMM;
        return double.Parse(functionReturnValue.ToString());        
    }


    /// <summary>
    /// Uses the same steps as ConvertMinutesToHoursMins: minutes become zero-padded HH:MM, and
    /// rounded minutes of 60 carry into the hour.
    /// </summary>
    public string TimeFormat(double TotMins)
    {
        string strWorkingHours = string.Empty;
        double dHH = Math.Floor(TotMins / 60);
        double dMM = TotMins % 60;

        int intHH = Convert.ToInt32(dHH);
        int intMM = Convert.ToInt32(dMM);
        if(Convert.ToInt32(dMM) >= 60)
        {
            intMM = Convert.ToInt32(dMM) % 60;
            intHH = intHH + (Convert.ToInt32(dMM) / 60);
        }

        strWorkingHours = intHH.ToString("00") + ":" + intMM.ToString("00");
        return strWorkingHours;
    }
    #region "LoadStrings"
    /// <summary>
    /// Fills control texts from the resources. The "&amp;nbsp&amp;nbsp" prefix puts space before
    /// the button and label text. Grid column 1 holds the ID and column 2 the name.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
            btn_Reprocess.Text = "&nbsp&nbsp" + rm.GetString("btn_Reprocess", ci);
            btn_Back.Text = "&nbsp&nbsp" + rm.GetString("btn_Back", ci);
            grv_Employee.Columns[1].HeaderText = rm.GetString("email_EmployeeId", ci);
            grv_Employee.Columns[2].HeaderText = rm.GetString("email_EmployeeName", ci);
            lblId.Text = rm.GetString("email_EmployeeId", ci);
            lblName.Text = "&nbsp&nbsp" + rm.GetString("email_EmployeeName", ci);
            btnSearch.Text = "&nbsp&nbsp" + rm.GetString("btn_Search", ci);
            btnClear.Text = "&nbsp&nbsp" + rm.GetString("btn_Clear", ci);

    }
    #endregion

    #region GridEvents

    /// <summary>
    /// This function will be called when the page Index gets changed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void grv_Employee_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        grv_Employee.EnableViewState = true;
        string strEmpId = string.Empty; ;
        CheckBox myCheckBox = new CheckBox();
        string strAllListIds = string.Empty;
        // Ticks exist only on the rows of the page being left, so they must be collected before
        // DataBind replaces those rows.
        foreach(GridViewRow gvr in grv_Employee.Rows)
        {
            myCheckBox = (CheckBox)gvr.Cells[0].FindControl("deletethis");
            if(myCheckBox.Checked)
            {
                if(strAllListIds == string.Empty)
                {
                    strAllListIds = ((Label)gvr.FindControl("lbl_EmpId")).Text.ToString();
                }
                else
                {
                    // The IDs are built as a comma list, for example "E1,E2", without a trailing
                    // comma.
                    strAllListIds = strAllListIds + ',' + ((Label)gvr.FindControl("lbl_EmpId")).Text.ToString();
                }
            }
        }
        // A null or empty session list takes the page's IDs as they are; otherwise they are
        // appended, with a comma, only when some rows were ticked.
        if(Session["EmployeeIds"] == null || Session["EmployeeIds"].ToString() == string.Empty)
        {
            Session["EmployeeIds"] = strAllListIds;
        }
        else
        {
            if(strAllListIds != string.Empty)
            {
                Session["EmployeeIds"] = Session["EmployeeIds"] + "," + strAllListIds;
            }
        }
        grv_Employee.PageIndex = e.NewPageIndex;
        grv_Employee.DataSource = ((DataSet)Session["dsEmployee"]).Tables[0];
        grv_Employee.DataBind();
        grv_Employee.Visible = true;
        Session["TotalEmployees"] = ((DataSet)Session["dsEmployee"]).Tables[0].Rows.Count;
        // Must run after DataBind, because it reads the new page's rows. It ticks matching rows
        // and takes their IDs out of the session list.
        CheckEmployeeId_CheckBox();
        CheckBox chk = new CheckBox();
        chk = (CheckBox)grv_Employee.HeaderRow.Cells[0].FindControl("checkall");
        chk.Checked = Convert.ToBoolean(Session["SelectAllStatus"].ToString());
    }
    /// <summary>
    /// Check the Checkbox.
    /// </summary>
    public void CheckEmployeeId_CheckBox()
    {
        // For each row on the current page whose ID is in the session list, it ticks the row and
        // removes that ID from the list. Those IDs then live in the row checkboxes until the page
        // is left again. The session list must not be null here.
        string strIds = string.Empty;
        strIds = (string)Session["EmployeeIds"];
        int val = strIds.Length;
        char[] splitchar = { ',' };
        //get all selected caheckbox values
        string[] strIds_Arr;
        strIds_Arr = strIds.Split(splitchar);
        CheckBox chk = new CheckBox();
        string strId;
        foreach(GridViewRow gvr in grv_Employee.Rows)
        {
            strId = ((Label)gvr.FindControl("lbl_EmpId")).Text.ToString();
            foreach(string myStr in strIds_Arr)
            {
                if(myStr == strId)
                {
                    chk = (CheckBox)gvr.Cells[0].FindControl("deletethis");
                    chk.Checked = true;
                    int intId = strId.Length;
                    //REMOVING THE EMPLOYEE IDS OF THIS PAGE FROM SESSION TO AVOID REDUNDANCY.//
                    if(val > intId)
                    {
                        // The ID is removed whether it sits in the middle, at the start or at the
                        // end of the list. "E1,E2,E3" without E2 becomes "E1,E3"; without E1 it
                        // becomes "E2,E3"; without E3 it becomes "E1,E2".
                        int RemovePosition = strIds.IndexOf("," + myStr + ",");
                        if(RemovePosition != -1)
                        {
                            strIds = strIds.Remove(RemovePosition, intId + 1);
                        }
                        else if(strIds.IndexOf(myStr + ",") != -1 && strIds.IndexOf(myStr + ",") == 0)
                        {
                            strIds = strIds.Remove(0, intId + 1);
                        }
                        else if(strIds.IndexOf("," + myStr) != -1 && strIds.IndexOf("," + myStr) + intId + 1 == val)
                        {
                            strIds = strIds.Substring(0, val - (intId + 1));
                        }
                    }
                    else
                    {
                        //AFTER NAVIGATING OTHER PAGES, IF EMP ENDS HE MAY HAVE SOME VALUES IN SESSION.                                
                        strIds = strIds.Replace(strId, "");
                    }
                    // The length is refreshed after each removal, because the end-of-list test
                    // compares positions with it.
                    val = strIds.Length;
                    Session["EmployeeIds"] = strIds;
                    // Only the first match in the list is handled for each row.
                    break;
                }
            }
        }
    }

    protected void btn_Back_Click(object sender, EventArgs e)
    {

    }

    protected void grv_CheckAll_CheckedChanged(object sender, EventArgs e)
    {
        // Ticking the header puts every employee ID into the session list: first the IDs on other
        // pages, then this page's IDs. Unticking empties the list. Every row on the current page
        // then takes the header state.
        CheckBox myCheckbox = new CheckBox();
        myCheckbox = (CheckBox)grv_Employee.HeaderRow.Cells[0].FindControl("checkall");
        string str = string.Empty;
        if(myCheckbox.Checked == true)
        {
            // The other-page IDs are stored first, and the loop then adds this page's IDs.
            str = GetEmployeeIdsInOtherPagesOfGrid();           
            Session["EmployeeIds"] = str;
            foreach (GridViewRow g in grv_Employee.Rows)
            {              
                str = ((Label)g.FindControl("lbl_EmpId")).Text.ToString();
                if (Session["EmployeeIds"].ToString() == "")
                {
                    Session["EmployeeIds"] = str;
                }
                else
                {
                    if(str != "")
                    {
                        Session["EmployeeIds"] = Session["EmployeeIds"] + "," + str;
                    }
                }
            }
        }
        else
        {
            Session["EmployeeIds"] = string.Empty;
        }
        foreach(GridViewRow gvr in grv_Employee.Rows)
        {
            myCheckbox = (CheckBox)gvr.Cells[0].FindControl("deletethis");
            myCheckbox.Checked = ((CheckBox)sender).Checked;            
        }
        // Stored as a bool; the readers call ToString and then Convert.ToBoolean, so this and the
        // string "False" both work.
        Session["SelectAllStatus"] = ((CheckBox)sender).Checked;
    }

    protected void grv_Check_CheckedChanged(object sender, EventArgs e)
    {
        // Keeps the header checkbox and the session list in line with a single row tick. Unticking
        // removes that row's ID. A tick counts the ticked rows on the page, then decides whether
        // the whole list is now selected, or rebuilds this page's share of the list.
        string str = string.Empty;
        Boolean flag = false;
        CheckBox chkbx_Check = new CheckBox();
        CheckBox chkbx_CheckAll = new CheckBox();        
        chkbx_CheckAll = (CheckBox)grv_Employee.HeaderRow.Cells[0].FindControl("checkall");        
        // Unchecking any row clears the header box and removes that row's ID from the session list.
        if(((CheckBox)sender).Checked == false)
        {
            chkbx_CheckAll.Checked = false;
            GridViewRow gvrUnchecked = (GridViewRow)((CheckBox)sender).NamingContainer;
            Session["EmployeeIds"] = RemoveIdFromList(Session["EmployeeIds"].ToString(), ((Label)gvrUnchecked.FindControl("lbl_EmpId")).Text);
            return;
        }
        int intCount = 0;
        // Only the rows of the visible page can be counted, so intCount is at most the page size.
        foreach(GridViewRow gvr in grv_Employee.Rows)
        {
            chkbx_Check = (CheckBox)gvr.Cells[0].FindControl("deletethis");
            if(chkbx_Check.Checked)
            {
                intCount++;
            }
        }
        // The count equals the total only when every employee fits on this page and all are
        // ticked. In that case the header is ticked and this page's IDs are appended to the
        // session list.
        if(Convert.ToInt32(Session["TotalEmployees"].ToString()) == intCount)
        {
            chkbx_CheckAll.Checked = true;
            DataSet ds1 = new DataSet();
            ds1 = (DataSet)Session["dsEmployee"];
            foreach(GridViewRow g in grv_Employee.Rows)
            {
                    str = ((Label)g.FindControl("lbl_EmpId")).Text.ToString();
                    if (Session["EmployeeIds"].ToString() == "")
                    {
                        Session["EmployeeIds"] = str;
                    }
                    else
                    {
                        if(str != "")
                        {
                            Session["EmployeeIds"] = Session["EmployeeIds"] + "," + str;
                        }
                    }  

            }
        }
        else
        {
            if(intCount > 0 && Convert.ToInt32(Session["TotalEmployees"].ToString()) > intCount)
            {
                int pageSize = grv_Employee.PageSize;
                int pageCount = grv_Employee.PageCount;
                // With several pages, a fully ticked page turns the header on only if the session
                // list, once sorted, is exactly the set of IDs on the other pages.
                if(Convert.ToInt32(Session["TotalEmployees"].ToString()) > pageSize)
                {
                    if(intCount == pageSize)
                    {
                        if(Session["EmployeeIds"] != null || Session["EmployeeIds"].ToString() != string.Empty)
                        {
                            str = GetEmployeeIdsInOtherPagesOfGrid();
                            char[] CharArr = { ',' };
                            string[] StrArray1 = Session["EmployeeIds"].ToString().Split(CharArr);
                            string[] StrArray2 = str.Split(CharArr);
                            // Both arrays are sorted, so the comparison ignores the order in which
                            // IDs were added.
                            Array.Sort(StrArray1);
                            Array.Sort(StrArray2);

                            if (StrArray1.Length == StrArray2.Length)
                            {
                                flag = true;
                                for (int i = 0; i < StrArray2.Length; i++)
                                {
                                    if (StrArray1[i] != StrArray2[i])
                                    {
                                        flag = false;
                                        break;

                                    }
                                }
                            }
                            if (flag == true)
                            {
                                chkbx_CheckAll.Checked = true;
                                return;
                            }
                        }
                    }
                    else if(grv_Employee.PageIndex == pageCount - 1)
                    {
                        int lastRecordsCount = Convert.ToInt32(Session["TotalEmployees"].ToString()) - (pageSize * (pageCount - 1));
                        if(intCount == lastRecordsCount && (Session["EmployeeIds"] != null || Session["EmployeeIds"].ToString() != string.Empty))
                        {
                            str = GetEmployeeIdsInOtherPagesOfGrid();
                            char[] CharArr = { ',' };
                            string[] StrArray1 = Session["EmployeeIds"].ToString().Split(CharArr);
                            string[] StrArray2 = str.Split(CharArr);
                            Array.Sort(StrArray1);
                            Array.Sort(StrArray2);
                            if (StrArray1.Length == StrArray2.Length)
                            {
                                flag = true;
                                for (int i = 0; i < StrArray2.Length; i++)
                                {
                                    if (StrArray1[i] != StrArray2[i])
                                    {
                                        flag = false;
                                        break;

                                    }
                                }
                            }
                            if (flag == true)
                            {
                                chkbx_CheckAll.Checked = true;
                                return;
                            }
                        }
                    }
                    else
                    {
                        // On a middle page that is only partly checked, this page's IDs in the
                        // session list are replaced by this page's checked IDs.
                        str = string.Empty;
                        string tempId = string.Empty;
                        string strOtherIds = Session["EmployeeIds"].ToString();
                        CheckBox myCheckBox = new CheckBox();
                        foreach(GridViewRow gvr in grv_Employee.Rows)
                        {
                            myCheckBox = (CheckBox)gvr.Cells[0].FindControl("deletethis");
                            tempId = ((Label)gvr.FindControl("lbl_EmpId")).Text.ToString();
                            // Each row's ID is removed whether ticked or not, so an ID that was
                            // unticked here does not stay in the list.
                            strOtherIds = RemoveIdFromList(strOtherIds, tempId);
                            if(myCheckBox.Checked)
                            {
                                if(str == "")
                                {
                                    str = tempId;
                                }
                                else
                                {
                                    str = str + "," + tempId;
                                }
                            }
                        }
                        // With no IDs from other pages, the list is only this page's ticked IDs;
                        // otherwise those IDs are appended to the rest.
                        Session["EmployeeIds"] = strOtherIds == string.Empty ? str : strOtherIds + "," + str;
                    }
                }
                else
                {
                    string strId = string.Empty;
                    string TempId = string.Empty;
                    CheckBox myCheckBox = new CheckBox();
                    foreach(GridViewRow gvr in grv_Employee.Rows)
                    {
                        myCheckBox = (CheckBox)gvr.Cells[0].FindControl("deletethis");
                        if(myCheckBox.Checked)
                        {
                            TempId = ((Label)gvr.FindControl("lbl_EmpId")).Text.ToString();
                            if(str == "")
                            {
                                str = TempId;
                            }
                            else
                            {
                                str = str + "," + TempId;
                            }
                            if(Session["EmployeeIds"].ToString() == "")
                            {
                                Session["EmployeeIds"] = str;
                            }
                            else
                            {
                                // str holds every checked ID so far on this single page, so it
                                // replaces the list.
                                if(str != "")
                                {
                                    Session["EmployeeIds"] = str;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    protected string GetEmployeeIdsInOtherPagesOfGrid()
    {
        // Reads the cached result, so rows filtered out by a search or beyond the current page
        // come from the same data that fed the grid.
        dsEmployeeDetails = (DataSet)Session["dsEmployee"];        
        string str = string.Empty;
        foreach (DataRow dr in dsEmployeeDetails.Tables[0].Rows)
        {
            bool blnOnCurrentPage = false;
            // A cached row is skipped when its Employee_Code_Id equals any lbl_EmpId label on the
            // current page.
            foreach(GridViewRow gvr in grv_Employee.Rows)
            {
                str = ((Label)gvr.FindControl("lbl_EmpId")).Text.ToString();
                if(str == dr["Employee_Code_Id"].ToString())
                {
                    blnOnCurrentPage = true;
                    break;
                }
            }
            if(blnOnCurrentPage)
            {
                continue;
            }
            if(ChkBoxIDs == "")
            {
                ChkBoxIDs = dr["Employee_Code_Id"].ToString() ;
            }
            else
            {
                ChkBoxIDs = ChkBoxIDs + "," + dr["Employee_Code_Id"].ToString();
            }
        }
        // Returns the ChkBoxIDs field, not str, which holds only the last label checked.
        return ChkBoxIDs;
    }
    

    /// <summary>
    /// Returns the comma list without the given ID.
    /// </summary>
    private static string RemoveIdFromList(string strList, string strId)
    {
        // Splits on commas, drops empty entries and every exact match, and joins the rest.
        // "E1,,E2,E1" without "E1" gives "E2".
        string strResult = string.Empty;
        foreach(string strItem in strList.Split(','))
        {
            if(strItem != string.Empty && strItem != strId)
            {
                strResult = strResult == string.Empty ? strItem : strResult + "," + strItem;
            }
        }
        return strResult;
    }

    protected void grv_Employee_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        Label lblText;
        if(e.Row.RowType == DataControlRowType.Header)
        {
            lblText = (Label)e.Row.Cells[0].FindControl("lblCheckAll");
        }
    }
    #endregion

    #region "Serach and Clear Function"
    /// <summary>
    /// This function will be called when Search button is clicked
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSearch_Click(object sender, EventArgs e)
    { 
        
        // Builds the same empty employee XML as BindEmployeeGrid and passes the ID and name text
        // boxes as search filters, in "BindGrid" mode.
        DataTable dt = new DataTable("ReprocessEmployees");
        DataColumn myDataColumn = new DataColumn();
        myDataColumn.DataType = System.Type.GetType("System.String");
        myDataColumn.ColumnName = "EmployeeId";
        dt.Columns.Add(myDataColumn);
        dsProcess.Tables.Add(dt);
        dsProcess.Tables[0].WriteXml(strWriteXML);
        

        dsEmployee = objEmployeeEventData.Select_EmployeeDetailsForMonthClosure(gdtmEndDate.ToShortDateString(), strLevels, Convert.ToString(Session["UserGroupName"]), (Int32)(Convert.ToInt16(strLevels)), gintMonthCloseID, gintUserId, 1, "BindGrid", strWriteXML.ToString(), txtEmployeeId.Text, txtEmployeeName.Text);
        // The filtered result replaces the cache, so paging, sorting, select-all and the total
        // count now apply only to the matches.
        Session["dsEmployee"] = dsEmployee;
        grv_Employee.DataSource = ((DataSet)Session["dsEmployee"]).Tables[0];
        grv_Employee.DataBind();
        grv_Employee.Visible = true;
        Session["TotalEmployees"] = ((DataSet)Session["dsEmployee"]).Tables[0].Rows.Count;
        // The selection list in the session is kept as it is; IDs ticked before the search stay
        // selected.
        if(dsEmployee.Tables.Count > 0)
        {
            if(dsEmployee.Tables[0].Rows.Count > 0)
            {
                return;
            }
            else
            {//No Records Available
                // No matches hides both buttons; btnClear_Click shows them again.
                btn_Reprocess.Visible = false;  
                btn_Back.Visible = false;
                return;
            }
        }
        else
        {//No Records Available          
            btn_Reprocess.Visible = false;
            btn_Back.Visible = false;
        }
        
    }
    #endregion

    #region GridviewSorting
    /// <summary>
    /// Sort direction kept in ViewState, so it survives postbacks. It starts as Ascending, so the
    /// first sort click sorts descending.
    /// </summary>
    public SortDirection gridviewsortdirection
    {
        get
        {
            if(ViewState["sortdirection"] == null)
                ViewState["sortdirection"] = SortDirection.Ascending;

            return (SortDirection)ViewState["sortdirection"];
        }
        set { ViewState["sortdirection"] = value; }
    }


    /// <summary>
    /// Sorts a view over the cached table by the column name and direction, then binds the view.
    /// The cached DataSet keeps its original order, so later rebinds from the session return to
    /// that order.
    /// </summary>
    public void sortgridview(string sortexpression, string direction)
    {
        DataSet dt = new DataSet();
        dt = (DataSet)Session["dsEmployee"];
        DataTable dTable = new DataTable();
        dTable = dt.Tables[0];
        DataView dView = new DataView(dTable);
        dView.Sort = sortexpression + " " + direction;
        dTable = dView.ToTable();
        grv_Employee.DataSource = dView;
        grv_Employee.DataBind();        
    }
    protected void grv_Employee_Sorting(object sender, GridViewSortEventArgs e)
    {
        try
        {
            // Every header click flips one shared direction, whichever column was clicked.
            string sortdirection = e.SortExpression;
            if(gridviewsortdirection == SortDirection.Ascending)
            {
                gridviewsortdirection = SortDirection.Descending;
                sortgridview(sortdirection, "DESC");
            }
            else
            {
                gridviewsortdirection = SortDirection.Ascending;
                sortgridview(sortdirection, "ASC");
            }
        }
        catch(Exception)
        {
        }
    }
    #endregion

    /// <summary>
    /// Clears the search boxes, shows the buttons again, resets select-all and rebinds the full
    /// list. Session["EmployeeIds"] is kept, so earlier ticks stay in the list.
    /// </summary>
    protected void btnClear_Click(object sender, EventArgs e)
    {
        txtEmployeeId.Text = "";
        txtEmployeeName.Text = "";
        btn_Reprocess.Visible = true;
        lblStatus.Text = string.Empty;
        btn_Back.Visible = true;
        Session["SelectAllStatus"] = "False";
        BindEmployeeGrid();
    }
}
