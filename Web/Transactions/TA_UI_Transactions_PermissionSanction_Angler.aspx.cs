/*
 * Collects a date range, optional employee name, ID and swipe card, and a set of status check
 * boxes, then redirects to a permission sanction list page with these as query-string values.
 * Page_Load applies localized labels, checks view rights, passes localized alert texts to
 * client-side date checks, and on first load fills the range from the start of the previous month
 * to the end of the next. When View is pressed, the handler resolves the company from the
 * parentLevelId session value, asks GetApprovalStatus whether permission sanctions need approval
 * there, and stops with an alert when they do not or when no setting exists. The chosen statuses
 * are also stored in Session before the redirect.
 */
using System;

using System.Configuration;

using System.Data;


using System.Web;

using System.Web.Security;

using System.Web.UI;

using System.Web.UI.HtmlControls;

using System.Web.UI.WebControls;

using System.Web.UI.WebControls.WebParts;


using System.Data.SqlClient;

using System.Reflection;

using System.Resources;

using System.Globalization;

using System.Threading;



using System.Text;


using System.Data.OleDb;


public class Transactions_TA_UI_Transactions_PermissionSanction_Angler : Base.BasePage
{

    Cls_CheckUser objCheckUser = new Cls_CheckUser();

    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// CurrentDate, month, year, date and TotalDays are scratch fields that the two date helpers
    /// overwrite on every call.
    /// </summary>
    System.DateTime CurrentDate;
    ResourceManager rm;

    CultureInfo ci;

    string gstrDateFormat;
    string strFromDateTime;
    string strToDateTime;

    LeaveApplicationEventData_Angler objLeaveApplicationEventData = new LeaveApplicationEventData_Angler();
    cls_Common objClassCommon = new cls_Common();
    DataSet dsEmployeeGroup = new DataSet();
    int month,year,date,TotalDays;

    protected System.Web.UI.WebControls.Label lbl_Header;
    protected SiteMapPath site;
    protected System.Web.UI.WebControls.Label lblFilter;
    protected HiddenField Hidden1;
    protected System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;
    protected System.Web.UI.WebControls.Label lbl_EmployeeName;
    protected TextBox txt_EmpName;
    protected AjaxControlToolkit.AutoCompleteExtender acEmpName;
    protected System.Web.UI.WebControls.Label lbl_EmployeeId;
    protected TextBox txtEmployeeId;
    protected AjaxControlToolkit.AutoCompleteExtender acEmployeeId;
    protected HtmlGenericControl trEmployeeDetails;
    protected System.Web.UI.WebControls.Label lbl_From;
    protected TextBox txtFromDate;
    protected System.Web.UI.WebControls.Label lbl_To;
    protected TextBox txtToDate;
    protected CustomValidator cus_ComDate;
    protected System.Web.UI.WebControls.Label lblEmpSwipe;
    protected TextBox txtSwipeCard;
    protected AjaxControlToolkit.AutoCompleteExtender acSwipeCardNo;
    protected System.Web.UI.WebControls.Label lbl_Status;
    protected DropDownList ddlStatus;
    protected HtmlGenericControl trSwipeCardNo;
    protected System.Web.UI.WebControls.CheckBox cbAll;
    protected System.Web.UI.WebControls.CheckBox CbApproved;
    protected System.Web.UI.WebControls.CheckBox CBForwarded;
    protected System.Web.UI.WebControls.CheckBox CBPending;
    protected System.Web.UI.WebControls.CheckBox CBRejected;
    protected System.Web.UI.WebControls.CheckBox CBResend;
    protected System.Web.UI.WebControls.CheckBox CBReply;
    protected UserControls_TA_uc_OrgLevelFilter_Updated TA_UC_Organisation;
    protected LinkButton btn_View;

