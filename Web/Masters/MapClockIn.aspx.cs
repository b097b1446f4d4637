/*
 * Records an employee's clock, lunch and break punches as manual time entries from a web page. On
 * every request Page_Load builds a resource manager from the session language, fills labels and
 * button captions, checks the user group's add right (redirecting when none is found) and, when
 * the session holds an employee code, decides which punch buttons to show from the available punch
 * types. A punch click checks the displayed employee id and location, requires a shift for today,
 * works out a workflow status from the company's approval settings or the employee's reporting
 * chain, and inserts one manual entry. The employee id label and the EmployeeId field are filled
 * only in DisableAndEnableControls, so the click handler depends on Page_Load having run it
 * earlier in the same request.
 */
#region  Headers
using System;
using System.Data;
using System.Resources;
using System.Globalization;
using System.Web;
using System.Web.UI.WebControls;
using System.Reflection;

#endregion

public partial class Masters_MapClockIn : Base.BasePage
{
    #region Globel Variable

    /// <summary>
    /// Page fields start fresh on each request, so this stays null unless DisableAndEnableControls
    /// assigned it during the current one; the shift lookup in btn_Add_Click reads it.
    /// </summary>
    string EmployeeId = null;
    int intShiftId;
    int clkIn;
    int clkOut;
    int bkIn;
    int bkOut;
    int lunIn;
    int lunOut;

    /// <summary>
    /// Created in Page_Load from the session language; LoadStrings and the missing-shift message in
    /// btn_Add_Click both read it, so it must be set before either runs.
    /// </summary>
    ResourceManager rm;
    /// <summary>
    /// Culture of the current thread, passed to every GetString lookup so captions resolve for that
    /// culture.
    /// </summary>
    CultureInfo ci;
    Cls_CheckUser objCheckUser = new Cls_CheckUser();

    #endregion

    #region Event Data

    /// <summary>
    /// Looks up today's shift for the employee before a punch is stored.
    /// </summary>
    ShiftExchangeEventData objShiftExchange = new ShiftExchangeEventData();
    /// <summary>
    /// Supplies the punch-type flags that decide which buttons are shown.
    /// </summary>
    PunchTypesEventdata objpunchType = new PunchTypesEventdata();
    /// <summary>
    /// Supplies the reporting-to and sanction authority ids used to derive a workflow status.
    /// </summary>
    EmployeeEventData objEmployee = new EmployeeEventData();

    #endregion

    #region Dataset
    DataSet ds_Checkuser = new DataSet();
    DataSet ds_CheckPunchTypes = new DataSet();
    /// <summary>
    /// Writes the punch records in btn_Add_Click.
    /// </summary>
    ManualEntryEventData objManualEntry = new ManualEntryEventData();


    #endregion

       #region Page Load

