/*
 * Lets a user reprocess attendance data for a chosen date range and a list of employees staged in
 * a per-user store. The list is keyed by the logged-in user's id and shown in grv_Employees.
 * Page_Load loads localized strings and session settings, and on a first visit it clears the
 * staged list unless the request returns from the add-employee popup. btn_Save_Click checks the
 * inputs, and the Page.IsValid check runs the CheckStartDate and CheckToDate validators. It then
 * parses both dates through DateConvertion and calls ShiftAllocation, which runs four reprocessing
 * calls and an audit update. On success the staged list is emptied and the page reloads itself.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Data ;
using System.Text ;
using System.Data.SqlClient;
using System.Data.OleDb;
using BusinessAccessLayer;

public partial class Transactions_TA_UI_Transaction_DataReprocessing : Base.BasePage
{
    #region Variable Declaration

    ShiftRoasterEventData objShiftRoaster = new ShiftRoasterEventData();
    /// <summary>
    /// Gateway for every staged-list operation on this page (select, delete one, delete all) and
    /// for the reprocessing and audit calls.
    /// </summary>
    ShiftAllocationEvendata objShiftAllocation = new ShiftAllocationEvendata();
    cls_Common objcls_Common = new cls_Common();
    ShiftPatternEventData objShiftPatternOverLap = new ShiftPatternEventData();

    DataSet dsOverLapping = new DataSet();
    DataSet ds_Empdetails = new DataSet();
    DataSet ds_ShiftAllocdetails = new DataSet();
    DataSet ds = new DataSet();
    DataSet ds_ShiftPattern = new DataSet();
    DataTable dtEmpDetails = new DataTable();
    DataTable dtMonthYear = new DataTable();
    StringBuilder strOverLappedEmployeeIds = new StringBuilder();

    /// <summary>
    /// "T" until ShiftAllocation catches an exception and sets "F"; btn_Save_Click reads it right
    /// after that call to decide whether to show the success alert.
    /// </summary>
    string gstrIsValid = "T";
    ResourceManager rm;
    CultureInfo ci;
    int gintUserId;
    string gstrDateFormat;
    bool chkShiftAllocationExists;
    int gintCompanyId;
    string gstrUserGroupName = string.Empty;
    string strToDate = string.Empty;
    string strStartDate = string.Empty;
    string strAlert = string.Empty;
    cls_Common objClassCommon = new cls_Common();
    DataSet dsYear = new DataSet();
    string strYearStartDate = string.Empty;
    string strYearEndDate = string.Empty; 

    bool IsUnOverlappedEmployeeExists;
    int PatternDaysCount; 
    
    #endregion

    /// <summary>
    /// Typed view of the request's profile object.
    /// </summary>
    protected DefaultProfile Profile
    {
        get
        {
            return ((DefaultProfile)(this.Context.Profile));
        }
    }

    /// <summary>
    /// Typed view of the running application instance.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    #region Page Events

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // The resource base name comes from the session's active language and is loaded from
        // App_GlobalResources; rm and ci serve LoadStrings and every alert text.
        string CheckCalendar =Convert.ToString( Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(CheckCalendar, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        this.site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        // Requires EmpAutoID in session: a missing value throws here, before anything else in the
        // page runs.
        gintUserId = int.Parse(Session["EmpAutoID"].ToString());
        // A HiddenField renders its value into the page, so the session's IDateFormat is available
        // to the browser.
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);

        // Only the first row's FromDate and ToDate are read, then formatted with the session's
        // MDateFormat.
        dsYear = objClassCommon.GetYearsetting();

        if (dsYear.Tables[0].Rows.Count > 0)
        {
            strYearStartDate = DateTime.Parse(Convert.ToString(dsYear.Tables[0].Rows[0]["FromDate"])).ToString(Session["MDateFormat"].ToString());
            strYearEndDate = DateTime.Parse(Convert.ToString(dsYear.Tables[0].Rows[0]["ToDate"])).ToString(Session["MDateFormat"].ToString());

            dsYear.Dispose();
        }

        if (!Page.IsPostBack)
        {
            base.CheckPages(203);  
            
            objcls_Common.menu("ShiftTransaction", "203");

            // The popup flag is used once: it is cleared here so a later fresh visit wipes the
            // staged list again.
            if (Session["CheckRecordsAddInPopUP"] != null)
            {
                Session["CheckRecordsAddInPopUP"] = null;
            }
            else
            {
                // Fresh visit: deletes this user's staged employees and clears currentSession, so
                // the company lookup below is skipped.
                objShiftAllocation.DeleteEmpShiftDetails(gintUserId);
                Session["EmpDetails"] = null;
                Session["currentSession"] = null;
            }

            fillEmployee();

            // Only reachable when returning from the popup, because the else branch above nulls
            // currentSession; the LevelID of the first parent row becomes gintCompanyId.
            if (Session["currentSession"] != null && Session["currentSession"].ToString() != string.Empty)
            {
                org_levelsEventData objOrgLevels = new org_levelsEventData();
                objOrgLevels.GetOrgParentLevels_FromID(Convert.ToInt32(Session["currentSession"]));
                DataSet dsChild = new DataSet();
                dsChild = objOrgLevels.GetOrgParentLevels();

                if (dsChild != null && dsChild.Tables[0].Rows.Count > 0)
                {
                    int intLevelId = Convert.ToInt32(dsChild.Tables[0].Rows[0]["LevelID"].ToString());

                    gintCompanyId = intLevelId;
                }
            }
        }

        // Read on every request, postbacks included, because the date validators test this value
        // and page fields do not survive between requests.
        if (Session["UserGroupName"] != null)
        {
            gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        }
    }

    #endregion

    #region Functions
    /**************************************************fillEmployee**************************************************/

    private void fillEmployee()
    {
        // Rebinds from the store on each call because the grid keeps no data source across
        // postbacks; both branches bind the same result, so an empty table shows the grid's empty
        // state.
        Session["previousCompanyId"] = Session["currentSession"];
        ds = objShiftAllocation.SelectEmployeeDetails(gintUserId);

        if (ds != null && ds.Tables[0].Rows.Count > 0)
        {
            grv_Employees.DataSource = ds;
            grv_Employees.DataBind();
        }
        else
        {
            grv_Employees.DataSource = ds;
            grv_Employees.DataBind();
        }
    }
        
    public void CheckStartDate(object s, ServerValidateEventArgs e)
    {
        // SuperAdmin or a session HasSpecialRights of "True" skips the past-date rule entirely.
        if (gstrUserGroupName == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
        {
            e.IsValid = true;
            return;
        }

        if (txt_StartDate.Text != string.Empty)
        {
            // Text shorter than 10 characters passes here; btn_Save_Click rejects it earlier with
            // its own message.
            if (txt_StartDate.Text.Length >= 10)
            {
                string strDate = string.Empty;
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

                strDate = objcls_Common.DateConvertion(gstrDateFormat, txt_StartDate.Text);

                DateTime dtmNow = DateTime.UtcNow;
                DateTime dtselectstart = DateTime.Parse(strDate);

                // Whole days between now (UTC) and the parsed start date, truncated. Example: now
                // is 10 Mar 09:00 and the start is 10 Mar 00:00, giving 0.375 days, so Days is 0
                // and the date is valid. A start of 9 Mar 00:00 gives 1.375 days, so Days is 1 and
                // the date is rejected.
                TimeSpan NoOfDays = dtmNow.Subtract(dtselectstart);
                int Declare = NoOfDays.Days;

                if (Declare <= 0)
                {
                    e.IsValid = true;
                    return;
                }
                else
                {
                    strAlert = string.Empty;
                    strAlert = "alert('" + rm.GetString("Validator_ShiftAllocation_ScheduleFrom", ci) + "')";
                    // Besides failing validation, an alert is registered so the message shows even
                    // inside the partial-page update.
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strAlert, true);
                    e.IsValid = false;
                    return;
                }
            }
            else
            {
                e.IsValid = true;
                return;
            }
        }
        else
        {
            e.IsValid = true;
        }
    }

    public void CheckToDate(object s, ServerValidateEventArgs e)
    {
        // Same rules as CheckStartDate, applied to the To date with its own message.
        if (gstrUserGroupName == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
        {
            e.IsValid = true;
            return;
        }

        if (txt_ToDate.Text != string.Empty)
        {
            if (txt_ToDate.Text.Length >= 10)
            {
                string strDate = string.Empty;
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

                strDate = objcls_Common.DateConvertion(gstrDateFormat, txt_ToDate.Text);

                DateTime dtmNow = DateTime.UtcNow;
                DateTime dtselectto = DateTime.Parse(strDate);

                TimeSpan NoOfDays = dtmNow.Subtract(dtselectto);
                int Declare = NoOfDays.Days;

                if (Declare <= 0)
                {
                    e.IsValid = true;
                    return;
                }
                else
                {
                    strAlert = string.Empty;
                    strAlert = "alert('" + rm.GetString("Validator_ShiftAllocation_ScheduleTo", ci) + "')";
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strAlert, true);
                    e.IsValid = false;
                    return;
                }
            }
            else
            {
                e.IsValid = true;
                return;
            }
        }
        else
        {
            e.IsValid = true;
        }
    }

    #region ShiftAllocation
    /// <summary>
    /// ShiftAllocation
    /// </summary>
    private void ShiftAllocation(DateTime dtmStartDate, DateTime dtmToDate)
    {
        try
        {
            // The four reprocess calls run in this order with the logged-in user's id; if one
            // throws, the later ones are skipped and the earlier ones are not undone here.
            objShiftAllocation.ShiftAllocationReprocess_ProcessedData(dtmStartDate, dtmToDate, Session["EmpAutoID"].ToString());
            objShiftAllocation.ShiftAllocationReprocess_ClockDetails(dtmStartDate, dtmToDate, Session["EmpAutoID"].ToString());
            objShiftAllocation.ShiftAllocationReprocess_ManualEntry(dtmStartDate, dtmToDate, Session["EmpAutoID"].ToString());
            objShiftAllocation.ShiftAllocationReprocess_RawData(dtmStartDate, dtmToDate, Session["EmpAutoID"].ToString());

            // Log for audit trail
            objShiftAllocation.AuditTrailUpdate(dtmStartDate, dtmToDate, Convert.ToInt32(Session["EmpAutoID"].ToString()));
            
        }
        catch (Exception ex)
        {
            // The exception text is written straight into the response and is not rethrown. The
            // flag tells the caller not to show the success alert.
            Response.Write(ex.ToString());
            gstrIsValid = "F";
            return;
        }

        // This runs only when reprocessing succeeded, so the user's selection is kept on failure.
        objShiftAllocation.DeleteEmpShiftDetails(gintUserId);
        Session["EmpDetails"] = null;
    }
    #endregion

    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("DataReprocessing", ci);
        lbl_ScheduleFrom.Text = rm.GetString("ShiftAllocation_ScheduleFrom", ci);
        lbl_ScheduleTo.Text = rm.GetString("ShiftAllocation_ScheduleTo", ci);
        lbl_SelectedEmployees.Text = rm.GetString("ShiftAllocation_SelectedEmployees", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        CustomValidator1.ErrorMessage = rm.GetString("Validator_ShiftAllocation_ScheduleFrom", ci);
        CustomValidator3.ErrorMessage = rm.GetString("Validator_ShiftAllocation_ScheduleTo", ci);
        // Button captions get two non-breaking spaces in front; columns 2 and 3 must exist in the
        // grid markup or the header assignments below throw.
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        lblLoading.Text = rm.GetString("ProgressBarText", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        grv_Employees.Columns[2].HeaderText = rm.GetString("email_EmployeeId", ci);
        grv_Employees.Columns[3].HeaderText = rm.GetString("email_EmployeeName", ci);
        lblSelectEmployee.Text = rm.GetString("lblSelectEmployee", ci);

    }

    #region Button Events
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        // Checks run from cheapest to costliest: staged rows, empty text, length under 10, then
        // the server validators through Page.IsValid.
        if (grv_Employees.Rows.Count == 0)
        {
            lblError.Text = rm.GetString("Alert_ClickAddButtontoselectEmployeesforShiftAllocation", ci);
            btn_Add.Focus();
            return;
        }
        if(txt_StartDate.Text == "")
        {
            lblError.Text = rm.GetString("Alert_ScheduleFromcannotbeEmpty", ci);
            return;
        }
        if(txt_ToDate.Text == "")
        {
            lblError.Text = rm.GetString("Alert_ScheduleFromcannotbeEmpty", ci);
            return;
        }

        if (txt_StartDate.Text.Length < 10)
        {
            lblError.Text = rm.GetString("Alert_InvalidScheduleFromDate", ci);
            return;
        }

        if (txt_ToDate.Text.Length < 10)
        {
            lblError.Text = rm.GetString("Alert_InvalidScheduleToDate", ci);
            return;
        }

        if (!Page.IsValid)
        {
            return;
        }

        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        strStartDate = objcls_Common.DateConvertion(gstrDateFormat, txt_StartDate.Text);
        strToDate = objcls_Common.DateConvertion(gstrDateFormat, txt_ToDate.Text);

        DateTime dtmtStartDate = DateTime.Parse(strStartDate);
        DateTime dtmToDate = DateTime.Parse(strToDate);

        // Equal dates give 0 and are allowed. A To date of 04 with a start of 05 in the same month
        // gives a negative result, so an alert is shown and nothing is processed.
        int intComp = dtmToDate.CompareTo(dtmtStartDate);

        if (intComp < 0)
        {
            strAlert = string.Empty;
            strAlert = "alert('" + rm.GetString("Msg_ScheduleFromDateshouldbelesserthantheScheduleToDate", ci) + "')";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strAlert, true);
            return;
        }

        // Re-reads the staged list from the store just before reprocessing.
        ds = objShiftAllocation.SelectEmployeeDetails(gintUserId);
        dtEmpDetails = ds.Tables[0];

        ShiftAllocation(dtmtStartDate, dtmToDate);

        if (gstrIsValid == "F")
        {
            return;
        }

        // The script carries its own tags, hence false for addScriptTags. location.replace reloads
        // the page without a history entry, so the next load is a fresh visit.
        string strScript = "<script language='javascript' type='text/javascript'>"; 
        strScript = strScript + "alert('" + rm.GetString("Alert_DataReprocessingsavedSuccessfully", ci) + "');location.replace('TA_UI_Transaction_DataReprocessing.aspx');";
        strScript += " </script>";

        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);

        txt_StartDate.Text = string.Empty;
        txt_ToDate.Text = string.Empty;
    }
    /*****************************************************btn_Cancel_Click****************************************************/

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        // Discards the staged selection before leaving so it does not reappear on the next visit.
        objShiftAllocation.DeleteEmpShiftDetails(gintUserId);
        Session["EmpDetails"] = null;
        Response.Redirect("TA_UI_Transaction_ShiftAllocation.aspx");
    }
    /***************************************************grv_Employees_PageIndexChanging************************************************/

    protected void grv_Employees_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // Paging needs a rebind because the grid's data is not kept between postbacks.
        grv_Employees.PageIndex = e.NewPageIndex;
        fillEmployee();
    }
    /***************************************************grv_Employees_RowDeleting****************************************************/

    protected void grv_Employees_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // Both ids come from labels in the row's template; e.RowIndex is the row's position on the
        // current grid page.
        Label lblEmpId = (Label)grv_Employees.Rows[e.RowIndex].FindControl("lbl_EmpAutoId");
        Label lbllogid = (Label)grv_Employees.Rows[e.RowIndex].FindControl("lbl_LoginEmployeeId");

        // The row is removed from the store first, then the grid is rebound, so the page shows
        // what the store now holds.
        objShiftAllocation.DeleteEmpDetails(Convert.ToInt32(lblEmpId.Text), Convert.ToInt32(lbllogid.Text));
        fillEmployee();
    }
        
    /*****************************************************grv_Employees_RowDataBound**************************************************/

    protected void grv_Employees_RowDataBound(object sender, GridViewRowEventArgs e)
    {


        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            LinkButton lblDelete = new LinkButton();
            // The first control in cell 0 is taken to be the row's delete LinkButton; the cast
            // throws if it is not one.
            lblDelete = (LinkButton)e.Row.Cells[0].Controls[0];

            e.Row.Cells[0].BorderColor = System.Drawing.Color.White;
            // Only the default "Delete" caption is replaced with the localized text, so a caption
            // set elsewhere is left as it is.
            if (lblDelete.Text == "Delete")
            {
                lblDelete.Text = rm.GetString("btn_Delete", ci);
            }
        }

        if (e.Row.RowType == DataControlRowType.Header)
        {
            // The header cell of the delete column gets the same white border as its data cells.
            e.Row.Cells[0].BorderColor = System.Drawing.Color.White;
        }
    }
    #endregion

    #endregion    
}
