/*
 * Manages geofence allocations. A user collects employees into a staging list kept per user (keyed
 * by the session's EmpAutoID), picks a fence and a date range, and saves one allocation row per
 * employee. Existing allocations are listed in a DevExpress grid that can be searched and
 * exported, and fence points are drawn on a map by client script. On the first request, Page_Load
 * decides whether to keep or reset the staging list, then binds both grids; saving walks the
 * staging rows, inserts each one, then clears the form and rebinds the allocation grid. The
 * ResourceManager and culture are rebuilt per request, and hidden fields carry coordinates to the
 * browser.
 */
using Base;
using DataAccessLayer;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Drawing;
using System.Text;
using System.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
public partial class Masters_TA_Master_UI_GeoFencingAllocation : BasePage
{
    /// <summary>
    /// Built in Page_Load from the session language and rebuilt in GridView1_HtmlRowCreated; every
    /// localized message in this class reads through it.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    int gintCompanyId;
    ManualEntryEventData objManualTimeEntry = new ManualEntryEventData();
    /// <summary>
    /// Set only inside btn_Save_Click's loop, from the converted save dates, and then sent to the
    /// insert.
    /// </summary>
    private string strStartDate = string.Empty;
    private string strToDate = string.Empty;
    cls_Common objcls_Common = new cls_Common();
    cls_Common objClassCommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    ShiftAllocationEvendata objShiftAllocation = new ShiftAllocationEvendata();
    ShiftAllocationEvendata objShiftAllocationgride = new ShiftAllocationEvendata();
    ShiftAllocationEvendata objFencingInsert = new ShiftAllocationEvendata();
    Geofencing objGeo = new Geofencing();
    DataSet ds = new DataSet();
    DataTable dtable = new DataTable();
    string gstrDateFormat;
    Geofencing objgeo = new Geofencing();
    string source_Language;
    /// <summary>
    /// Read from the session on every Page_Load. It decides who sees UpdatePanel1 and whose staging
    /// list is loaded, deleted and saved.
    /// </summary>
    int gintUserId;

    protected override void Page_Load(object sender, EventArgs e)
    {
        // Only the first request fills the fence list. On postbacks the items come back from view
        // state, so the user's selection survives until btn_Save_Click reads it.
        if (!IsPostBack)
        {
            ddlFencing();
        }
        base.Page_Load(sender, e);
        gintUserId = Convert.ToInt32(Session["EmpAutoID"]);

        // Only the user whose id is exactly 1 sees UpdatePanel1. For everyone else it is hidden,
        // so nothing inside it is rendered.
        if (gintUserId != 1)
        {
            UpdatePanel1.Visible = false;
        }

        GridView1.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        #region LoadString
        // The session language names the resource set to load from App_GlobalResources; the
        // culture argument only picks the variant within it.
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);

        rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));

        grv_Employees.Columns[2].HeaderText = rm.GetString("email_EmployeeId", ci);
        grv_Employees.Columns[3].HeaderText = rm.GetString("email_EmployeeName", ci);

        #endregion

        // Taken from the request thread. Everything below this point, including the alert texts
        // and LoadStrings, is localized with this culture.
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // Client scripts are registered only on the first request, so full postbacks do not load
        // the map script again.
        if (!Page.IsPostBack)
        {     
            StringBuilder str1 = new StringBuilder();

            StringBuilder str= new StringBuilder();
     
            // The app setting is used as-is as the script src. It must hold the full map script
            // URL, including the key, or loadMapControl and FencingPolygon will have nothing to
            // run on.
            str.Append("<script type='text/javascript' src='" + ConfigurationManager.AppSettings["googleMapKey"].ToString() + "'></script>");

            Page.ClientScript.RegisterStartupScript(GetType(), "scriptsKey", str.ToString());
                 
            // Registered after the map script tag, so loadMapControl runs once that library is on
            // the page.
            string loadScript = "";
            loadScript += "<script language='javascript'>";
            loadScript += "loadMapControl();";
            loadScript += "</script>";
            Page.RegisterStartupScript("MaxLengthh", loadScript);

            // The signed-in user's own id is placed in the hidden field, so the first map drawn
            // shows that user's fence for today.
            hdnEmployeeId.Value = Convert.ToString(Session["EmpAutoId"]);
            EmployeeAlocatedFecningLocation(hdnEmployeeId);

            CheckPages(325);
            objClassCommon.menu("Geofencing", "325");

            Userrights();
            LoadStrings(ci);
            BindControlsBasedOnLicense();

            // Each localized text is wrapped in single quotes inside the JavaScript call. A
            // resource value that contains an apostrophe would end the string early and break the
            // script.
            string checkScript = "";
            checkScript += "<script language='javascript'>";
            checkScript += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            checkScript += "SetAlertMessages('";
            checkScript += rm.GetString("Alert_Holiday_SelectHolidayType", ci) + "','";
            checkScript += rm.GetString("Alert_Fromdate", ci) + "','";
            checkScript += rm.GetString("Alert_ToDate", ci) + "','";
            checkScript += rm.GetString("Alert_Holiday_FillDescription", ci) + "','";
            checkScript += rm.GetString("Alert_EnterToDate", ci) + "','";
            checkScript += rm.GetString("Alert_ConfirmSave", ci) + "');";
            checkScript += "SetAlertMessages('";
            checkScript += rm.GetString("Alert_FillDetails", ci) + "','";
            checkScript += rm.GetString("Alert_FillFromToDate", ci) + "');";
            checkScript += "SetAlertCheckDate('";
            checkScript += rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','";
            checkScript += rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','";
            checkScript += rm.GetString("Alert_Invalidyearentry", ci) + "','";
            checkScript += rm.GetString("Alert_Invalidmonthentry", ci) + "','";
            checkScript += rm.GetString("Alert_Invaliddateentry", ci) + "','";
            checkScript += rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','";
            checkScript += rm.GetString("Alert_Entertime", ci) + "','";
            checkScript += rm.GetString("Alert_Invalidvalueforhours", ci) + "','";
            checkScript += rm.GetString("Alert_Invalidvalueforminites", ci) + "','";
            checkScript += rm.GetString("Alert_Invalidtimeformat1", ci) + "','";
            checkScript += rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','";
            checkScript += rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','";
            checkScript += rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','";
            checkScript += rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','";
            checkScript += rm.GetString("Alert_Invalidvalueforhours", ci) + "','";
            checkScript += rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
            checkScript += "</script>";
            Page.RegisterStartupScript("SetAlertMessages", checkScript);
        }
        // Refreshed on every request so client-side date checks always use the session's format.
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);

        int intIndividualUser;

        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));

        // Any count of 1 or more marks an individual user, and the swipe-card and name rows are
        // hidden for them.
        if (intIndividualUser >= 1)
        {
            trSwipeCardNo.Visible = false;
            trEmpName.Visible = false;
        }

        if (!Page.IsPostBack)
        {
            objcls_Common.menu("Geofencing","325");
            // A set flag means the page is returning from the employee picker. The flag is cleared
            // and the staging list is kept. Otherwise this is a fresh visit: the user's staging
            // rows are deleted and the related session keys are reset.
            if (Session["CheckRecordsAddInPopUP"] != null)
            {
                Session["CheckRecordsAddInPopUP"] = null;
            }
            else
            {
                objShiftAllocation.DeleteEmpShiftDetails(gintUserId);
                Session["EmpDetails"] = null;
                Session["currentSession"] = null;
            }

            // Binds after any reset, so a fresh visit shows an empty staging grid.
            fillEmployee();
            GridGEncingLoad();
        }
    }


    /// <summary>
    /// Loads the allocation grid with no name or id filter and a window from 100 years before today
    /// to 100 years after it.
    /// </summary>
    private void GridGEncingLoad()
    {
        string employeename = "";
        string employeeid = "";
        System.DateTime FDate;
        System.DateTime TDate;

        FDate = DateTime.Today.AddYears(-100);
        TDate = DateTime.Today.AddYears(100);

        DataSet ds = new DataSet();

        ds = objShiftAllocationgride.SelectGeoFencingGrid(employeename, FDate, TDate, employeeid);
        GridView1.DataSource = ds;
        GridView1.DataBind();
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("../Transactions/TA_UI_Transactions_ManualTimeEntryAdd.aspx");
    }

    protected void btn_Clear_Click(object sender, EventArgs e)
   { }

    /// <summary>
    /// Searches allocations. An empty id or name text box is sent as an empty string, and both
    /// dates are required.
    /// </summary>
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        string EmpAutoID = "";
        string EmployeeName = "";
        // The search boxes are always read as day/month/year here, whatever the session's
        // MDateFormat is.
        gstrDateFormat = "dd/MM/yyyy";

        if (txtEmployeeId.Text != "")
        {
            EmpAutoID = txtEmployeeId.Text;
        }
        else
        {
            EmpAutoID = "";
        }

        if (txt_EmpName.Text != "")
        {
            EmployeeName = txt_EmpName.Text;
        }
        else
        {
            EmployeeName = "";
        }
        // Stops when either date is missing, so DateConvertion and Convert.ToDateTime only ever
        // receive two filled values.
        if (txtStartDate.Text == "" || txtEndDate.Text == "")
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_FillFromToDate", ci) + "');", true);
            return;
        }
        string strStartdate = objcls_Common.DateConvertion(gstrDateFormat, txtStartDate.Text);
        string strtodate = objcls_Common.DateConvertion(gstrDateFormat, txtEndDate.Text);
     
        DataSet ds = new DataSet();

        // Convert.ToDateTime parses the converted text with the current culture, so the text
        // DateConvertion returns must be readable in that culture.
        ds = objShiftAllocationgride.SelectGeoFencingGrid(EmployeeName, Convert.ToDateTime(strStartdate), Convert.ToDateTime(strtodate), EmpAutoID);
        DataSet Newds = new DataSet();

      

        GridView1.DataSource = null;
        GridView1.DataSource = ds;
        GridView1.DataBind();
        // The grid lives in UpdatePanel1, so the new data reaches the browser only through this
        // explicit panel update.
        UpdatePanel1.Update();
    }


    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Transactions_ManualTimeEntryList.aspx");
    }

    private void BindControlsBasedOnLicense()
    {
        if (Convert.ToString(Session["packageID"]) != "")
        {
            if (Convert.ToInt32(Session["packageID"]) >= 160)
            {
                if (Convert.ToString(Session["IndividualUsers"]) == "True")
                {
                }
            }
        }
    }

    /// <summary>
    /// Sets the labels and button texts from resources. It runs only on the first request, and the
    /// controls keep the texts through view state afterwards.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        //Label
        lbl_EmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_EmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblTimePeriod.Text = rm.GetString("ShiftExchange_DateRange", ci);
        lblStartDate.Text = rm.GetString("email_FromDate", ci);
        lblEndDate.Text = rm.GetString("email_ToDate", ci);
        // The leading non-breaking spaces add a gap before the button caption.
        btn_Search.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Search", ci);
        btn_Clear.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Clear", ci);

        //Label
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        lblTimePeriod.Text = rm.GetString("ShiftExchange_DateRange", ci);
        lblType.Text = rm.GetString("ManualTimeEntryType", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
    }

    private void Userrights()
    {
       
            // Rights are checked for menu 325 with an empty privilege name, and all privilege
            // columns are then read from the first row.
            ds_Checkuser = objCheckUser.checkRights(325, Convert.ToInt32(Session["userGroup_Id"]), "");

            // A user group with no rights row for this menu is sent to the landing page and goes
            // no further.
            if (ds_Checkuser.Tables[0].Rows.Count > 0)
            {
             

                if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value)
                {
                    // The save button is visible only when addPrv is exactly 1. A null value
                    // leaves the markup's visibility as it is.
                    btn_Save.Visible = Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1;
                }

                if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value)
                {
                    Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]);
                }
                if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value)
                {
                    Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]);
                }
                if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value)
                {
                    if (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
                    {

                    }
                }

            }
            else
            {
                Response.Redirect("TransactionLandingPage.aspx");
            }
            if (!(Convert.ToString(Session["UserGroupName"]) == "SuperAdmin"))
            {
                if (Convert.ToString(Session["HasSpecialRights"]) == "True")
                {
                }
            }
    }
    /// <summary>
    /// Resets the search fields and type filter, and returns the grid to its first page.
    /// </summary>
    private void grid_RestoreDefault()
    {
        txt_EmpName.Text = string.Empty;
        txtEmployeeId.Text = string.Empty;
        txtStartDate.Text = string.Empty;
        txtEndDate.Text = string.Empty;
        txtSwipeCard.Text = string.Empty;
        ddlType.SelectedIndex = 0;
        GridView1.PageIndex = 0;
    }
    /// <summary>
    /// Validates the search dates in the session's MDateFormat. It clears the grid's data source
    /// when exactly one date is given, or when the end date is before the start date.
    /// </summary>
    private void FillGrid_Search()
    {
        string EmpName;
        EmpName = txt_EmpName.Text.Trim();
        txt_EmpName.Text = EmpName;

        string empID;
        empID = txtEmployeeId.Text.Trim();
        txtEmployeeId.Text = empID;
        
        string sFromdate = txtStartDate.Text;
        string sTodate = txtEndDate.Text;
        bool falgcondition = true;
        string sdate;
        sdate = Convert.ToString(Session["MDateFormat"]);
        sFromdate = objClassCommon.DateConvertion(sdate, sFromdate);
        sTodate = objClassCommon.DateConvertion(sdate, sTodate);
        string smachine_device;
        // Single quotes in the swipe-card text are doubled.
        smachine_device = txtSwipeCard.Text.ToString().Trim().Replace("'", "''");

       if (sFromdate == string.Empty && sTodate == string.Empty)
        {
            falgcondition = false;

        }
        else if (sFromdate != string.Empty && sTodate != string.Empty)
        {
            // The two dates are compared by date only, so the same day with different times
            // passes.
            if (Convert.ToDateTime(sTodate).Date < Convert.ToDateTime(sFromdate).Date)
            {
                Message(rm.GetString("Alert_FromDateShouldLesser", ci));
                GridView1.DataSourceID = "";
                return;
            }
            falgcondition = false;
        }
        else
        {
            // Only one of the two dates is filled, so the grid's data source is cleared and
            // nothing more is done.
            GridView1.DataSourceID = "";
            return;
        }

        if (falgcondition == true)
        {
            grid_RestoreDefault();
            return;
        }

        GridView1.PageIndex = 0;

    }
      
    /// <summary>
    /// Used as an event handler for a Label, which it fills with the localized no-records text.
    /// </summary>
    public void GetEmptyText(object sender, EventArgs e)
    {
        Label l = (Label)sender;
        l.Text = rm.GetString("Alert_Norecordsfound", ci);
    }
    /// <summary>
    /// Runs for every grid row. For data rows it localizes the punch types and status, formats the
    /// times, and shortens long reasons.
    /// </summary>
    protected void GridView1_HtmlRowCreated(object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
    {
        base.Page_Load(sender, e);
        if (e.RowType == DevExpress.Web.GridViewRowType.Data)
        {
            // The ResourceManager and culture are rebuilt for each row, so this handler gets its
            // texts whatever order it runs in relative to Page_Load.
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);

            rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;

            Label Label_reason = (Label)GridView1.FindRowCellTemplateControl(e.VisibleIndex, null, "lbl_reason");
            Label lbl_InPunchType = (Label)GridView1.FindRowCellTemplateControl(e.VisibleIndex, null, "lbl_InPunchType");
            // Only the stored English names listed below are translated. Any other text is left as
            // it is.
            if (lbl_InPunchType != null)
            {
                switch (lbl_InPunchType.Text)
                {
                    case "In":
                        lbl_InPunchType.Text = rm.GetString("PunchType_In", ci);
                        break;
                    case "Out":
                        lbl_InPunchType.Text = rm.GetString("PunchType_Out", ci);
                        break;
                    case "Shift In":
                        lbl_InPunchType.Text = rm.GetString("PunchType_ShiftIn", ci);
                        break;
                    case "Shift Out":
                        lbl_InPunchType.Text = rm.GetString("PunchType_ShiftOut", ci);
                        break;
                    case "Break In":
                        lbl_InPunchType.Text = rm.GetString("PunchType_BreakIn", ci);
                        break;
                    case "Break Out":
                        lbl_InPunchType.Text = rm.GetString("PunchType_BreakOut", ci);
                        break;
                    case "Lunch In":
                        lbl_InPunchType.Text = rm.GetString("PunchType_LunchIn", ci);
                        break;
                    case "Lunch Out":
                        lbl_InPunchType.Text = rm.GetString("PunchType_LunchOut", ci);
                        break;
                    case "In Duty":
                        lbl_InPunchType.Text = rm.GetString("PunchType_InDuty", ci);
                        break;
                    case "Out Duty":
                        lbl_InPunchType.Text = rm.GetString("PunchType_OutDuty", ci);
                        break;
                    case "Official In":
                        lbl_InPunchType.Text = rm.GetString("PunchType_OfficialIn", ci);
                        break;
                    case "Official Out":
                        lbl_InPunchType.Text = rm.GetString("PunchType_OfficialOut", ci);
                        break;
                }
            }

            Label lbl_OutPunchType = (Label)GridView1.FindRowCellTemplateControl(e.VisibleIndex, null, "lbl_OutPunchType");
            if (lbl_OutPunchType != null)
            {
                switch (lbl_OutPunchType.Text)
                {
                    case "In":
                        lbl_OutPunchType.Text = rm.GetString("PunchType_In", ci);
                        break;
                    case "Out":
                        lbl_OutPunchType.Text = rm.GetString("PunchType_Out", ci);
                        break;
                    case "Shift In":
                        lbl_OutPunchType.Text = rm.GetString("PunchType_ShiftIn", ci);
                        break;
                    case "Shift Out":
                        lbl_OutPunchType.Text = rm.GetString("PunchType_ShiftOut", ci);
                        break;
                    case "Break In":
                        lbl_OutPunchType.Text = rm.GetString("PunchType_BreakIn", ci);
                        break;
                    case "Break Out":
                        lbl_OutPunchType.Text = rm.GetString("PunchType_BreakOut", ci);
                        break;
                    case "Lunch In":
                        lbl_OutPunchType.Text = rm.GetString("PunchType_LunchIn", ci);
                        break;
                    case "Lunch Out":
                        lbl_OutPunchType.Text = rm.GetString("PunchType_LunchOut", ci);
                        break;
                    case "In Duty":
                        lbl_OutPunchType.Text = rm.GetString("PunchType_InDuty", ci);
                        break;
                    case "Out Duty":
                        lbl_OutPunchType.Text = rm.GetString("PunchType_OutDuty", ci);
                        break;
                    case "Official In":
                        lbl_OutPunchType.Text = rm.GetString("PunchType_OfficialIn", ci);
                        break;
                    case "Official Out":
                        lbl_OutPunchType.Text = rm.GetString("PunchType_OfficialOut", ci);
                        break;
                }
            }

            // The time values are formatted from the raw field values, not from the cell text. An
            // empty value leaves the cell unchanged.
            var ManualTimeEntry_InTime = Convert.ToString(e.GetValue("ManualTimeEntry_InTime"));
            string format = string.Empty;
            string ManualTimeEntry_ITimeFormat = Convert.ToString(Session["ITimeFormat"]);
            // An ITimeFormat of "HH:mm" gives 24-hour time with seconds, so 14:05 becomes
            // "14:05:00". Any other value gives 12-hour time, so the same time becomes "02:05:00
            // PM".
            if (ManualTimeEntry_ITimeFormat == "HH:mm")
            {
                format = "HH:mm:ss";
            }
            else
            {
                format = "hh:mm:ss tt";
            }
            // Convert.ToDateTime reads the value with the current culture. Text that culture
            // cannot parse throws, and the row fails to render.
            if (ManualTimeEntry_InTime != "")
            {
                DateTime start1 = Convert.ToDateTime(ManualTimeEntry_InTime);
                ManualTimeEntry_InTime = start1.ToString(format);
                e.Row.Cells[4].Text = ManualTimeEntry_InTime;
            }
            var ManualTimeEntry_OutTime = Convert.ToString(e.GetValue("ManualTimeEntry_OutTime"));
            if (ManualTimeEntry_OutTime != "")
            {
                ManualTimeEntry_OutTime = Convert.ToDateTime(ManualTimeEntry_OutTime).ToString(format.ToString());
                e.Row.Cells[7].Text = ManualTimeEntry_OutTime;
            }

            // Only the four known status names are translated. Note that "Rejected" uses the
            // btn_Reject key.
            Label statusLabel = (Label)GridView1.FindRowCellTemplateControl(e.VisibleIndex, null, "lbl_status");
            if (statusLabel != null)
            {
                var status = Convert.ToString(statusLabel.Text);

                switch (status)
                {
                    case "Approved":
                        statusLabel.Text = rm.GetString("btn_Approved", ci);
                        break;
                    case "Forwarded":
                        statusLabel.Text = rm.GetString("btn_Forwarded", ci);
                        break;
                    case "Pending":
                        statusLabel.Text = rm.GetString("btn_Pending", ci);
                        break;
                    case "Rejected":
                        statusLabel.Text = rm.GetString("btn_Reject", ci);
                        break;
                }
            }

            // The translation happens first and the length check second, so the 15-character limit
            // applies to the text the user sees.
            if (Label_reason != null)
            {
                if (Label_reason.Text == "Discrepancy Entry")
                {
                    Label_reason.Text = rm.GetString("Discrepancy_Entry", ci);
                }

                // For example, a 20-character reason shows its first 15 characters followed by
                // "...", with the full text as the tooltip. Text of 15 characters or fewer is
                // shown in full and also gets the tooltip.
                if (Convert.ToString(Label_reason.Text).Length > 15)
                {
                    e.Row.Cells[8].Text = Convert.ToString(Label_reason.Text).Substring(0, 15) + "...";
                    e.Row.Cells[8].ToolTip = Convert.ToString(Label_reason.Text);
                    e.Row.Cells[8].Style.Add("Cursor", "Pointer");
                }
                else
                {
                    e.Row.Cells[8].ToolTip = Convert.ToString(Label_reason.Text);
                }
            }
        }
    }

    /// <summary>
    /// Opens the modify page for an entry. The link's CommandName carries the entry id and its
    /// CommandArgument carries the status.
    /// </summary>
    protected void EditLinkButton_Click(object sender, EventArgs e)      
    {
        LinkButton btndelete = sender as LinkButton;
        // Convert.ToInt32 throws if CommandName is not a whole number.
        int autoID = Convert.ToInt32(btndelete.CommandName);
        string status = btndelete.CommandArgument;
     
        // Approved entries can be opened only by SuperAdmin or by users whose HasSpecialRights is
        // exactly "True". Entries in any other status open for everyone.
        if (status == "Approved")
        {
            if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin")
            {
                Response.Redirect("../Transactions/TA_UI_Transactions_ManualTimeEntryModify.aspx?MID=" + autoID);
            }
            else
            {
                if (Convert.ToString(Session["HasSpecialRights"]) == "True")
                {
                    Response.Redirect("../Transactions/TA_UI_Transactions_ManualTimeEntryModify.aspx?MID=" + autoID);
                }
                else
                {
                    Message(rm.GetString("Msg_ApprovedManualTimeEntryCannotbemodified", ci));
                    return;
                }
            }
        }
        else
        {
            Response.Redirect("../Transactions/TA_UI_Transactions_ManualTimeEntryModify.aspx?MID=" + autoID);
        }
    }

    /// <summary>
    /// Deletes an entry under the same rule as editing: approved entries only for SuperAdmin or
    /// users with special rights. Any other status is deleted directly.
    /// </summary>
    protected void btn_delete_Click_1(object sender, EventArgs e)
    {
        LinkButton btndelete = sender as LinkButton;
        int id = Convert.ToInt32(btndelete.CommandName);
        string status = btndelete.CommandArgument;
        string validationScript = string.Empty;

        if (status.ToString() == "Approved")
        {
            if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin")
            {
                // The current user's id is passed along with the entry id.
                objManualTimeEntry.DeleteManualTimeEntry(id, Convert.ToInt32(Session["EmpAutoID"].ToString()));

                validationScript += "<script language='javascript'>";
                validationScript += "alert('" + rm.GetString("Alert_ManualTimeEntryhasbeendeletedsucessfully", ci) + "');";
                // After the alert, location.replace loads the list page without adding a history
                // entry, so Back does not return to this postback.
                validationScript += "location.replace('TA_UI_Transactions_ManualTimeEntry.aspx')";
                validationScript += "</script>";
                Page.RegisterStartupScript("Alert", validationScript);
            }
            else
            {
                if (Convert.ToString(Session["HasSpecialRights"]) == "True")
                {
                    objManualTimeEntry.DeleteManualTimeEntry(id, Convert.ToInt32(Session["EmpAutoID"].ToString()));
                    validationScript += "<script language='javascript'>";
                    validationScript += "alert('" + rm.GetString("Alert_ManualTimeEntryhasbeendeletedsucessfully", ci) + "');";
                    validationScript += "location.replace('TA_UI_Transactions_ManualTimeEntry.aspx')";
                    validationScript += "</script>";
                    Page.RegisterStartupScript("Alert", validationScript);
                }
                else
                {
                    Message(rm.GetString("Alert_ApprovedManualTimeEntryCannotbedeleted", ci));
                    return;
                }
            }
        }
        else
        {
            objManualTimeEntry.DeleteManualTimeEntry(id, Convert.ToInt32(Session["EmpAutoID"].ToString()));
            validationScript += "<script language='javascript'>";
            validationScript += "alert('" + rm.GetString("Alert_ManualTimeEntryhasbeendeletedsucessfully", ci) + "');";
            validationScript += "location.replace('TA_UI_Transactions_ManualTimeEntry.aspx')";
            validationScript += "</script>";
            Page.RegisterStartupScript("Alert", validationScript);
        }
    }
    /// <summary>
    /// Exports the allocation grid. The link's CommandName picks xlsx, pdf or csv, and any other
    /// value writes no file.
    /// </summary>
    protected void lnktbnexcel_Click(object sender, EventArgs e)
    {
        LinkButton lnkbtnresult = (LinkButton)sender;
        DisableControls();
        ASPxGridViewExporter1.Landscape = true;
        ASPxGridViewExporter1.LeftMargin = 10;
        ASPxGridViewExporter1.RightMargin = 10;
        ASPxGridViewExporter1.ExportedRowType = DevExpress.Web.GridViewExportedRowType.All;
        ASPxGridViewExporter1.MaxColumnWidth = 400;
        // The {0:d} short date uses the current culture. Slashes become dashes and all spaces are
        // removed, so the whole name runs together as one word.
        string filename = String.Format("List of Manual Time Entry Records - {0:d}", DateTime.Now).Replace("/", "-").Replace(" ", "");

        ASPxGridViewExporter1.FileName = filename;
        ASPxGridViewExporter1.PaperKind = System.Drawing.Printing.PaperKind.A3;

        switch (lnkbtnresult.CommandName)
        {
            case "excel":
                ASPxGridViewExporter1.WriteXlsxToResponse();
                break;
            case "pdf":
                ASPxGridViewExporter1.WritePdfToResponse();
                break;
            case "csv":
                ASPxGridViewExporter1.WriteCsvToResponse();
                break;
        }
    }
    void DisableControls()
    {
    }
    protected void Timer1_Tick(object sender, EventArgs e)
    {

    }
    protected void btnImport_Click(object sender, EventArgs e)
    {
       
        Response.Redirect("TA_UI_Transactions_ManualEntryImport.aspx");
    }


    /// <summary>
    /// The grid has no stored data, so it must be rebound after the page index changes or the new
    /// page would be empty.
    /// </summary>
    protected void grv_Employees_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        grv_Employees.PageIndex = e.NewPageIndex;
        fillEmployee();
    }

    /// <summary>
    /// Binds the user's staging list. Both branches bind the same data set, so an empty result
    /// simply shows an empty grid.
    /// </summary>
    private void fillEmployee()
    {

        // The previous value of currentSession is copied into previousCompanyId before the list is
        // loaded.
        Session["previousCompanyId"] = Session["currentSession"];

        // gintUserId selects whose staging list is read, so different users never see each other's
        // picks.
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

    /// <summary>
    /// Fills the fence list with Fencing_Name as the text and FencingId as the value;
    /// btn_Save_Click sends that value as the fence id.
    /// </summary>
    private void ddlFencing()
    {
        DataSet dscountry = new DataSet();
        dscountry = objShiftAllocation.SelectGeoFencing();
        ddl_Fencing.DataSource = dscountry;
        ddl_Fencing.DataTextField = "Fencing_Name";
        ddl_Fencing.DataValueField = "FencingId";
        ddl_Fencing.DataBind();
        // Must run after DataBind, because binding replaces the items that the titles are added
        // to.
        FillTitle(ddl_Fencing);
    }
    /// <summary>
    /// Adds each item's text as its title, so long fence names can be read as a tooltip.
    /// </summary>
    private void FillTitle(DropDownList ddl)
    {
        foreach (ListItem item in ddl.Items)
        {
            // ListItem attributes are not kept in view state, so these titles are rendered only on
            // the request that binds the list.
            item.Attributes.Add("title", item.Text);
        }
    }

    /// <summary>
    /// Removes one employee from the staging list, using the hidden labels in that row, and then
    /// rebinds the list.
    /// </summary>
    protected void grv_Employees_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        Label Lbl_AutoId = (Label)grv_Employees.Rows[e.RowIndex].FindControl("lbl_EmpAutoId");
        Label Lbl_LoginId = (Label)grv_Employees.Rows[e.RowIndex].FindControl("lbl_LoginEmployeeId");



        // Convert.ToInt32 throws if either label is empty or not a number.
        objShiftAllocation.DeleteEmpDetails(Convert.ToInt32(Lbl_AutoId.Text), Convert.ToInt32(Lbl_LoginId.Text));
        fillEmployee();
    }

    /// <summary>
    /// Localizes the delete link and whitens the first column's border in the header row and in
    /// data rows.
    /// </summary>
    protected void grv_Employees_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            LinkButton lnkBtn = new LinkButton();
            // Expects the first control in the first cell to be the delete LinkButton. A different
            // control there makes this cast throw.
            lnkBtn = (LinkButton)(e.Row.Cells[0].Controls[0]);
            e.Row.Cells[0].BorderColor = System.Drawing.Color.White;

            // Only the text "Delete" is replaced, so a caption that is already localized is left
            // alone.
            if (lnkBtn.Text == "Delete")
            {
                lnkBtn.Text = rm.GetString("btn_Delete", ci);

            }
        }
        if (e.Row.RowType == DataControlRowType.Header)
        {
            e.Row.Cells[0].BorderColor = System.Drawing.Color.White;
        }
    }

    protected void btn_Add_Click(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Saves one allocation for each staged employee, using the chosen fence and the save date
    /// range. On success it clears the form and rebinds the allocation grid.
    /// </summary>
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        // Checks the rows currently bound. With no staged employees, no insert is attempted and
        // the user is asked to add one.
        if (grv_Employees.Rows.Count != 0)
        {
            try
            {
                // Every picked employee, not only the rows of the list page shown.
                grv_Employees.AllowPaging = false;
                fillEmployee();
                for (int j = 0; j < grv_Employees.Rows.Count; j++)
                {
                    // These labels come from the row templates. lbl_EmpAutoId is the value sent as
                    // @EmployeeId.
                    Label Lbl_EmpAutoID = (Label)grv_Employees.Rows[j].FindControl("lbl_EmpAutoId");
                    string EmployeeId = ((Label)grv_Employees.Rows[j].FindControl("lbl_LoginEmployeeId")).Text;
                    string employeeid = ((Label)grv_Employees.Rows[j].FindControl("lbl_EmpId")).Text;
                    string Empname = ((Label)grv_Employees.Rows[j].FindControl("lbl_EmpName")).Text;

                    // The save dates use the session's MDateFormat, unlike the search dates, which
                    // are always read as day/month/year.
                    gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                    strStartDate = objcls_Common.DateConvertion(gstrDateFormat, txt_StartDate.Text);
                    strToDate = objcls_Common.DateConvertion(gstrDateFormat, txt_ToDate.Text);
                    // The year is taken from characters 0 to 3 and the month from characters 5 and
                    // 6, so the converted text must have the form yyyy?MM.... Text shorter than 7
                    // characters throws, and the catch below shows the generic alert.
                    string Month = strStartDate.Substring(5, 2);
                    string Year = strStartDate.Substring(0, 4);


                    System.Collections.Hashtable hshOutput = new System.Collections.Hashtable();

                    System.Collections.Hashtable hsTable = new System.Collections.Hashtable();


                    // The keys must match the insert's parameter names. ModifyBy and ModifyOn are
                    // sent as empty strings for a new row.
                    hsTable.Add("@EmployeeId", Lbl_EmpAutoID.Text);
                    hsTable.Add("@FencingId", ddl_Fencing.SelectedValue);
                    hsTable.Add("@FromDate", strStartDate);
                    hsTable.Add("@Todate", strToDate);
                    hsTable.Add("@CreatedBy", gintUserId);
                    // Today's date at midnight is sent as text in the current culture's format.
                    hsTable.Add("@CreatedOn", DateTime.Today.ToString());
                    hsTable.Add("@ModifyBy", "");
                    hsTable.Add("@ModifyOn", "");
                    hsTable.Add("@months", Month);
                    hsTable.Add("@years", Year);

                    DataSet ds = new DataSet();

                    // Called once per employee. Rows inserted before a failing row are not undone
                    // by this handler.
                    int ints = objFencingInsert.SelectGeoFencingInsert(hsTable);
                }

            }
            catch (Exception ex)
            {
                // Any failure in the loop stops the save with a generic alert. The staging grid is
                // not cleared and the allocation grid is not reloaded.
                string checkScript = string.Empty;
                checkScript = "alert('Please Check Your Entry')";
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", checkScript, true);
                return;
            }

            // Runs only when every row was inserted without an exception.
            string checkScript1 = string.Empty;
            checkScript1 = "alert('" + rm.GetString("GeoFencingSave", ci) + "')";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", checkScript1, true);
            // Clear comes before GridGEncingLoad, so the staging grid empties while the allocation
            // grid shows the new rows.
            Clear();
            GridGEncingLoad();
            UpdatePanel1.Update();
        }
        else
        {
            string checkScript = string.Empty;
            checkScript = "alert('Please Add Employee')";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", checkScript, true);
        }


    }
    /// <summary>
    /// Resets the staging grid display, the fence choice and the four date boxes. The staging rows
    /// stored for the user are not deleted here.
    /// </summary>
    private void Clear()
    {
        grv_Employees.DataSource = null;
        grv_Employees.DataBind();
        // Index 0 must exist, so the fence list needs at least one item or this throws.
        ddl_Fencing.SelectedIndex = 0;
        txtStartDate.Text = "";
        txtEndDate.Text = "";
        txt_StartDate.Text = "";
        txt_ToDate.Text = "";
    }
    /// <summary>
    /// Draws the employee's fence for today. The "EF" mode is passed to the lookup, and the
    /// coordinates are handed to the map script through hidden fields.
    /// </summary>
    private void EmployeeAlocatedFecningLocation(HiddenField hdnEmployeeId)
    {

        DateTime todtim = DateTime.Now;
        // The lookup date is sent as ISO-style yyyy-MM-dd text, so it does not depend on the
        // session's date format.
        string strdatetime = todtim.ToString("yyyy-MM-dd");
        DataSet ds = new DataSet();
        Geofencing objbal = new Geofencing();

        ds = objbal.GetEmployeeAllocatedFencingDetails(Convert.ToInt32(hdnEmployeeId.Value), strdatetime, "EF");

        // The check is on table count only. A table with no rows still calls FencingPolygon, with
        // empty coordinate fields.
        if (ds.Tables.Count > 0)
        {
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // Each row appends a value and a comma, so rows with latitudes a and b give
                // "a,b,", with a trailing comma the script must allow for. Latitude and longitude
                // stay paired by position.
                hdnSelectedLat.Value += row["latitude"] + ",";
                hdnSelectedLong.Value += row["longitude"] + ",";
            }
            string validationScript;
            validationScript = string.Empty;
            validationScript = "<script>";
            validationScript += " FencingPolygon(1,1); ";
            validationScript += "</script>";
            // The boolean false means the text already includes its own script tags.
            ScriptManager.RegisterStartupScript(this, GetType(), "viewLandmark", validationScript, false);
        }
        else
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('Geofencing is not Allocated');", true);
    }
  

    /// <summary>
    /// Shows a chosen allocation's fence in a popup. CommandArgument carries the employee id and
    /// CommandName carries the from-date text sent to the lookup.
    /// </summary>
    protected void BtnView_Click(object sender, EventArgs e)
    {
        LinkButton lnk = sender as LinkButton;
        int EmpId = Convert.ToInt32(lnk.CommandArgument);
        string FromDate = lnk.CommandName;

        DataSet ds = new DataSet();
        // CommandName is passed as it is, so its date text must be in a form the lookup accepts.
        ds = objgeo.GetEmployeeAllocatedFencingDetails(EmpId, FromDate, "EF");
        if (ds != null)
        {
            if (ds.Tables.Count > 0)
            {
                // The values are appended to whatever the hidden fields posted back, so
                // coordinates from earlier views on the page are still there when the polygon is
                // drawn.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    hdnSelectedLat.Value += row["latitude"] + ",";
                    hdnSelectedLong.Value += row["longitude"] + ",";
                }
            }
            // The map is loaded again before the popup and polygon calls, because this runs on a
            // postback in which the first-load script was not registered.
            string strScript;
            strScript = string.Empty;
            strScript = "<script>";
            strScript += "loadMapControl();";
            strScript += "ShowPopup();";
            strScript += " FencingPolygon(1,1); ";
            strScript += "ShowPopup(title, body);";
            strScript += "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "viewLandmark", strScript, false);
        }
    }
    protected void GridView1_RowCommand(object sender, DevExpress.Web.ASPxGridViewRowCommandEventArgs e)
    {

    }
}