    #region SetSelectedLanguage
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!Page.IsPostBack)
        {
            CheckPages(0);
            objClassCommon.menu("PermissionTransaction", "261");

            // Hidden1 carries the input date format to client script; it is set only on first load
            // and comes back with each postback as part of the form.
            Hidden1.Value = Session["IDateFormat"].ToString();
        }

        //  Code for Setting the Selected Language

        String strAppLanguage = Session["Session_ActiveLanguage"].ToString();

        // Language, labels and rights are applied on every request because rm and ci are page
        // fields that do not survive between requests, and the validator and View handler read
        // them.
        rm = new ResourceManager(strAppLanguage, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        LoadStrings(ci);



        UserRights();



        string strScript = "";
        strScript += "<script language='javascript'>";
        // The localized texts are passed as positional JavaScript string arguments to
        // SetAlertMessages and SetAlertCheckDate, so adding or reordering a message means changing
        // those functions to match.
        strScript += "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "','" + rm.GetString("Alert_SelectStatus", ci) + "');";
        strScript += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT") + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        strScript += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", strScript);
        if (!Page.IsPostBack)
        {
            DataSet dramesEmpid;
            dramesEmpid = new DataSet();

            // Both counts are read from the first row's RecordsCount column, so each call must
            // return at least one table with one row.
            dramesEmpid = objLeaveApplicationEventData.GetRecordsCountLeaveReportingTo(Convert.ToInt32(Session["EmpAutoId"]));

            int RecordsCountReporting = Convert.ToInt32(dramesEmpid.Tables[0].Rows[0]["RecordsCount"]);

            DataSet dramesEmpidLevel;
            dramesEmpidLevel = new DataSet();

            dramesEmpidLevel = objLeaveApplicationEventData.GetRecordsCountLeaveSanction(Convert.ToInt32(Session["EmpAutoId"]));

            int RecordsCountLevel = Convert.ToInt32(dramesEmpidLevel.Tables[0].Rows[0]["RecordsCount"]);




            if (Session["UserGroupName"].ToString() != "SuperAdmin")
            {

                bool HasSpecialRights = Session["HasSpecialRights"].ToString() == "True" ? true : false;

            }

            // code start for search
            txtFromDate.Text = Convert.ToDateTime(CurrentMonthStartDate().ToString()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(NextMonthEndDate()).ToString(Session["MDateFormat"].ToString());

            // code end
        }

    }
    #endregion
    #region CompareDateValidator
    /// <summary>
    /// Despite its name, returns the first day of the previous month with the current time of day.
    /// On day 15, AddDays(-1).Day is 14, so stepping back 14 days reaches day 1 of this month, and
    /// AddMonths(-1) moves to day 1 of the month before.
    /// </summary>
    public System.DateTime CurrentMonthStartDate()
    {
        CurrentDate = System.DateTime.Now;
        CurrentDate = CurrentDate.AddDays(-(CurrentDate.AddDays(-1).Day));
        CurrentDate = CurrentDate.AddMonths(-1);
        return CurrentDate;
        
    }

    /// <summary>
    /// Returns the last day of next month with the current time of day. Called on day 15 when next
    /// month has 30 days, AddMonths(1) lands on day 15 and 30 minus 15 adds 15 days, giving day 30.
    /// On day 31 AddMonths clamps to day 30 of a 30-day month and 30 minus 30 adds nothing.
    /// </summary>
    public System.DateTime NextMonthEndDate()
    {
        CurrentDate = System.DateTime.Now;
        CurrentDate = CurrentDate.AddMonths(1);
        month = CurrentDate.Month;
        year = CurrentDate.Year;
        TotalDays = System.DateTime.DaysInMonth(year, month);
        date = CurrentDate.Day;
        date = TotalDays - date;
        CurrentDate = CurrentDate.AddDays(date);
        return CurrentDate;
    }

    /// <summary>
    /// Server check of the range: both texts are converted from the MDateFormat session format to a
    /// parsable date string, and the range is valid when To is on or after From, so equal dates
    /// pass; otherwise the user is alerted and IsValid is set false.
    /// </summary>
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat, txtFromDate.Text, "D");
            strToDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat, txtToDate.Text, "D");
            System.DateTime dtsub = System.DateTime.Parse(strToDateTime);
            System.DateTime dtsub1 = System.DateTime.Parse(strFromDateTime);
            System.TimeSpan dtSub = dtsub.Subtract(dtsub1);
            // TimeSpan.Days counts whole days and is negative only when To is earlier than From.
            int NoOfDays = dtSub.Days;
            if (NoOfDays >= 0)
            {
                e.IsValid = true;
            }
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
    public void CompareCurrentdate(object s, ServerValidateEventArgs e)
    {

    }
    public void CompareTodate(object s, ServerValidateEventArgs e)
    {

    }
    #endregion

    protected void btn_View_Click(object sender, EventArgs e)
    {
        // Nothing below runs unless Page.IsValid is true, so a failed validator ends the click
        // with no redirect.
        if (Page.IsValid == true)
        {
            int intLevelId = Convert.ToInt32(Session["parentLevelId"]);
            string strScript = "";
            int intCompanyId;
            string intApprovalStatus = string.Empty;
            string EmployeeSwipeCardNumber = string.Empty;
            string strEmployeeName  = string.Empty;
            string strEmployeeID = string.Empty;
            EmployeeSwipeCardNumber = txtSwipeCard.Text;
            // Single quotes in the name and ID are doubled before they go into the query string;
            // the swipe card number is passed as typed.
            strEmployeeName = txt_EmpName.Text.Trim().Replace("'", "''");
            strEmployeeID = txtEmployeeId.Text.Trim().Replace("'", "''");


            strScript = "";
            strScript += "<script language='javascript'>";

            bool status = true;
            string strApplicationModule = "PermissionSanction";

            // A missing or zero parentLevelId is treated as no company selected, and the user is
            // asked to select one.
            if (Session["parentLevelId"] == null)
            {
                status = false;
            }
            else if (Convert.ToInt32(Session["parentLevelId"]) == 0)
            {
                status = false;
            }

            if (status == false)
            {
                strScript = strScript + "alert('" + rm.GetString("Alert_SelectCompany", ci) + "');";
                strScript += "</script>";
                Page.RegisterStartupScript("AlertManualApproval", strScript);
                return;
            }
            else
            {
                intCompanyId = getParentCompany(Convert.ToInt32(Session["parentLevelId"]));

                // GetApprovalStatus returns ApprovalRequired, ApprovalNotRequired, NotDefined, or
                // an empty string when no approval table comes back; only ApprovalNotRequired and
                // NotDefined stop here, so an empty string lets the search continue as
                // ApprovalRequired does.
                intApprovalStatus = GetApprovalStatus(intCompanyId, strApplicationModule);


                if (intApprovalStatus == "ApprovalNotRequired")
                {
                    strScript = strScript + "alert('" + rm.GetString("Alert_ApprovalNotRequiredforthiscompany", ci) + "');";
                    strScript += "</script>";
                    Page.RegisterStartupScript("AlertManualApproval", strScript);
                    return;
                }
                else if (intApprovalStatus == "ApprovalRequired")
                {

                }
                if (intApprovalStatus == "NotDefined")
                {
                    strScript = strScript + "alert('" + rm.GetString("Alert_ApprovalSettingsnotdefinedforthiscompany", ci) + "');";
                    strScript += "</script>";
                    Page.RegisterStartupScript("AlertManualApproval", strScript);
                    return;
                }

                string strSel = string.Empty;

                // Statuses are appended in a fixed order, each with a trailing comma. Example:
                // Approved and Rejected checked gives Approved,Rejected, with the last comma
                // trimmed below; with none checked all six are used.
                if (CbApproved.Checked == true)
                { strSel = strSel + "Approved" + ","; }

                if (CBPending.Checked == true)
                { strSel = strSel + "Pending" + ","; }

                if (CBResend.Checked == true)
                { strSel = strSel + "Resend" + ","; }

                if (CBForwarded.Checked == true)
                { strSel = strSel + "Forwarded" + ","; }

                if (CBRejected.Checked == true)
                { strSel = strSel + "Rejected" + ","; }

                if (CBReply.Checked == true)
                { strSel = strSel + "Reply" + ","; }

                if (strSel.Length > 0)
                {
                    strSel = strSel.Substring(0, strSel.Length - 1);
                }

                if (strSel == "")
                {
                    strSel = "Approved,Pending,Resend,Forwarded,Rejected,Reply";
                }



                Session["PermissionSanctionStatus"] = strSel;

                // Only a selection of exactly Forwarded or exactly Pending goes to the bulk
                // sanction page; any combination, including Forwarded with Pending, goes to the
                // view page, and both receive the same query values.
                if (strSel == "Forwarded" || strSel == "Pending")
                {
                    Response.Redirect("../Transactions/TA_UI_Transactions_PermissionBulkSanction_Angler.aspx?LevelId=" + intLevelId + "&Status=" + strSel + "&From_Date=" + txtFromDate.Text + "&To_Date=" + txtToDate.Text + "&strSwipeCardNo=" + EmployeeSwipeCardNumber  + "&strEmployeeName=" + strEmployeeName + "&strEmployeeCodeId=" + strEmployeeID + "");

                }
                else
                {
                    Response.Redirect("../Transactions/TA_UI_Transactions_PermissionSanctionView_Angler.aspx?LevelId=" + intLevelId + "&Status=" + strSel + "&From_Date=" + txtFromDate.Text + "&To_Date=" + txtToDate.Text+"&strSwipeCardNo=" + EmployeeSwipeCardNumber + "&strEmployeeName=" + strEmployeeName + "&strEmployeeCodeId=" + strEmployeeID + "");
                }
            }
        }
    }
    /// <summary>
    /// Returns the LevelID from the first row of the parent-level list for the given level, or 0
    /// when the list is null or has no rows.
    /// </summary>
    public int getParentCompany(int iEmployeeLevelID)
    {
        org_levelsEventData OEvent = new org_levelsEventData();


        // GetOrgParentLevels takes no argument, so the level ID reaches it only through OEvent;
        // this call must come first and on the same instance.
        OEvent.GetOrgParentLevels_FromID(iEmployeeLevelID);

        DataSet dsLevelList = new DataSet();

        dsLevelList = OEvent.GetOrgParentLevels();

        int intComanyId = 0;


        if (dsLevelList != null && dsLevelList.Tables[0].Rows.Count > 0)
        {
            intComanyId = Convert.ToInt32(dsLevelList.Tables[0].Rows[0]["LevelID"].ToString());
        }

        return intComanyId;
    }
    /// <summary>
    /// When license check 228 returns 1, reads the company's approval settings and uses the Boolean
    /// column named by strModule: false gives ApprovalNotRequired, true gives ApprovalRequired, and
    /// no rows gives NotDefined. A null result or no tables leaves the empty string. Any other
    /// license value returns ApprovalRequired without reading settings.
    /// </summary>
    public string GetApprovalStatus(int intCompanyId, string strModule)
    {
        int functionalityValue = 0;
        functionalityValue = objClassCommon.CheckPageExistsInLicense(228);
        string strApprovalStatus = string.Empty;
        if (functionalityValue == 1)
        {
            DataSet dsApproval = new DataSet();

            ShiftEvenData objSEvent = new ShiftEvenData();

            dsApproval = objSEvent.SelectApprovalSettings(intCompanyId);

            if (dsApproval != null && dsApproval.Tables.Count > 0)
            {
                if (dsApproval.Tables[0].Rows.Count > 0)
                {
                    // strModule must match a column name in the settings row, such as
                    // PermissionSanction passed by btn_View_Click.
                    if (Convert.ToBoolean(dsApproval.Tables[0].Rows[0][strModule]) == false)
                    {
                        strApprovalStatus = "ApprovalNotRequired";
                    }
                    else
                    {
                        strApprovalStatus = "ApprovalRequired";
                    }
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
     #region Load strings
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("Transaction_PermissionSanction_PermissionSanction", ci);
        lbl_From.Text = rm.GetString("email_FromDate", ci);
        lbl_Status.Text = rm.GetString("email_Status", ci);
        lbl_To.Text = rm.GetString("email_ToDate", ci);
        // The validator's error text is the same message that CompareDate shows.
        cus_ComDate.ErrorMessage = rm.GetString("Msg_GrearterThanFrmDate", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lbl_EmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_EmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);

    }
    #endregion

    #region UserRights
    private void UserRights()
    {
        // When the rights lookup for 261 with the view privilege returns no rows for the user's
        // group, the user is sent to the transaction landing page.
        ds_Checkuser = objCheckUser.checkRights(261, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");

        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }
    #endregion
}