    protected override void  Page_Load(object sender, EventArgs e)
    {
        // The base page load runs first, before any session value is read here.
        base.Page_Load(sender, e);
        String strCultureName;
        strCultureName = Convert.ToString(Session["Session_ActiveLanguage"]);
        // A missing language session value converts to an empty string, which is then used as the
        // resource base name.
        rm = new ResourceManager(strCultureName, Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        this.site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // Must follow the creation of rm above, because LoadStrings calls rm.GetString and would
        // throw on a null rm.
        LoadStrings(ci);
        // Runs on postbacks too, so a user without the right is redirected before any punch
        // handler runs.
        UserRights();
        // The session date format is followed by a 24-hour time and an AM/PM designator, so an
        // afternoon time shows as 14:05:09 PM.
        lblCurrentDate.Text = System.DateTime.Now.ToString(Convert.ToString(Session["MDateFormat"]) + " HH:mm:ss tt");

        // Convert.ToString turns a missing session value into an empty string, in which case no
        // button visibility is changed on this request.
        if (Convert.ToString(Session["EmployeeCodeId"]) != "")
        {
            DisableAndEnableControls();
        }
    }

    #endregion

    #region User right

    private void UserRights()
    {
        // An empty first table means the group lacks the add privilege for this fixed screen
        // number; a missing group id converts to 0 and is checked as group 0.
        ds_Checkuser = objCheckUser.checkRights(266, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    #endregion
       #region Enable and Disable controls

    private void DisableAndEnableControls()
    {
            // Only this one fixed employee code gets the id label, the EmployeeId field and the
            // punch buttons; any other non-empty code hides every button.
            if (Convert.ToString(Session["EmployeeCodeId"])  == "18000000")
            {
                lblempidvalue.Text = Convert.ToString(Session["EmployeeCodeId"]);
                EmployeeId = Convert.ToString(Session["EmployeeCodeId"]);

                ds_CheckPunchTypes = objpunchType.CheckingPunchTypes_Available();

                // A result with tables but no rows changes no button; only a result with no tables
                // hides them all.
                if (ds_CheckPunchTypes.Tables.Count > 0)
                {
                    if (ds_CheckPunchTypes.Tables[0].Rows.Count > 0)
                    {
                        // Each non-zero flag in the first row shows its button; a zero flag leaves
                        // that button as it was, since nothing in this branch hides it.
                        if (Convert.ToInt16(ds_CheckPunchTypes.Tables[0].Rows[0]["ShiftIn"]) != 0)
                        {
                            lnkbtnClockIn.Visible = true;
                        }

                        if (Convert.ToInt16(ds_CheckPunchTypes.Tables[0].Rows[0]["ShiftOut"]) != 0)
                        {
                            lnkbtnClockOut.Visible = true;
                        }

                        if (Convert.ToInt16(ds_CheckPunchTypes.Tables[0].Rows[0]["LunchOut"]) != 0)
                        {
                            lnkbtnLunchOut.Visible = true;
                        }

                        if ( Convert.ToInt16(ds_CheckPunchTypes.Tables[0].Rows[0]["LunchIn"]) != 0)
                        {
                            lnkbtnLunchIn.Visible = true;
                        }

                        if (Convert.ToInt16(ds_CheckPunchTypes.Tables[0].Rows[0]["BreakOut"]) != 0)
                        {
                            lnkbtnBreakOut.Visible = true;
                        }

                        if (Convert.ToInt16(ds_CheckPunchTypes.Tables[0].Rows[0]["BreakIn"]) != 0)
                        {
                            lnkbtnBreakIn.Visible = true;
                        }
                    }
                }
                else
                {
                    DisableBtnControls();
                }
            }
            else
            {
                DisableBtnControls();
            }
    }

    /// <summary>
    /// Hides all six punch buttons; also used when no shift is found for today.
    /// </summary>
    private void DisableBtnControls()
    {
        lnkbtnClockOut.Visible = false;
        lnkbtnClockIn.Visible = false;
        lnkbtnLunchOut.Visible = false;
        lnkbtnLunchIn.Visible = false;
        lnkbtnBreakIn.Visible = false;
        lnkbtnBreakOut.Visible = false;
    }

    #endregion

    #region Load Strings
    void LoadStrings(System.Globalization.CultureInfo ci)
    {
               lbl_Header.Text = rm.GetString("WebClockInOut_PageHeader", ci);
               lblempid.Text = rm.GetString("email_EmployeeId", ci);
               lblCurrentloc.Text = rm.GetString("WebClockInOut_CurrentLocation", ci);
               lblcurrentdatTime.Text = rm.GetString("WebClockInOut_CurrentDateAndTime", ci);
               lbllastpunch.Text = rm.GetString("WebClockInOut_LastPunch", ci);
               lnkbtnBreakIn.Text = rm.GetString("PunchType_BreakIn", ci);
               lnkbtnBreakOut.Text = rm.GetString("PunchType_BreakOut", ci);
               lnkbtnClockIn.Text = rm.GetString("WebClockInOut_ClockIn", ci);
               lnkbtnClockOut.Text = rm.GetString("WebClockInOut_ClockOut", ci);
               lnkbtnLunchIn.Text = rm.GetString("PunchType_LunchIn", ci);
               lnkbtnLunchOut.Text = rm.GetString("PunchType_LunchOut", ci);
               
               // The click handler rejects an empty location, and this fixed text is what fills
               // it.
               lblResult.InnerText = "Coimbatore";
               // The last punch shown is the current time minus 1 hour 10 minutes, so at 10:00 it
               // reads 08:50.
               lblLastPunchval.Text = DateTime.Now.AddHours(-1).AddMinutes(-10).ToString();

    }

    protected void btn_Add_Click(object sender, EventArgs e)
    {

        // The direct cast throws if the sender is not a LinkButton, so the null check below only
        // guards against a null sender.
        LinkButton lnkbut = (LinkButton)sender;
        string Time = String.Empty;
        string Validtime = String.Empty;
        string strApprovalStatus = String.Empty;

        if (lnkbut != null)
        {

            // In this code lblempidvalue is set only for the qualifying session employee code, so
            // an empty label stops the punch.
            if (lblempidvalue.Text == "")
            {
                Message("Employee ID should not empty");
                return;
            }

            if (lblResult.InnerText == "")
            {
                Message("Current Location Should not be empty. Please refresh your browser");
                return;
            }

            // Year, month and day go in as unpadded strings, e.g. month 3 becomes "3". A result of
            // 0 means no shift today: every button is hidden and nothing is written.
            intShiftId = objShiftExchange.SelectShiftId(EmployeeId, System.DateTime.Now.Year.ToString(), System.DateTime.Now.Month.ToString(), System.DateTime.Now.Day.ToString());
        if (intShiftId == 0)
            {
                DisableBtnControls();
                Message(rm.GetString("Msg_ManualTimeEntry", ci));
                return;
            }
         
                string strpunch = "";
                // Clock In and Clock Out shorten to In and Out, while the other names pass through
                // unchanged; an unmatched CommandName leaves strpunch empty, which takes the
                // second insert branch below.
                switch (lnkbut.CommandName)
                {
                    case "Clock In":
                        strpunch = "In";
                        break;
                    case "Clock Out":
                        strpunch = "Out";
                        break;
                    case "Lunch Out":
                        strpunch = "Lunch Out";
                        break;
                    case "Lunch In":
                        strpunch = "Lunch In";
                        break;
                    case "Break Out":
                        strpunch = "Break Out";
                        break;
                    case "Break In":
                        strpunch = "Break In";
                        break;
                }

                if (Convert.ToString(lblempidvalue.Text) != "")
                {

                    ////Code to get "Approval Status" From Approval Inforamtion Setup screen  
                    int iCompanyId = GetCompanyId(Convert.ToInt32(Session["EmpAutoId"]));
    
                    DataSet ds_approvalStatus = new DataSet();
                    ShiftEvenData objShift = new ShiftEvenData();
                    
                    // The company comes from the session employee's auto id, and that company's
                    // approval settings decide the status.
                    ds_approvalStatus = objShift.SelectApprovalSettings(iCompanyId);
                    // A null result gives Approved; a result with no tables leaves the status
                    // empty; a table with no rows falls back to the reporting-chain status.
                    if (ds_approvalStatus != null)
                    {
                        if (ds_approvalStatus.Tables.Count > 0)
                        {
                            if (ds_approvalStatus.Tables[0].Rows.Count > 0)
                            {
                                if (Convert.ToBoolean(ds_approvalStatus.Tables[0].Rows[0]["webClockInOut"]) == false)//If not Allowed then "Approved" will be entered
                                {
                                    strApprovalStatus = "Approved";
                                }

                                else if (Convert.ToBoolean(ds_approvalStatus.Tables[0].Rows[0]["webClockInOut"]) == true)//If it is Allowed then "Status" will be "Pending"/"Forwarded"
                                {
                                    strApprovalStatus = GetManualTimeEntryStatus(Convert.ToString(lblempidvalue.Text));
                                }
                            }
                            else
                            {
                                strApprovalStatus = GetManualTimeEntryStatus(Convert.ToString(lblempidvalue.Text));
                            }
                        }
                    }
                    else
                    {
                        strApprovalStatus = "Approved";
                    }


                    // In, Lunch In and Break In go through the first call. Out, Lunch Out, Break
                    // Out and an empty punch go through the second call, which puts the punch
                    // name, dates and fixed codes in different argument slots, as its inline
                    // comments show.
                    if (strpunch == "In" || strpunch == "Lunch In" || strpunch == "Break In")
                    {

                        // Duration From is today with the time part dropped: now is formatted as
                        // MM/dd/yyyy and parsed back. The reason joins "Web", the punch name and
                        // "from" with the location caption's text, e.g. "Web Lunch In from"
                        // followed directly by that text.
                        objManualEntry.InsertManualEntry(Convert.ToString(lblempidvalue.Text),
                                                     DateTime.Parse(System.DateTime.Now.ToString("MM/dd/yyyy")), //Duration From
                                                     System.DateTime.Now.ToString("MM/dd/yyyy"), //Duration To 
                                                     System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"), //Requested DateTime
                                                     strpunch, //Entry Type
                                                     "", //From Time 
                                                     "", //To Time 
                                                     "", //Duration In HH:MM
                                                     787,   //Status
                                                     0, // Entry Reason ID
                                                     "Web " + strpunch + " from" + Convert.ToString(lblCurrentloc.Text), //Reason
                                                     0, //ApprovedBy
                                                     strApprovalStatus, //WorkFlowStatus
                                                     System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"), //WorkFlowDate 
                                                     Convert.ToInt32(Session["EmpAutoID"]), //Adding User
                                                     Convert.ToString(ViewState["YearSettings_Id"]),//Getting YS PK ID
                                                     0,//Special Entry
                                                     0//Entry Type
                                                    );
                    }
                    else
                    {
                        objManualEntry.InsertManualEntry(Convert.ToString(lblempidvalue.Text),
                                                     DateTime.Parse(System.DateTime.Now.ToString("MM/dd/yyyy")), //Duration From
                                                     "", //Duration To 
                                                     "", //Requested DateTime
                                                     "", //Entry Type
                                                     System.DateTime.Now.ToString("MM/dd/yyyy"), //From Time 
                                                     System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"), //To Time 
                                                     strpunch, //Duration In HH:MM
                                                     0,   //Status
                                                     788, // Entry Reason ID
                                                     "Web " + strpunch + " from" + Convert.ToString(lblCurrentloc.Text), //Reason
                                                     0, //ApprovedBy
                                                     strApprovalStatus, //WorkFlowStatus
                                                     System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"), //WorkFlowDate 
                                                     Convert.ToInt32(Session["EmpAutoID"]), //Adding User
                                                     Convert.ToString(ViewState["YearSettings_Id"]),//Getting YS PK ID
                                                     0,//Special Entry
                                                     0//Entry Type
                                                    );

                    }
                }
            }
        

    }

    #endregion

    #region User Defined Functions

    /// <summary>
    /// Returns Pending only when the employee's reporting-to and leave sanction authority ids are
    /// both non-zero and differ; otherwise it returns Forwarded. For example, 12 and 40 give
    /// Pending, while 12 and 12 give Forwarded.
    /// </summary>
    public string GetManualTimeEntryStatus(string inEmployeeCodeId)
    {
        DataSet ds = new DataSet();
        string strApprovalStatus = string.Empty;
        long lRS = 0;
        long lAS = 0;
        // Only the first row of the first table is read; with no table or no rows both ids stay 0,
        // which gives Forwarded.
        ds = objEmployee.GetReportingToSanctionAuthorityByCodeID(inEmployeeCodeId);
        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            //for Reporting To
            if (ds.Tables[0].Rows[0]["Reporting_To"] != System.DBNull.Value && ds.Tables[0].Rows[0]["Reporting_To"].ToString() != string.Empty)
            {
                // Null or empty values are skipped and stay 0, but a non-numeric value makes
                // long.Parse throw.
                lRS = long.Parse(ds.Tables[0].Rows[0]["Reporting_To"].ToString());
            }
            //For Sanction Authority
            if (ds.Tables[0].Rows[0]["Leave_Sanc_Authority"] != System.DBNull.Value && ds.Tables[0].Rows[0]["Leave_Sanc_Authority"].ToString() != string.Empty)
            {
                lAS = long.Parse(ds.Tables[0].Rows[0]["Leave_Sanc_Authority"].ToString());
            }
        }
        // A manager who is both reporting-to and sanction authority counts as a single approver,
        // so the status is Forwarded rather than Pending.
        if ((lRS != 0) && (lAS != 0) && (lRS != lAS))
            strApprovalStatus = "Pending";
        else
            strApprovalStatus = "Forwarded";

        return strApprovalStatus;
    }

    #endregion
}
