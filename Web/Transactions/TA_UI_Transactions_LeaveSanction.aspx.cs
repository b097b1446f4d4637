/*
 * Serves a leave-sanction search page: on the first load it picks the leave menu by licence, fills
 * in a default date range from the first day of last month to the last day of next month, and
 * checks view rights; on every request it reloads the localised labels and client alert scripts.
 * When View is clicked, the date validators must have passed and the selected company level must
 * need leave approval. The handler then counts the matching leave records, and if there are any it
 * stores the level and filter in session and redirects to either the normal view page or the
 * bulk-approval view page, depending on the chosen status.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Data.SqlClient;
public partial class Transactions_TA_UI_Transactions_LeaveSanction : Base.BasePage
{
     //Resouce Reader
    ResourceManager rm;    
    /// <summary>
    /// Culture used with rm for every resource lookup; it is refreshed from the current thread on
    /// each Page_Load, before any event handler runs.
    /// </summary>
    CultureInfo ci;
    /// <summary>
    /// CurrentDate, month, year and date are scratch values for the two default-range date helpers,
    /// which overwrite them on each call.
    /// </summary>
    DateTime CurrentDate;
    int month;
    int year;
    int date;
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    int TotalDays;
    /// <summary>
    /// Session date format (MDateFormat), read again by each validator and by the View handler
    /// before they convert text box dates.
    /// </summary>
    string gstrDateFormat;
    string strFromDateTime;
    string strToDateTime;
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    cls_Common objClassCommon = new cls_Common();
    /// <summary>
    /// Licence result used only in Page_Load to choose the menu id.
    /// </summary>
    int payrollConfig ; 
    DataSet dsEmployeeGroup = new DataSet();
    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page load must run first; everything below relies on the session values it
        // works with.
        base.Page_Load(sender, e);
        if (!IsPostBack)
        {
            CheckPages(0);
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            // Licence check 185 decides the menu: 0 selects "248", any other value selects "24".
            payrollConfig =  objClassCommon.CheckPageExistsInLicense(185);
            if (payrollConfig == 0)
            {
                objClassCommon.menu("LeaveTransaction", "248");
            }
            else
            {
                objClassCommon.menu("LeaveTransaction", "24");
                
            }
            
        }

        
        // The resources are loaded on every request, postbacks included, because rm and ci are
        // instance fields and a new page instance handles each request.
        string strLang;
        strLang = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(strLang, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // This must run before btn_View_Click, which compares the selected status text with these
        // same resource strings.
        LoadStrings(ci);

        

        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        // Builds one startup script that passes localised alert texts to client functions, wrapped
        // in single quotes, so the client-side validation shows messages in the active language.
        string strSuccessMessage = "";
        strSuccessMessage += "<script language='javascript'>";
        strSuccessMessage = strSuccessMessage + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strSuccessMessage = strSuccessMessage + "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','"
                        + rm.GetString("Alert_EnterToDate", ci) + "','"
                        + rm.GetString("Alert_SelectStatus", ci) + "');";
        strSuccessMessage = strSuccessMessage + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','"
            + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','"
            + rm.GetString("Alert_Invalidyearentry", ci) + "','"
            + rm.GetString("Alert_Invalidmonthentry", ci) + "','"
            + rm.GetString("Alert_Invaliddateentry", ci) + "','"
            + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','"
            + rm.GetString("Alert_Entertime", ci) + "','"
            + rm.GetString("Alert_Invalidvalueforhours", ci) + "','"
            + rm.GetString("Alert_Invalidvalueforminites", ci) + "','"
            + rm.GetString("Alert_Invalidtimeformat1", ci) + "','"
            + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','"
            + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','"
            + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','"
            + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','"
            + rm.GetString("Alert_Invalidvalueforhours", ci) + "','"
            + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        strSuccessMessage += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", strSuccessMessage);

        // View rights are checked on every request, so a user without them is redirected even on a
        // postback.
        UserRights();

        // Defaults are set only on the first load, so dates the user typed survive postbacks.
        if (!IsPostBack)
        {
            txtFromDate.Text = Convert.ToDateTime(CurrentMonthStartDate().ToString()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(NextMonthEndDate()).ToString(Session["MDateFormat"].ToString());
        }
    }
    /// <summary>
    /// Permission if admin,Higherapproval,Lowerapproval for bind grid
    /// </summary>


    public int bindLeaveSanctionDetails(string LevelId, string Status, string From_Date, string To_Date, string strSwipeCardNo, string strEmployeeName, string strEmployeeCodeId) 
    {
        DataTable dtLeaveSanctionDetails = new DataTable();
        int RecordCount = 0;
        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
        {
            dtLeaveSanctionDetails = objLeaveApplicationEventData.GetLeaveSanctionDetailsForSuperAdmin(Convert.ToInt32(Session["EmpAutoID"]), LevelId, Status, From_Date, To_Date, strSwipeCardNo, strEmployeeName, strEmployeeCodeId, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]), 0, 0);
            RecordCount = dtLeaveSanctionDetails.Rows.Count;
        }
        else
        {
            dtLeaveSanctionDetails = objLeaveApplicationEventData.GetLeaveSanctionDetails(Convert.ToInt32(Session["EmpAutoId"]), LevelId, Status, Convert.ToDateTime(From_Date), Convert.ToDateTime(To_Date), strSwipeCardNo, strEmployeeName, strEmployeeCodeId, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]), 0, 0);
            RecordCount = dtLeaveSanctionDetails.Rows.Count;

        }
        // 0 tells btn_View_Click to show the "no record" alert instead of redirecting.
        return RecordCount;
   }
    /// <summary>
    /// Counts rows for the Forwarded/Pending branch. Unlike bindLeaveSanctionDetails, it passes
    /// LevelId itself, as Int16, in place of the session parentLevelId.
    /// </summary>
    public int bindLeaveSanctionDetailsForBulkApproval(string LevelId, string Status, string From_Date, string To_Date, string strSwipeCardNo, string strEmployeeName, string strEmployeeCodeId)
    {
        DataTable dtLeaveSanctionDetails = new DataTable();
        int recordcount = 0;
        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
        {
            dtLeaveSanctionDetails = objLeaveApplicationEventData.GetLeaveSanctionDetailsForSuperAdmin(Convert.ToInt32(Session["EmpAutoID"]), LevelId, Status, From_Date, To_Date, strSwipeCardNo, strEmployeeName, strEmployeeCodeId, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(LevelId), 0, 0);
            recordcount = dtLeaveSanctionDetails.Rows.Count;
        }
        else
        {
            // Reads the status from Session["LeaveSanctionStatus"] instead of the Status argument,
            // so btn_View_Click must set that key before calling; it sets it to the same
            // ddlStatus.SelectedValue.
            dtLeaveSanctionDetails = objLeaveApplicationEventData.GetLeaveSanctionDetails(Convert.ToInt32(Session["EmpAutoId"]), LevelId, Session["LeaveSanctionStatus"].ToString(), Convert.ToDateTime(From_Date), Convert.ToDateTime(To_Date), strSwipeCardNo, strEmployeeName, strEmployeeCodeId, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(LevelId), 0, 0);
            recordcount = dtLeaveSanctionDetails.Rows.Count;
        }
        return recordcount;
    }
    /// <summary>
    /// Get the last date of previous month
    /// </summary>
    /// <returns></returns>
    public DateTime CurrentMonthStartDate()
    {
        // Example: on 15 March, AddDays(-1).Day is 14, so subtracting 14 days gives 1 March, and
        // AddMonths(-1) then gives 1 February. The time of day from Now is kept.
        CurrentDate = System.DateTime.Now;
        CurrentDate = CurrentDate.AddDays(-(CurrentDate.AddDays(-1).Day));
        CurrentDate = CurrentDate.AddMonths(-1);
        return CurrentDate;
    }
    /// <summary>
    /// get the last date of next month
    /// </summary>
    /// <returns></returns>
    public DateTime NextMonthEndDate()
    {
        // Example: on 15 January, AddMonths(1) gives 15 February; a non-leap February has 28 days,
        // so 28 - 15 = 13 days are added, giving 28 February. From 31 January, AddMonths clamps to
        // 28 February and 0 days are added.
        CurrentDate = System.DateTime.Now;
        CurrentDate = CurrentDate.AddMonths(+1);
        month = CurrentDate.Month;
        year = CurrentDate.Year;
        TotalDays = DateTime.DaysInMonth(year, month);
        date = CurrentDate.Day;
        date = TotalDays - date;
        CurrentDate = CurrentDate.AddDays(date);
        return CurrentDate;
    }
    /// <summary>
    /// Server validator for the range: the To date minus the From date in whole days must be 0 or
    /// more. From 10 Jan to 9 Jan gives -1, which shows the localised message and fails validation.
    /// </summary>
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            // DateTimeConvertion turns the text in the user's date format into a string that
            // DateTime.Parse can read.
            strFromDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat, txtFromDate.Text, "D");
            strToDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat, txtToDate.Text, "D");
            DateTime dtmToDate = DateTime.Parse(strToDateTime);
            DateTime dtmFrmDate = DateTime.Parse(strFromDateTime);
            TimeSpan diffResult = dtmToDate.Subtract(dtmFrmDate);
            int x = diffResult.Days;
            if (x >= 0)
                e.IsValid = true;
            else
            {
                Message(rm.GetString("Msg_GrearterThanFrmDate", ci));
                e.IsValid = false;
            }

        }
        catch
        {
        }
    }
    /// <summary>
    /// Requires the From date to be no earlier than today. TimeSpan.Days truncates toward zero, so
    /// a From date of today at midnight, checked at 14:00, gives -14 hours, Days 0, and is valid;
    /// yesterday at midnight gives -38 hours, Days -1, and is invalid.
    /// </summary>
    public void CompareCurrentdate(object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat, txtFromDate.Text, "D");
            DateTime dtmTodate = System.DateTime.Now;
            DateTime dtmFrmDate = DateTime.Parse(strFromDateTime);
            TimeSpan diffResult = dtmFrmDate.Subtract(dtmTodate);
            int x = diffResult.Days;
            if (x >= 0)
                e.IsValid = true;
            else
            {
                e.IsValid = false;
            }
        }
        catch
        {
        }
    }
    /// <summary>
    /// Same check as CompareCurrentdate, applied to the To date; no message is shown on failure.
    /// </summary>
    public void CompareTodate(object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strToDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat, txtToDate.Text, "D");
            DateTime dtmTodate = System.DateTime.Now;
            DateTime dtmToDate = DateTime.Parse(strToDateTime);
            TimeSpan diffResult = dtmToDate.Subtract(dtmTodate);
            int x = diffResult.Days;
            if (x >= 0)
                e.IsValid = true;
            else
            {
                e.IsValid = false;
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Loads the parent levels for the given level id, then reads the first row's LevelID as the
    /// company id; it returns 0 when the data set is null or has no rows.
    /// </summary>
    public int getParentCompany(int iEmployeeLevelID)
    {
        org_levelsEventData objlevelsEvents = new org_levelsEventData();
        objlevelsEvents.GetOrgParentLevels_FromID(iEmployeeLevelID);
        DataSet dsOrgParentLevels = new DataSet();
        dsOrgParentLevels = objlevelsEvents.GetOrgParentLevels();
        int iCompanyId = 0;
        if (dsOrgParentLevels != null && dsOrgParentLevels.Tables[0].Rows.Count > 0)
        {
            iCompanyId = Convert.ToInt32(dsOrgParentLevels.Tables[0].Rows[0]["LevelID"].ToString());
        }

        return iCompanyId;
    }

    /// <summary>
    /// Returns one of three status strings for btn_View_Click. When licence page 228 is present,
    /// the approval-settings row for the company is read and the boolean column named by strModule
    /// decides the result. No row gives "NotDefined". A null data set or one with no tables returns
    /// an empty string, which btn_View_Click treats like "ApprovalRequired". Without that licence,
    /// approval is always required.
    /// </summary>
    public string GetApprovalStatus(int intCompanyId, string strModule)
    {
        // This local shadows the payrollConfig field, so this check never changes the value
        // Page_Load set.
        int payrollConfig=0;
        payrollConfig = objClassCommon.CheckPageExistsInLicense(228);
        string strApprovalStatus = string.Empty;
        if (payrollConfig == 1)
        {
            DataSet dsSettings = new DataSet();
            ShiftEvenData ObjEvents = new ShiftEvenData();
            dsSettings = ObjEvents.SelectApprovalSettings(intCompanyId);
            if (dsSettings != null && dsSettings.Tables.Count > 0)
            {
                if (dsSettings.Tables[0].Rows.Count > 0)
                {
                    if (Convert.ToBoolean(dsSettings.Tables[0].Rows[0][strModule]) == false)
                        strApprovalStatus = "ApprovalNotRequired";
                    else
                        strApprovalStatus = "ApprovalRequired";
                }
                else
                {
                    strApprovalStatus = "NotDefined";
                }
            }
        }
        else
        {
            strApprovalStatus = "ApprovalRequired";
        }

        return strApprovalStatus;
    }

    //If Language Change

    private void LoadStrings(CultureInfo ci)
    {
        lbl_From.Text = rm.GetString("email_FromDate", ci);
        lbl_Status.Text = rm.GetString("email_Status", ci);
        lbl_To.Text = rm.GetString("email_ToDate", ci);
        cus_ComDate.ErrorMessage = rm.GetString("Msg_GrearterThanFrmDate", ci);
        lbl_Header.Text = rm.GetString("Menu_Transactions_LeaveSanction", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lbl_EmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_EmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        // ddlStatus must hold at least five items in this order (All, Approved, Forwarded,
        // Pending, Reject); their texts are what btn_View_Click matches to pick a branch.
        ddlStatus.Items[0].Text = rm.GetString("ExportData_All", ci);
        
        ddlStatus.Items[1].Text = rm.GetString("btn_Approved", ci);
        ddlStatus.Items[2].Text = rm.GetString("btn_Forwarded", ci);
        ddlStatus.Items[3].Text = rm.GetString("btn_Pending", ci);
        ddlStatus.Items[4].Text = rm.GetString("btn_Reject", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
        
    }

    private void UserRights()
    {
        // Asks for view rights on page 24 for the user's group; an empty first table means no
        // rights.
        ds_Checkuser = objCheckUser.checkRights(24, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            // Response.Redirect ends the current response, so the rest of Page_Load does not run
            // for this user.
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }

    protected void btn_View_Click(object sender, EventArgs e)
    {
        // Runs only after all validators, including the server-side date checks, have passed.
        if (Page.IsValid)
        {
            string Msg;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            string strjavascript = string.Empty;
            int intCompanyId;
            int intLevelId = Convert.ToInt32(Session["parentLevelId"]);
            string SwipeCardNo = txtSwipeCard.Text;
            // Single quotes are doubled in the name and id filters before they go to the queries
            // and the redirect URL.
            string strEmployeeName = txt_EmpName.Text.Trim().Replace("'", "''");
            string strEmployeeCodeId = txtEmployeeId.Text.Trim().Replace("'", "''");
            // Clears the filter values a previous search left in session, then stores the chosen
            // status, which bindLeaveSanctionDetailsForBulkApproval reads.
            Session["strSwipeCardNo"] = null;
            Session["strEmployeeName"] = null;
            Session["strEmployeeCodeId"] = null ;
            Session["LeaveFrom_Date"] = null;
            Session["LeaveTo_Date"] = null;
            Session["LeaveSanctionStatus"] = Convert.ToString(ddlStatus.SelectedValue);

            strjavascript = "";
            strjavascript += "<script language='javascript'>";
            string strModuleCode = "LeaveSanction";

            // A missing or zero parentLevelId means no company level was chosen, so only an alert
            // is registered and the search stops.
            if (Session["parentLevelId"] == null || Convert.ToInt32(Session["parentLevelId"]) == 0)
            {
                Msg = rm.GetString("Alert_SelectCompany", ci);
                strjavascript = strjavascript + "alert('" + Msg + "');";
                strjavascript = strjavascript + "</script>";
                Page.RegisterStartupScript("AlertManualApproval", strjavascript);
                return;
            }
            else
            {
                // Approval settings are stored per company, so the chosen level is first resolved
                // to its top parent level.
                intCompanyId = getParentCompany(Convert.ToInt32(Session["parentLevelId"]));
                //Check whether this application approval required or not for this company 
                Msg = GetApprovalStatus(intCompanyId, strModuleCode);
                // Only "ApprovalNotRequired" and "NotDefined" stop the search; "ApprovalRequired"
                // and an empty result both go on to the status branches below.
                if (Msg == "ApprovalNotRequired")
                {
                    Msg = rm.GetString("Alert_ApprovalNotRequiredforthiscompany", ci);
                    strjavascript = strjavascript + "alert('" + Msg + "');";
                    strjavascript = strjavascript + "</script>";
                    Page.RegisterStartupScript("AlertManualApproval", strjavascript);
                    return;
                }
                else if (Msg == "ApprovalRequired")
                {

                }
                else if (Msg == "NotDefined")
                {
                    Msg = rm.GetString("Alert_ApprovalSettingsnotdefinedforthiscompany", ci);
                    strjavascript = strjavascript + "alert('" + Msg + "');";
                    strjavascript = strjavascript + "</script>";
                    Page.RegisterStartupScript("AlertManualApproval", strjavascript);
                    return;
                }
            }
            // Statuses are matched by localised display text, not by value: All, Approved and
            // Reject lead to the normal view page.
            if (ddlStatus.SelectedItem.Text.ToString() == rm.GetString("ExportData_All", ci) || ddlStatus.SelectedItem.Text.ToString() == rm.GetString("btn_Approved", ci) || ddlStatus.SelectedItem.Text.ToString() == rm.GetString("btn_Reject", ci))
            {
                int retVal = 0;
                retVal = bindLeaveSanctionDetails(Convert.ToString(intLevelId), ddlStatus.SelectedValue, objClassCommon.DateConvertion(gstrDateFormat, txtFromDate.Text), objClassCommon.DateConvertion(gstrDateFormat, txtToDate.Text), SwipeCardNo, strEmployeeName, strEmployeeCodeId);
                if (retVal != 0)
                {
                    // The chosen level is stored in session as well as in the query string before
                    // the redirect.
                    Session["LevelId"] = intLevelId;

                    //Redirecting  stuff
                    Response.Redirect("../Transactions/TA_UI_Transactions_LeaveSanctionView.aspx?LevelId=" + intLevelId + "&Status=" + ddlStatus.SelectedValue + "&From_Date=" + txtFromDate.Text + "&To_Date=" + txtToDate.Text + "&strSwipeCardNo=" + SwipeCardNo + "&strEmployeeName=" + strEmployeeName + "&strEmployeeCodeId=" + strEmployeeCodeId);
                }
                else
                {
                    Msg = rm.GetString("Alert_Thereisnorecord", ci);
                    strjavascript = strjavascript + "alert('" + Msg + "');";
                    strjavascript = strjavascript + "</script>";
                    Page.RegisterStartupScript("AlertManualApproval", strjavascript);
                }
            }
            else if (ddlStatus.SelectedItem.Text.ToString() == rm.GetString("btn_Forwarded", ci) || ddlStatus.SelectedItem.Text.ToString() == rm.GetString("btn_Pending", ci))
            {
                int retVal = 0;
                retVal = bindLeaveSanctionDetailsForBulkApproval(Convert.ToString(intLevelId), ddlStatus.SelectedValue, objClassCommon.DateConvertion(gstrDateFormat, txtFromDate.Text), objClassCommon.DateConvertion(gstrDateFormat, txtToDate.Text), SwipeCardNo, strEmployeeName, strEmployeeCodeId);
                // Redirects only when at least one row matches; otherwise the same "no record"
                // alert as the other branch is shown.
                if (retVal != 0)
                {
                    Session["LevelId"] = intLevelId;

                    //Redirecting  stuff
                    Response.Redirect("../Transactions/TA_UI_Transactions_LeaveSanctionViewForBulkApproval.aspx?LevelId=" + intLevelId + "&Status=" + ddlStatus.SelectedValue + "&From_Date=" + txtFromDate.Text + "&To_Date=" + txtToDate.Text + "&strSwipeCardNo=" + SwipeCardNo + "&strEmployeeName=" + strEmployeeName + "&strEmployeeCodeId=" + strEmployeeCodeId);
                }
                else
                {
                    Msg = rm.GetString("Alert_Thereisnorecord", ci);
                    strjavascript = strjavascript + "alert('" + Msg + "');";
                    strjavascript = strjavascript + "</script>";
                    Page.RegisterStartupScript("AlertManualApproval", strjavascript);
                }
            }
        }
    }
}
