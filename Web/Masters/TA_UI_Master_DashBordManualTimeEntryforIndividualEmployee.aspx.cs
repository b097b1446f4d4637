/*
 * Lets a user record one manual punch for a single employee, stamped with the current server time
 * and choosing shift in, break out, break in or shift out. Page_Load reads per-user settings from
 * Session, stores the year settings id in ViewState and fills the entrance, terminal and
 * punch-type dropdowns on the first request. On every request it caches the employees visible to
 * the user in ViewState["Employees"]. Each button writes the punch direction into
 * Session["ShiftIN"] or Session["ShiftOut"], checks that a punch type was chosen, and calls
 * InsertMultipleEmployeeManualEntry. That method picks the cached row whose code matches the
 * Emp_Id query value and passes it to AddMultipleManualEntryDetails, which validates, checks for
 * duplicates, works out the approval status and inserts; Countss counts the inserts so one success
 * alert and redirect can follow.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Resources;
using System.Globalization;
using System.Text;

public partial class Masters_TA_UI_Master_DashBordManualTimeEntryforIndividualEmployee : Base.BasePage
{
    #region Objects
    /// <summary>
    /// Filled by Page_Load; only the first row's YearSettings_Id is used, and it is kept in
    /// ViewState for the insert calls.
    /// </summary>
    DataSet ds_Year = new DataSet();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    Rpt_Common rptcommon = new Rpt_Common();
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Used only to fetch the employee list in shiftDataBind, while objShiftAllocation below is
    /// used to clear shift details after an insert.
    /// </summary>
    ShiftAllocationEvendata obj = new ShiftAllocationEvendata();
    ManualEntryEventData objManualEntry = new ManualEntryEventData();
    PunchTypesEventdata objPunchTypes = new PunchTypesEventdata();
    EntranceEventData objEntrance = new EntranceEventData();
    ShiftAllocationEvendata objShiftAllocation = new ShiftAllocationEvendata();
    EmployeeEventData objEmployee = new EmployeeEventData();
    cls_Master_Transportation objRoute = new cls_Master_Transportation();
    ShiftExchangeEventData objShiftExchange = new ShiftExchangeEventData();
    cls_Common objCommon = new cls_Common();
    ShiftEvenData objShift = new ShiftEvenData();
    DiscrepancyEventData objDis = new DiscrepancyEventData();
    LeaveApplicationEventData objLeave = new LeaveApplicationEventData();
    /// <summary>
    /// Shared between shiftDataBind, which fills it with the employee list, and
    /// InsertMultipleEmployeeManualEntry, which reloads it from ViewState on postback.
    /// </summary>
    DataSet ds = new DataSet();
    #endregion

    #region DataMembers
    /// <summary>
    /// Comma-separated employee codes whose entry was blocked in non-"S" mode; like every field
    /// here it starts empty on each request because a new page instance serves each request.
    /// </summary>
    string gstrEmployeeIds = string.Empty;
    string gstrUserGroupName = string.Empty;
    /// <summary>
    /// Space-separated codes that failed the date-of-joining check; appended only when Type is " ".
    /// </summary>
    string gstrDOJValidation = string.Empty;
    string gstrPermissionValidation = string.Empty;
    /// <summary>
    /// Space-separated codes with no shift on the punch day; appended only when Type is " ".
    /// </summary>
    string gstrShiftValidation = string.Empty;

    string strEmployeeIds = string.Empty;
    string onDuty = string.Empty;
    string strIn = string.Empty;
    string strOut = string.Empty;
    /// <summary>
    /// Copy of Session["ITimeFormat"]; "HH:mm" selects 24-hour display, any other value selects
    /// 12-hour display.
    /// </summary>
    string TimeFormat = string.Empty;

    DateTime dtmIn = new DateTime();
    DateTime dtmOut = new DateTime();

    //*** Resource manager
    System.Resources.ResourceManager rm;
    DateTime dtmCurrentDateTime;

    /// <summary>
    /// Loaded from Session in AddMultipleManualEntryDetails; "ShiftIN" marks an in-punch and
    /// "ShiftOut" marks an out-punch, and both are cleared after a successful insert.
    /// </summary>
    string ShiftIN = string.Empty;
    string ShiftOut = string.Empty;
    #endregion


    #region DataMembers

    DateTime combinedDateTime = new DateTime();
    CultureInfo ci;
    /// <summary>
    /// Set from Session["GETOrgParentID"]; 0 skips the getNodes call in shiftDataBind.
    /// </summary>
    int LevelID = 0;
    int loginEmployeeId = 0; 
    
    bool checkRecordExists = false;
    int count;
    int gintUserId;
    int gintInsertCount = 0;
    /// <summary>
    /// Set on every request from CheckPageExistsInLicense; the value 1 is compared against when the
    /// approval status is chosen.
    /// </summary>
    int manualEntryExists = 0;
    int approvalSettingsPageExists = 0;
    string gstrDateFormat = "";

    // Added for Multiple Manual Entry
    string Employee_Code_ID = string.Empty;
    /// <summary>
    /// Number of inserts made in this request; a non-zero value makes
    /// InsertMultipleEmployeeManualEntry show the success alert, and it is then reset to 0.
    /// </summary>
    int Countss = 0;

    #endregion

    #region Events

    /// <summary>
    /// Runs before any button handler, so the resource manager, culture, user id and refreshed
    /// employee list are ready when a click is processed.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        EnableViewState = true;
        base.Page_Load(sender, e);
        string str;
        str = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name comes from the session's active language, so every later
        // rm.GetString looks up text for that language.
        this.rm = new System.Resources.ResourceManager(str, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
        Hidden2.Value = Convert.ToString(Session["ITimeFormat"]);
        // Default value; it is overwritten just below from TimeFormat, so the hidden field always
        // ends up as "HH:mm" or "LT" for client script.
        hiddenTime.Value = "HH:mm";

        TimeFormat = Convert.ToString(Session["ITimeFormat"]);
        ds_Year = objCommon.GetYearsetting();
        Session["parentLevelId"] = "0";
        // Requires GetYearsetting to return at least one row, since Rows[0] is read without a
        // check.
        ViewState["YearSettings_Id"] = ds_Year.Tables[0].Rows[0]["YearSettings_Id"].ToString();

        if (TimeFormat == "HH:mm")
        {
            hiddenTime.Value = "HH:mm";
        }
        else
        {
            hiddenTime.Value = "LT";
        }

        // Session["EmpAutoID"] must hold a number; an empty value makes int.Parse throw a
        // FormatException.
        gintUserId = int.Parse(Convert.ToString(Session["EmpAutoID"]));
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        int fl = Convert.ToInt32(Request.QueryString["fl"]);
        if (!this.IsPostBack)
        {
            if (Convert.ToString(TimeFormat) == "HH:mm")
            {
                // For a time of 14:05 the label ends in "14:05" here and in "02:05 PM" in the
                // 12-hour branch; the date part follows Session["MDateFormat"].
                this.lbl_EntryDate.Text = System.DateTime.Now.ToString(Convert.ToString(Session["MDateFormat"])	+ " HH:mm");
            }
            else
            {
                this.lbl_EntryDate.Text = System.DateTime.Now.ToString(Convert.ToString(Session["MDateFormat"]) + " hh:mm tt");
            }
        }
        // Both license lookups run on every request because these fields are not persisted between
        // postbacks.
        manualEntryExists = objCommon.CheckPageExistsInLicense(98);
        approvalSettingsPageExists = objCommon.CheckPageExistsInLicense(228);
        if (!IsPostBack)
        {
            // Runs first so a user without rights is redirected before any strings are loaded;
            // Response.Redirect ends the request.
            UserRights();
            LoadStrings(ci);
            objCommon.menu("EmployeeMaster", "18");
        }
        // Runs on postbacks as well, and because click events fire after Load, the handlers always
        // see the list fetched in this request.
        shiftDataBind();
        if (!IsPostBack)
        {
            // Only on the first request; on postback the dropdowns and hidden fields keep their
            // posted values.
            FillEntranceDropDown();
        }
        // Added for Multiple Manual Entry
        Employee_Code_ID = Convert.ToString(Request.QueryString["Emp_Id"]).ToUpper();
    }

    #endregion

    #region User-Define Function

    /// <summary>
    /// Binds all entrances, selects the first one and loads its terminals. With no entrances,
    /// nothing is bound and the terminal dropdowns stay empty.
    /// </summary>
    public void FillEntranceDropDown()
    {
        DataSet dsEntranceName= new DataSet();
        dsEntranceName = objEntrance.SelectEntranceDetailsForManualTimeEntry();
        string strEntranceId = string.Empty;
        if (dsEntranceName.Tables[0].Rows.Count > 0)
        {
            strEntranceId = dsEntranceName.Tables[0].Rows[0]["Entrance_Id"].ToString();
            ddlEntranceName.DataSource = dsEntranceName;
            ddlEntranceName.DataTextField = "Entrance_Name";
            ddlEntranceName.DataValueField = "Entrance_Id";
            ddlEntranceName.DataBind();
            ddlEntranceName.SelectedValue = strEntranceId; 
            FillTerminals(strEntranceId);
        }
      

        dsEntranceName.Dispose();
    }

    /// <summary>
    /// Fills the In and then the Out terminal lists for one entrance. Each list loads punch types
    /// for its first reader, and the matching hidden field is set from the dropdown's default
    /// selection, the first reader.
    /// </summary>
    public void FillTerminals(string strEntranceId)
    {
        DataSet dsInTerminals = new DataSet();
        dsInTerminals = objEntrance.SelectEntranceINOUTDetailsByIDview(Convert.ToInt32(strEntranceId), "In");
        // The table is renamed so the following lookups by the name "InTerminals" resolve; the
        // call must return at least one table.
        dsInTerminals.Tables[0].TableName = "InTerminals";
        string strInTerminal = string.Empty;
        if (dsInTerminals.Tables["InTerminals"].Rows.Count > 0)
        {
            strInTerminal = Convert.ToString(dsInTerminals.Tables["InTerminals"].Rows[0]["Reader_Id"]);
            ddlInTerminals.DataSource = dsInTerminals;
            ddlInTerminals.DataTextField = "Terminal_Name";
            ddlInTerminals.DataValueField = "Reader_Id";
            ddlInTerminals.DataBind();
            FillInPunchTypes(strInTerminal);
        }
        // SelectedItem is null when no terminals were bound, and the hidden field then keeps its
        // previous value.
        if (ddlInTerminals.SelectedItem != null)
        {
            hdn_InTerminal.Value = ddlInTerminals.SelectedItem.Value;
        }
        dsInTerminals.Dispose();

        DataSet dsOutTerminals = new DataSet();
        dsOutTerminals = objEntrance.SelectEntranceINOUTDetailsByIDview(Convert.ToInt32(strEntranceId), "Out");
        dsOutTerminals.Tables[0].TableName = "OutTerminals";
        string strOutterminals = string.Empty;
        if (dsOutTerminals.Tables[0].Rows.Count > 0)
        {
            strOutterminals = Convert.ToString(dsOutTerminals.Tables["OutTerminals"].Rows[0]["Reader_Id"]);
            ddlOutTerminals.DataSource = dsOutTerminals;
            ddlOutTerminals.DataTextField = "Terminal_Name";
            ddlOutTerminals.DataValueField = "Reader_Id"; 
            ddlOutTerminals.DataBind();
            FillOutPunchTypes(strOutterminals);
        }
        if (ddlOutTerminals.SelectedItem != null)
        {
            hdn_OutTerminal.Value = ddlOutTerminals.SelectedItem.Value;
        }
        dsOutTerminals.Dispose();
    }

    /// <summary>
    /// Called with the In terminal's Reader_Id; the "I" argument requests in-punch types. Nothing
    /// is bound when the result has no rows.
    /// </summary>
    public void FillInPunchTypes(string strEntranceId)
    {
        DataSet dsShiftSchedule = new DataSet();
        dsShiftSchedule = objPunchTypes.Select_PunchTypeDetailsByTerminalId(Convert.ToInt32(strEntranceId),"I");


        if (dsShiftSchedule.Tables.Count > 0)
        {
            if (dsShiftSchedule.Tables[0].Rows.Count > 0)
            {
                ddlINpunch.DataSource = dsShiftSchedule;
                ddlINpunch.DataTextField = "PunchType";
                ddlINpunch.DataValueField = "PunchType_Value";
                ddlINpunch.DataBind();
            }
            ddlINpunch.Dispose();
        }
    }

    /// <summary>
    /// Called with the Out terminal's Reader_Id; the "O" argument requests out-punch types.
    /// </summary>
    public void FillOutPunchTypes(string strEntranceId)
    {
        DataSet dsShiftSchedule = new DataSet();
        dsShiftSchedule = objPunchTypes.Select_PunchTypeDetailsByTerminalId(Convert.ToInt32(strEntranceId), "O");
        if (dsShiftSchedule.Tables.Count > 0) 
        { 
            if (dsShiftSchedule.Tables[0].Rows.Count > 0)
            {
                ddlOutpunch.DataSource = dsShiftSchedule;
                ddlOutpunch.DataTextField = "PunchType";
                ddlOutpunch.DataValueField = "PunchType_Value";
                ddlOutpunch.DataBind();
            }
        }
        ddlOutpunch.Dispose();
    }

    /// <summary>
    /// Loads the employees the logged-in user may act on, filtered by user group, grade level,
    /// organisation level and employee category and type, all read from Session.
    /// </summary>
    public void shiftDataBind()
    {
        LevelID = Convert.ToInt32(Session["GETOrgParentID"]);
        Rpt_Common rptCommon = new Rpt_Common();
        if (LevelID != 0)
        {
            rptCommon.getNodes((LevelID), Convert.ToString(Session["LevelRights"]));
        }
        string strEmpAutoId = Convert.ToString(Session["EmpAutoId"]);
        string gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
      
        ds = obj.SelectEmployeeForShiftAlloc(Convert.ToInt32(Session["EmpAutoId"]), "", Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), "", LevelID, "", Convert.ToInt32(Session["EmpCategoryShift"]), Convert.ToInt32(Session["EmpTypeShift"]), Convert.ToInt32(0));

        // When the query returns nothing, ViewState keeps any list stored by an earlier request.
        // On a first load it stays null, which makes InsertMultipleEmployeeManualEntry show the
        // "Select the Listed Employee" alert.
        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            Session["TotalEmployees"] = ds.Tables[0].Rows.Count;
            ViewState["Employees"] = ds;
        }


    }


    #region "Multiple Manual Time entry"

    /// <summary>
    /// Scans the cached employee list and sends each row whose upper-cased code equals
    /// Employee_Code_ID to AddMultipleManualEntryDetails in single mode "S". If several rows share
    /// that code, an insert is attempted once per row.
    /// </summary>
    private void InsertMultipleEmployeeManualEntry()
    {
        int EmployeeAutoid = 0;
        string EmployeeId = string.Empty;
        if (ViewState["Employees"] != null)
        {
            ds = (DataSet)ViewState["Employees"];
            long Ecount = ds.Tables[0].Rows.Count;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                EmployeeAutoid = Convert.ToInt32(dr["Employee_Id"]);
                EmployeeId = Convert.ToString(dr["Employee_Code_Id"]).ToUpper();
                string EmpName = Convert.ToString(dr["Employee Name"]);
                // Must be set before the call below, because AddMultipleManualEntryDetails reads
                // the date of joining by Session["strEmployeeCode"] and not by its parameter.
                Session["strEmployeeCode"] = EmployeeId;
                if (EmployeeId == Employee_Code_ID)
                {
                    AddMultipleManualEntryDetails(EmployeeId, "S", EmployeeAutoid);
                }
            }
            // Shown only when at least one insert happened; failed attempts have already
            // registered their own alerts. location.replace loads the transaction page without
            // adding a history entry.
            if (Countss > 0)
            {
                Countss = 0;
                string strScript = "";
                strScript += "<script language='javascript'>";
                strScript = strScript + "alert('" + rm.GetString("Msg_ManualTimeEntrySuccessfull", ci) + "');";
                strScript = strScript + "location.replace('TA_UI_Transactions_ManualTimeEntry.aspx');";
                strScript += "</script>";
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);
            }
        }
        else
        {
            string strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "alert(' Select the Listed Employee ');";
            strScript += "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);
        }
    }

    #endregion
    
    /**********************************************************/
    //Description: To create Manual entry for selected Employees
    /**********************************************************/
    
    public void AddMultipleManualEntryDetails(string EmployeeId, string Type, int EmployeeAutoId)
    {
        // Validates and inserts one punch for one employee using the current server time. In "S"
        // mode, every failed check shows an alert, reopens the client entry form through
        // ManualTimeEntry(), clears the hidden selections and returns. In other modes, failures
        // are collected into the gstr fields instead. sflag is the go/no-go for the insert, and
        // Sflag only records that the in-date path ran.
        DataSet dsTempCount = new DataSet();
        int Terminal_Id = 0;
        int Terminal_Id1 = 0;
        int Route_Id = 0;
        int shiftID = 0;
        string inTime = string.Empty;
        string localTimeIn = string.Empty;
        string punchDate = string.Empty;
        string punchDate1 = string.Empty;
        string TimeOut1 = string.Empty;
        string sStatus = string.Empty;
        string Sflag = "N";
        string strInPunchType = string.Empty;
        string strOutPunchType = string.Empty;

        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        // Today's date at midnight, written in the current culture; it is parsed back in that same
        // culture below.
        inTime = DateTime.Now.Date.ToString();
        TimeSpan dtsp = DateTime.Now.TimeOfDay; 
        // For example "14:05:33.1234567"; it is turned into "02:05:33 PM" before the insert.
        localTimeIn = dtsp.ToString();

        // The full current date and time, used as the out date for out-punches.
        punchDate1 = DateTime.Now.ToString();
        TimeOut1 = DateTime.Now.TimeOfDay.ToString();

        string inDate = string.Empty;
        string sflag = "Y";
        DataSet dsemp = new DataSet();
        string Emp_Code1 = Convert.ToString(Session["strEmployeeCode"]);
        // Uses the code stored in Session by the caller; in this flow it equals EmployeeId.
        dsemp = objEmployee.GetEmployeeDateOfJoining(Convert.ToString(Session["strEmployeeCode"]), "", "", "S");
        
        if (dsemp.Tables[0].Rows.Count > 0)
        {
            if (dsemp.Tables[0].Rows[0]["DateOfJoining"] != System.DBNull.Value)
            {
                inDate = Convert.ToString(dsemp.Tables[0].Rows[0]["DateOfJoining"]);
            }
        }
        // When no joining date is found, the joining-date and shift checks are skipped entirely,
        // so sflag stays "Y" and the insert goes ahead.
        if (inDate != string.Empty)
        {
            DateTime dspDOJ = DateTime.Parse(inDate);
            ShiftIN = Convert.ToString(Session["ShiftIN"]);
            ShiftOut = Convert.ToString(Session["ShiftOut"]);

            if (ShiftIN == "ShiftIN")
            {
                if (inTime != string.Empty)
                {
                    Sflag = "Y";
                    DateTime dspIndate = DateTime.Parse(inTime);
                    // dspIndate is today at midnight, so only a joining date later than today
                    // blocks an in-punch.
                    if (dspIndate < dspDOJ)
                    {
                        sflag = "N";
                        // InsertMultipleEmployeeManualEntry passes "S", so on that path this
                        // branch always returns without inserting.
                        if (Type == "S")
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_IndateGreaterThanEmpDOJ", ci) + "');", true);
                            string strScript = "<script>ManualTimeEntry()</script>";
                            Page.RegisterStartupScript("a", strScript);
                            hdn_InPunchType.Value = "";
                            hdn_OutPunchType.Value = "";
                            ddlINpunch.SelectedIndex = 0;
                            ddlOutpunch.SelectedIndex = 0;
                            hdn_InTerminal.Value = "";
                            hdn_OutTerminal.Value = "";
                            return;

                        }
                        if (Type == " ")
                        {
                            gstrDOJValidation = gstrDOJValidation + " " + EmployeeId;
                        }
                    }
                    // The date parts are passed without padding, so the third month is sent as
                    // "3", not "03". A return value of 0 means no shift is allocated on that day.
                    shiftID = objShiftExchange.SelectShiftId((EmployeeId), dspIndate.Year.ToString(), dspIndate.Month.ToString(), dspIndate.Day.ToString());
                    if (shiftID == 0)
                    {
                        sflag = "N";
                        if (Type == "S")
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_ManualTimeEntry", ci) + ". Employee ID:" + EmployeeId + "');", true);
                            string strScript = "<script>ManualTimeEntry()</script>";
                            Page.RegisterStartupScript("a", strScript);
                            hdn_InPunchType.Value = "";
                            hdn_OutPunchType.Value = "";
                            ddlINpunch.SelectedIndex =  0;
                            ddlOutpunch.SelectedIndex = 0;
                            return;

                        }
                        if (Type == " ")
                        {
                            gstrShiftValidation = gstrShiftValidation + " " + EmployeeId;
                        }
                    }
                }
            }

            if (ShiftOut == "ShiftOut")
            {
                if (punchDate1 != string.Empty)
                {
                    // The out date carries the current time of day, so it is compared with the
                    // joining date including the time.
                    DateTime dspOutdate = DateTime.Parse(punchDate1);
                    if (dspOutdate < dspDOJ)
                    {
                        sflag = "N";
                        if (Type == "S")
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_OutdategreaterthanEmpDOJ", ci) + "');", true);
                            string strScript = "<script>ManualTimeEntry()</script>";
                            Page.RegisterStartupScript("a", strScript);
                            hdn_InPunchType.Value = "";
                            hdn_OutPunchType.Value = "";
                            ddlINpunch.SelectedIndex = 0;
                            ddlOutpunch.SelectedIndex = 0;
                            hdn_InTerminal.Value = "";
                            hdn_OutTerminal.Value = "";
                            return;

                        }
                        if (Type == " ")
                        {
                            gstrDOJValidation = gstrDOJValidation + " " + EmployeeId;
                        }
                    }

                    // Sflag becomes "Y" only in the in-punch path, so this shift lookup runs for
                    // out-punches, where the in-punch path was skipped.
                    if (Sflag == "N")
                    {
                        shiftID = objShiftExchange.SelectShiftId(EmployeeId, dspOutdate.Year.ToString(), dspOutdate.Month.ToString(), dspOutdate.Day.ToString());

                        if (shiftID == 0)
                        {
                            sflag = "N";
                            if (Type == "S")
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_ManualTimeEntry", ci) + "');", true);
                                string strScript = "<script>ManualTimeEntry()</script>";
                                Page.RegisterStartupScript("a", strScript);
                                hdn_InPunchType.Value = "";
                                hdn_OutPunchType.Value = "";
                                ddlINpunch.SelectedIndex = 0;
                                ddlOutpunch.SelectedIndex = 0;
                                return;
                                
                            }
                            if (Type == " ")
                            {
                                gstrShiftValidation = gstrShiftValidation + " " + EmployeeId;
                            }
                        }
                    }
                }
            }
        }
        // The duplicate check puts the date and time in the first two arguments for an in-punch
        // and in the last two for an out-punch. The "/" in "yyyy/MM/dd" is replaced by the current
        // culture's date separator, and a time of 14:05:33 is sent as "02:05:33 PM".
        if (ShiftIN == "ShiftIN")
        {
            count = objManualEntry.CheckManualEntry(EmployeeId, Convert.ToString(Convert.ToDateTime(inTime).ToString("yyyy/MM/dd")), Convert.ToString(Convert.ToDateTime(localTimeIn).ToString("hh:mm:ss tt")), "", "");
        }
        else
        {
            count = objManualEntry.CheckManualEntry(EmployeeId, "", "", Convert.ToString(Convert.ToDateTime(punchDate1).ToString("yyyy/MM/dd")), Convert.ToString(Convert.ToDateTime(TimeOut1).ToString("hh:mm:ss tt")));
        }
        // A count of 0 means no matching entry exists yet; any other value leads to the "already
        // added" alert.
        if (count == 0)
        {
            if (sflag == "Y")
            {
                // Requires a selected entrance; an empty dropdown value makes int.Parse throw.
                int Entrance_Id = int.Parse(ddlEntranceName.SelectedValue);
                // Punch types come from the hidden fields that the button handlers already checked
                // for a value.
                strInPunchType = hdn_InPunchType.Value;
                strOutPunchType = hdn_OutPunchType.Value;

                // An empty hidden terminal value is stored as terminal 0.
                if (hdn_InTerminal.Value != "")
                {
                    Terminal_Id = Convert.ToInt32(hdn_InTerminal.Value);
                }
                else
                {
                    Terminal_Id = 0;
                }
               
                if (hdn_OutTerminal.Value != "")
                {
                    Terminal_Id1 = Convert.ToInt32(hdn_OutTerminal.Value);
                }
                else
                {
                    Terminal_Id1 = 0;
                }
                DateTime dpsdate = DateTime.Now.Date;
                // Written in the invariant "MM/dd/yyyy" format and parsed back with
                // InvariantCulture below, so the stored punch date is today at midnight whatever
                // the session's date format.
                punchDate = Convert.ToString(dpsdate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));

                // The default status comes from the reporting chain; the license and approval
                // settings below may replace it with "Approved".
                sStatus = GetManualTimeEntryStatus(EmployeeId);

                // Added for Multiple Manual Entry
                if (localTimeIn != string.Empty)
                {
                    // Reformatted only here, after the duplicate check. "14:05:33.1234567" becomes
                    // "02:05:33 PM".
                    DateTime dtOutTime = Convert.ToDateTime(localTimeIn);
                    localTimeIn = dtOutTime.ToString("hh:mm:ss tt");
                }
                if (TimeOut1 != string.Empty)
                {
                    DateTime dtOutTime = Convert.ToDateTime(TimeOut1);
                    TimeOut1 = dtOutTime.ToString("hh:mm:ss tt");
                }

                // Added for Date and ApprovalSettings page license
                if (manualEntryExists == 1)
                {
                    // Without the manual-entry license the status is "Approved". With that license
                    // but no approval-settings license, the reporting-chain status is kept. With
                    // both licenses, the company's ManualEntry flag decides: false gives
                    // "Approved", true keeps the reporting-chain status, and no settings row stops
                    // the insert with an alert.
                    if (approvalSettingsPageExists == 1)
                    {
                        int companyId = 0;
                        companyId = GetCompanyId(EmployeeAutoId);
                        // This local ds hides the field of the same name, so the cached employee
                        // list is left untouched.
                        DataSet ds = new DataSet();
                        ShiftEvenData objAppSettings = new ShiftEvenData();
                        ds = objAppSettings.SelectApprovalSettings(companyId);

                        if (ds != null)
                        {
                            if (ds.Tables.Count > 0)
                            {
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    if (!Convert.ToBoolean(ds.Tables[0].Rows[0]["ManualEntry"]))
                                    {
                                        sStatus = "Approved";
                                    }
                                }
                                else
                                {
                                    // Returns before inserting, so Countss stays unchanged and no
                                    // success alert follows.
                                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_ApprovalSettings", ci) + "');", true);
                                    return;
                                }
                            }
                        }
                    }
                }
                else
                {
                    sStatus = "Approved";
                }

                if (ShiftIN == "ShiftIN")
                {
                    // Fills only the in-side values (in date, time, punch type and In terminal)
                    // and leaves the out-side values blank or 0. Single quotes in the reason are
                    // doubled, and the created-on stamp uses the current culture's date separator.
                    objManualEntry.InsertManualEntry(EmployeeId, System.DateTime.Parse(punchDate, CultureInfo.InvariantCulture),
                        inTime, localTimeIn, strInPunchType, "", "", "", Terminal_Id, 0,
                        txt_Reason.Text.Trim().Replace("'", "''"), Route_Id, sStatus,
                        System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"), gintUserId,
                        this.ViewState["YearSettings_Id"].ToString(), 0, 0);

                    Countss = Countss + 1;
                }
                else
                {
                    // Fills only the out-side values, using the full current date and time as the
                    // out date and the reformatted TimeOut1 as the out time.
                    objManualEntry.InsertManualEntry(EmployeeId, System.DateTime.Parse(punchDate, CultureInfo.InvariantCulture),
                        "", "", "", punchDate1, TimeOut1, strOutPunchType, 0, Terminal_Id1,
                        txt_Reason.Text.Trim().Replace("'", "''"), Route_Id, sStatus,
                        System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"), gintUserId,
                        this.ViewState["YearSettings_Id"].ToString(), 0, 0);

                    Countss = Countss + 1;
                }
                ShiftIN = "";
                ShiftOut = "";
                // After each successful insert, the shift details tied to the current user are
                // deleted and Session["EmpDetails"] is cleared.
                objShiftAllocation.DeleteEmpShiftDetails(gintUserId);
                Session["EmpDetails"] = null;
            }
            else
            {
                // Reached only in non-"S" mode, because every "S" path that sets sflag to "N" has
                // already returned.
                if (gstrEmployeeIds == "")
                {
                    gstrEmployeeIds = EmployeeId;
                }
                else
                {
                    gstrEmployeeIds = gstrEmployeeIds + "," + EmployeeId;
                }
            }

            if (Type == "S")
            {
                return;
            }
        }
        else
        {
            // The client form is reopened and the hidden punch types are cleared, while the
            // terminal fields are kept.
            if (Type == "S")
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_ManualEntryAddedAlready", ci) + "');", true);
                string strScript = "<script>ManualTimeEntry()</script>";
                Page.RegisterStartupScript("a", strScript);
                hdn_InPunchType.Value = "";
                hdn_OutPunchType.Value = "";
            }
        }

    }

    /// <summary>
    /// Reads the first row's Reporting_To and Leave_Sanc_Authority, treating null or empty values
    /// as 0. Two non-zero, different ids such as 12 and 34 give "Pending"; equal ids such as 12 and
    /// 12, or any missing id, give "Forwarded". A non-numeric value makes long.Parse throw.
    /// </summary>
    public string GetManualTimeEntryStatus(string inEmployeeCodeId)
    {
        DataSet dsAuthority = objEmployee.GetReportingToSanctionAuthorityByCodeID(inEmployeeCodeId);
        DataTable DroptableAuthorised = dsAuthority.Tables[0];
        string status = string.Empty;
        long reportTo = 0;
        long sanctionAutho = 0;
        if (DroptableAuthorised.Rows.Count > 0)
        {
            if (DroptableAuthorised.Rows[0]["Reporting_To"] != System.DBNull.Value)
            {
                if (DroptableAuthorised.Rows[0]["Reporting_To"].ToString() != string.Empty)
                {
                    reportTo = long.Parse(DroptableAuthorised.Rows[0]["Reporting_To"].ToString());
                }
            }
            if (DroptableAuthorised.Rows[0]["Leave_Sanc_Authority"] != System.DBNull.Value)
            {
                if (DroptableAuthorised.Rows[0]["Leave_Sanc_Authority"].ToString() != string.Empty)
                {
                    sanctionAutho = long.Parse(DroptableAuthorised.Rows[0]["Leave_Sanc_Authority"].ToString());
                }
            }
        }
        if (reportTo != 0 && sanctionAutho != 0 && reportTo != sanctionAutho)
            status = "Pending";
        else
            status = "Forwarded";

        return status;
    }
    
    #endregion


    #region Events
    /**********************************************************/
    //Button Events
    /**********************************************************/
    protected void btn_ShiftIN_Click(object sender, EventArgs e)
    {
        // Clears ShiftOut and then sets ShiftIN, so AddMultipleManualEntryDetails takes the
        // in-punch path. A blank or "-Select-" punch type stops the request with an alert and
        // calls the client function rbtBox1.
        Session["ShiftOut"] = "";
        Session["ShiftIN"] = "ShiftIN";

        if (hdn_InPunchType.Value == "-Select-" || hdn_InPunchType.Value == "")
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_SelectPunchType", ci) + "');", true);
            rbnIn.Checked = true;
            Page.RegisterStartupScript("Show", "<script> rbtBox1()</script>");
            return;
        }

        InsertMultipleEmployeeManualEntry();
    }
    /// <summary>
    /// Sets the out-punch direction and requires an out punch type before inserting.
    /// </summary>
    protected void btn_BreakOut_Click(object sender, EventArgs e)
    {
        Session["ShiftIN"] = "";
        Session["ShiftOut"] = "ShiftOut";

        if (hdn_OutPunchType.Value == "-Select-" || hdn_OutPunchType.Value == "")
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_SelectPunchType", ci) + "');", true);
            rbnIn.Checked = true;
            Page.RegisterStartupScript("Show", "<script> rbtBox1()</script>");
            return;
        }
        InsertMultipleEmployeeManualEntry();
    }
    /// <summary>
    /// Behaves exactly like btn_ShiftIN_Click; the stored record differs only by the punch type
    /// that was selected.
    /// </summary>
    protected void btn_BreakIN_Click(object sender, EventArgs e)
    {
        Session["ShiftOut"] = "";
        Session["ShiftIN"] = "ShiftIN";

        if (hdn_InPunchType.Value == "-Select-" || hdn_InPunchType.Value == "")
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_SelectPunchType", ci) + "');", true);
            rbnIn.Checked = true;
            Page.RegisterStartupScript("Show", "<script> rbtBox1()</script>");
            return;
        }
        InsertMultipleEmployeeManualEntry();
    }
    /// <summary>
    /// Sets the out-punch direction like btn_BreakOut_Click; the stored record differs only by the
    /// selected punch type.
    /// </summary>
    protected void btn_ShiftOut_Click(object sender, EventArgs e)
    {
        
        Session["ShiftIN"] = "";
        Session["ShiftOut"] = "ShiftOut";
        if (hdn_OutPunchType.Value == "-Select-" || hdn_OutPunchType.Value == "")
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_SelectPunchType", ci) + "');", true);
            rbnIn.Checked = true;
            Page.RegisterStartupScript("Show", "<script> rbtBox1()</script>");
            return;
        }
        InsertMultipleEmployeeManualEntry();
    }
    #endregion

    #region Methods
    /// <summary>
    /// Must run after Page_Load has created rm. The header text is fixed, while the other labels
    /// are read from the active language's resources.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text="Manual Time Entry for Individual Employee";

        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        
        lblLoading.Text = rm.GetString("ProgressBarText", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
        lblSelectEmployee.Text = rm.GetString("lblSelectEmployee", ci);
       
    }
    /**********************************************************/
    // UserRights:This function checks whether the user has rights to access this page.
    // Checks In UserCredentials Table in Database.
    /**********************************************************/
    private void UserRights()
    {
        // Zero rows for this user group and privilege sends the user to
        // TransactionLandingPage.aspx.
        ds_Checkuser = objCheckUser.checkRights(26, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }
    #endregion
}
