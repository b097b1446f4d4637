/*
 * Collects filters for on-duty sanction records and, when any rows match, sends the user to a page
 * that shows them. The filters are employee id, name or swipe card, category, type, a date range
 * and a set of status check boxes. On every request Page_Load loads the localized labels through
 * rm, registers the client alert messages and runs the rights check. Only the first load fills the
 * default dates and the category and type lists. btn_View_Click joins the checked statuses into a
 * comma list and asks BindOndutySanctionDetails for the matching row count. It then redirects with
 * the filters in the query string and the status list in Session["OndutyStatus"].
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Mail;
using System.Resources; 
using System.Globalization;
using System.Data.SqlClient;

public class Transactions_TA_UI_Transactions_OnDutySanction : Base.BasePage
{
    protected Label lbl_Header;
    protected SiteMapPath site;
    protected Label lblFilter;
    protected HiddenField Hidden1;
    protected Label lbl_IndicatesMandatoryFields;
    protected Label lblEmpSwipe;
    protected TextBox txtSwipeCard;
    protected AjaxControlToolkit.AutoCompleteExtender acSwipeCardNo;
    protected Label lblEmployeeName;
    protected TextBox txtEmployeeName;
    protected AjaxControlToolkit.AutoCompleteExtender acEmpName;
    protected Label lblEmployeeId;
    protected TextBox txtEmployeeId;
    protected AjaxControlToolkit.AutoCompleteExtender acEmployeeId;
    protected Label lblEmpCategory;
    protected DropDownList ddlEmpCatagory;
    protected Label lblEmpType;
    protected DropDownList ddlEmpType;
    protected Label lbl_From;
    protected TextBox txtFromDate;
    protected Label lbl_To;
    protected TextBox txtToDate;
    protected CustomValidator cus_ComDate;
    protected Label lbl_Status;
    protected DropDownList ddlStatus;
    protected CheckBox cbAll;
    protected CheckBox CbApproved;
    protected CheckBox CBForwarded;
    protected CheckBox CBPending;
    protected CheckBox CBRejected;
    protected CheckBox CBResend;
    protected CheckBox CBReply;
    protected UserControls_TA_uc_OrgLevelFilter_Updated TA_UC_Organisation;
    protected LinkButton btn_View;
    protected HtmlInputHidden hdnManualEntryApprovalStatus;

    /// <summary>
    /// objCheckUser is used for the rights query, objManualEntryEventData for the sanction lookups,
    /// objClassCommon for the menu and date conversions, and objEmployee to fill the category and
    /// type lists.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    ManualEntryEventData objManualEntryEventData = new ManualEntryEventData();
    cls_Common objClassCommon = new cls_Common();

    EmployeeEventData objEmployee = new EmployeeEventData();
    DataSet dsEmployeeGroup = new DataSet();


    /// <summary>
    /// Holds the result of the rights query made in UserRights; an empty first table means the user
    /// may not view this page.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();

    //Resource reader initialization
    ResourceManager rm;
    CultureInfo ci;

    /// <summary>
    /// Scratch fields that CurrentMonthStartDate and NextMonthEndDate overwrite on each call, so
    /// their values only reflect the latest call.
    /// </summary>
    DateTime    CurrentDate;
    int         month, year, date, TotalDays;

    /// <summary>
    /// Filled from the controls in btn_View_Click and passed both to the lookup and into the
    /// redirect query string.
    /// </summary>
    string Employeeid, EmployeeName, EmpCategory, EmpType, dtFromDate, dtToDate, Status, SwipeCard;
    /// <summary>
    /// gstrDateFormat is reread from Session["MDateFormat"] by each validator and by btn_View_Click
    /// before any date text is converted.
    /// </summary>
    String gstrDateFormat, strFromDateTime, strToDateTime;

    /// <summary>
    /// Casts Context.Profile to the typed profile class, hiding the base member of the same name.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    /// <summary>
    /// Casts the running application object to the typed global application class.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    protected override void Page_Load(Object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!Page.IsPostBack)
        {
            CheckPages(0);

            // Passes the same 174 id that UserRights gives to checkRights.
            objClassCommon.menu("OnDuty", "174");
           

        }

        // The session's active-language value is used as the resource base name, so each language
        // reads from its own resource set in App_GlobalResources.
        string StrLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);

        rm = new System.Resources.ResourceManager(StrLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        // This local ci comes from the current thread culture and is the culture passed to
        // LoadStrings and used for the alert script below.
        CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // Must run after rm is assigned, since every label text is read through it.
        LoadStrings(ci);

        // This is rebuilt and registered on postbacks too, so the client functions
        // SetAlertMessages, MaxLengthh and SetAlertCheckDate always receive messages in the
        // current language.
        string filterScript = "";
        filterScript += "<script language='javascript'>";
        filterScript += "SetAlertMessages('" + rm.GetString("Alert_SelectStatus", ci) + "','" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "','" + rm.GetString("Msg_GrearterThanFrmDate", ci) + "');";
        filterScript += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        filterScript += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci)
                    + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci)
                    + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci)
                    + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci)
                    + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";

        filterScript += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", filterScript);

        // Runs on every request, not just the first, so a user whose group has no view privilege
        // is redirected even on a postback.
        UserRights();

        // Exposes Session["IDateFormat"] to the page through Hidden1.
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);

        if (!Page.IsPostBack)
        {
            // Default range runs from the first day of the previous month to the last day of the
            // next month, formatted with MDateFormat; called on day 15 of month M, it gives day 1
            // of M-1 through the last day of M+1.
            txtFromDate.Text = Convert.ToDateTime(CurrentMonthStartDate().ToString()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(NextMonthEndDate()).ToString(Session["MDateFormat"].ToString());

            // Only bound on the first load; on postbacks the lists keep the items rebuilt from
            // view state.
            BindingEmployeeCategoryandType();
        }
    }

    /// <summary>
    /// Returns the first day of the previous month, keeping the current time of day; AddMonths
    /// turns January into December of the year before.
    /// </summary>
    public DateTime CurrentMonthStartDate()
    {
        CurrentDate = DateTime.Now;

        // Subtracting Day-1 days lands on day 1; on day 20 it subtracts 19.
        CurrentDate = CurrentDate.AddDays(-(CurrentDate.Day - 1));

        CurrentDate = CurrentDate.AddMonths(-1);

        return CurrentDate;
    }

    /// <summary>
    /// Returns the last day of the following month with the current time of day kept.
    /// </summary>
    public DateTime NextMonthEndDate()
    {
        CurrentDate = DateTime.Now;

        // AddMonths clamps to the shorter month, so from day 31 of January this gives the last day
        // of February.
        CurrentDate = CurrentDate.AddMonths(+1);

        month = CurrentDate.Month;
        year = CurrentDate.Year;
        TotalDays = DateTime.DaysInMonth(year, month);

        date = CurrentDate.Day;
        // Days left to the month end: for 10 February in a 28-day February, 28-10 = 18 days are
        // added, giving 28 February.
        date = TotalDays - date;
        CurrentDate = CurrentDate.AddDays(date);

        return CurrentDate;
    }
    /// <summary>
    /// Server validation: converts both date texts with DateTimeConvertion in "D" mode, parses
    /// them, and passes when the To date minus the From date is zero or more whole days. Equal
    /// dates pass; a To date one day earlier gives -1 and fails.
    /// </summary>
    public void CompareDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]); 
            strFromDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat, txtFromDate.Text, "D");
            strToDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat, txtToDate.Text, "D");

            DateTime ToDate = DateTime.Parse(strToDateTime);
            DateTime FromDate = DateTime.Parse(strFromDateTime);

            TimeSpan ts = ToDate.Subtract(FromDate);
            // TimeSpan.Days truncates toward zero, so a gap of less than a full day in either
            // direction counts as 0.
            int Days = ts.Days;
            if (Days >= 0)
            {
                e.IsValid = true;
            }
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
    /// Passes when the From date is not a whole day or more after DateTime.Now. With Now at 14:00,
    /// tomorrow at midnight is -10 hours, which is 0 days and passes. The day after tomorrow is -34
    /// hours, which is -1 day and fails.
    /// </summary>
    public void ValidateFromDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]); 
            strFromDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat, txtFromDate.Text, "D");

            DateTime ToDate = DateTime.Now;
            DateTime FromDate = DateTime.Parse(strFromDateTime);

            TimeSpan ts = ToDate.Subtract(FromDate);
            int Days = ts.Days;
            if (Days >= 0)
            {
                e.IsValid = true;
            }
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
    /// Same check as ValidateFromDate but applied to the To date; here the local FromDate holds the
    /// parsed To date.
    /// </summary>
    public void ValidateToDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]); 
            strToDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat, txtToDate.Text, "D");

            DateTime ToDate = DateTime.Now;
            DateTime FromDate = DateTime.Parse(strToDateTime);

            TimeSpan ts = ToDate.Subtract(FromDate);
            int Days = ts.Days;
            if (Days >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
            }
        }
        catch
        {
        }
    }
    protected void btn_View_Click(object sender, EventArgs e)
    {
        // Runs only when every validator on the page has passed.
        if (Page.IsValid == true)
        {
            string filterScript = string.Empty;
            string AlertMsg = string.Empty;

            filterScript += "<script language='javascript'>";

            // Convert.ToInt32 turns a missing session value into 0, so the read before the check
            // does not throw and both cases take the select-company branch.
            int LevelId = Convert.ToInt32(Session["parentLevelId"]);

            if (Session["parentLevelId"] == null || Convert.ToInt32(Session["parentLevelId"]) == 0)
            {
                AlertMsg = rm.GetString("Alert_SelectCompany", ci);
                filterScript = filterScript + "alert('" + AlertMsg + "');";

                filterScript += "</script>";

                Page.RegisterStartupScript("AlertManualApproval", filterScript);

                return;
            }

            gstrDateFormat = Convert.ToString(Session["MDateFormat"]); 
            Employeeid = txtEmployeeId.Text;
            EmployeeName = txtEmployeeName.Text;
            EmpCategory = ddlEmpCatagory.SelectedItem.Value;
            EmpType = ddlEmpType.SelectedItem.Value;
            dtFromDate = txtFromDate.Text;
            dtToDate = txtToDate.Text;
            Status = ddlStatus.SelectedItem.Value;
            SwipeCard = txtSwipeCard.Text;

            // Each checked box appends its word and a comma in a fixed order; Approved and
            // Rejected give "Approved,Rejected,".
            string strStatus = "";

            if (CbApproved.Checked == true)
            {
                strStatus = "Approved,";
            }

            if (CBPending.Checked == true)
            {
                strStatus = strStatus + "Pending,";
            }

            if (CBResend.Checked == true)
            {
                strStatus = strStatus + "Resend,";
            }

            if (CBForwarded.Checked == true)
            {
                strStatus = strStatus + "Forwarded,";
            }
            if (CBRejected.Checked == true)
            {
                strStatus = strStatus + "Rejected,";
            }

            if (CBReply.Checked == true)
            {
                strStatus = strStatus + "Reply,";
            }

            // Drops the trailing comma; an empty string is left as is so Substring is never called
            // with length -1.
            strStatus = strStatus.Length > 0 ? strStatus.Substring(0, strStatus.Length - 1) : strStatus;
            // With no box checked, all six statuses are searched, in the same text that
            // BindOndutySanctionDetails turns into "All".
            strStatus = (strStatus == "") ? "Approved,Pending,Resend,Forwarded,Rejected,Reply" : strStatus;

            int No = 0;
            // Only the lookup gets the converted dates; the redirect below carries the dates
            // exactly as typed.
            No = BindOndutySanctionDetails(Convert.ToString(LevelId), strStatus, Employeeid, EmployeeName, Convert.ToInt32(EmpCategory), Convert.ToInt32(EmpType), objClassCommon.DateConvertion(gstrDateFormat, dtFromDate),
                                                                                    objClassCommon.DateConvertion(gstrDateFormat, dtToDate), SwipeCard);

            // No matching rows shows an alert and keeps the user on this page instead of
            // redirecting.
            if (No == 0)
            {
                AlertMsg = rm.GetString("Alert_Thereisnorecord", ci);
                filterScript = filterScript + "alert('" + AlertMsg + "');";

                filterScript += "</script>";

                Page.RegisterStartupScript("AlertManualApproval", filterScript);

                return;
            }

            // The view pages can read the joined status list from the session as well as from the
            // query string.
            Session["OndutyStatus"] = strStatus;
            // The bulk approval page is chosen only when Forwarded alone or Pending alone is
            // checked; any combination, including both, goes to the ordinary view.
            if (strStatus == "Forwarded" || strStatus == "Pending")
            {
                Response.Redirect("../Transactions/TA_UI_Transactions_OnDutySanctionViewForBulkApproval.aspx?EmpId=" + Employeeid + "&EmpName=" + EmployeeName + "&EmpCategory=" + EmpCategory + "&EmpType=" + EmpType + "&FromDate=" + dtFromDate + "&ToDate=" + dtToDate + "&Status=" + strStatus + "&SwipeCard=" + SwipeCard);
            }
            else
            {
                Response.Redirect("../Transactions/TA_UI_Transactions_OnDutySanctionView.aspx?EmpId=" + Employeeid + "&EmpName=" + EmployeeName + "&EmpCategory=" + EmpCategory + "&EmpType=" + EmpType + "&FromDate=" + dtFromDate + "&ToDate=" + dtToDate + "&Status=" + strStatus + "&SwipeCard=" + SwipeCard);
            }
        }
       
    }

    /// <summary>
    /// Chooses the lookup by the user's group, runs it and returns only the row count; the fetched
    /// table itself is not kept.
    /// </summary>
    public int BindOndutySanctionDetails(string LevelId, string Status, string EmployeeID, string EmployeeName, int EmployeeCategory, int EmployeeType, string From_Date, string To_Date, string strSwipeCard)
    {
        int returnValue = 0;

        // The full six-status list, as built by btn_View_Click when nothing or everything is
        // checked, becomes the single value "All".
        if (Status == "Approved,Pending,Resend,Forwarded,Rejected,Reply")
        {
            Status = "All";
        }
        if ((Status != null) && (Status != ""))
        {
            // Turns each comma into quote-comma-quote: "Approved,Rejected" becomes
            // "Approved','Rejected".
            Status = Status.Replace(",", "','");
        }

        DataTable DTOnDutyEntry = new DataTable();


        // SuperAdmin users and users flagged with special rights use the admin lookup; everyone
        // else uses the per-user lookup with identical arguments.
        if ((Convert.ToString(Session["UserGroupName"]) == "SuperAdmin") || (Convert.ToString(Session["HasSpecialRights"]) == "True"))
        {
            // Convert.ToInt16 on parentLevelId throws OverflowException for values above 32767.
            DTOnDutyEntry = objManualEntryEventData.GetOnDutyEntrySanctionForSuperAdmin(Convert.ToInt32(Session["EmpAutoId"]), LevelId, Status, EmployeeID, EmployeeName, EmployeeCategory, EmployeeType,
                                                                                        From_Date, To_Date, strSwipeCard, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]));

            returnValue = DTOnDutyEntry.Rows.Count;

        }
        else
        {
            DTOnDutyEntry = objManualEntryEventData.GetOnDutySanctionForUser(Convert.ToInt32(Session["EmpAutoId"]), LevelId, Status, EmployeeID, EmployeeName, EmployeeCategory, EmployeeType, 
                                                                                From_Date, To_Date, strSwipeCard, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]));
            returnValue = DTOnDutyEntry.Rows.Count;
        }
        return returnValue;


    }
    /// <summary>
    /// Procedure to Load Text of Labels According to Language Selection done by user
    /// </summary>
    /// <param name="ci">Represents Culture Name</param>

    private void LoadStrings(CultureInfo ci)
    {
        lblFilter.Text = rm.GetString("lblFilter", ci);
        lbl_Header.Text = rm.GetString("OnDutyApproval_Header", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lbl_From.Text = rm.GetString("email_FromDate", ci);
        lbl_Status.Text = rm.GetString("email_Status", ci);
        lbl_To.Text = rm.GetString("email_ToDate", ci);
        // Overwritten at the later ErrorMessage assignment below, so only that text is shown.
        cus_ComDate.ErrorMessage = rm.GetString("Msg_GrearterThanFrmDate", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        // Two non-breaking spaces pad the link text.
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);

        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);

        // Assumes the markup gives ddlStatus at least five items in the order All, Approved,
        // Forwarded, Pending, Reject; fewer items throw ArgumentOutOfRangeException.
        ddlStatus.Items[0].Text = rm.GetString("ExportData_All", ci);
        ddlStatus.Items[1].Text = rm.GetString("btn_Approved", ci);
        ddlStatus.Items[2].Text = rm.GetString("btn_Forwarded", ci);
        ddlStatus.Items[3].Text = rm.GetString("btn_Pending", ci);
        ddlStatus.Items[4].Text = rm.GetString("btn_Reject", ci);

        cus_ComDate.ErrorMessage = rm.GetString("Custom_TodateShouldbegreaterthanFromdate", ci);

        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);

        cbAll.Text = rm.GetString("ExportData_All", ci);
        CbApproved.Text = rm.GetString("btn_Approved", ci);
        CBForwarded.Text = rm.GetString("btn_Forwarded", ci);
        CBPending.Text = rm.GetString("btn_Pending", ci);
        CBRejected.Text = rm.GetString("btn_Reject", ci);
    }

    /// <summary>
    /// Fills the category and type lists from their lookups, binding each one only when its first
    /// table has rows. Every item then gets a title attribute equal to its text. Any exception is
    /// rethrown to the caller.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {

        DataSet ds = new DataSet();

        try
        {
            ds = objEmployee.SelectCategoryDetailsEmployee("");

            if (ds != null)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ddlEmpCatagory.DataSource = ds;
                    ddlEmpCatagory.DataTextField = "CategoryName";
                    ddlEmpCatagory.DataValueField = "CategoryId";
                    ddlEmpCatagory.DataBind();
                }

                // Disposed after DataBind, which has already copied the rows into list items.
                ds.Dispose();

                foreach (ListItem li in ddlEmpCatagory.Items)
                {
                    // Also covers items that were not data-bound, so every option shows its text
                    // as a tooltip.
                    li.Attributes.Add("title", li.Text);
                }
            }
        }
        catch (Exception Ex)
        {
            throw Ex;
        }

        DataSet dslocationname = new DataSet();
        try
        {
            dslocationname = objEmployee.SelectTypeDetailsEmployee("");

            if (dslocationname != null)
            {
                if (dslocationname.Tables[0].Rows.Count > 0)
                {
                    ddlEmpType.DataSource = dslocationname;
                    ddlEmpType.DataTextField = "TypeName";
                    ddlEmpType.DataValueField = "TypeId";
                    ddlEmpType.DataBind();
                }

                dslocationname.Dispose();

                foreach (ListItem li in ddlEmpType.Items)
                {
                    li.Attributes.Add("title", li.Text);
                }
            }
        }
        catch (Exception Ex)
        {
            throw Ex;
        }


    }
    /// <summary>
    /// Asks for the view privilege of page id 174 for the session's user group; with no rows
    /// returned, it redirects to TransactionLandingPage.aspx relative to the current folder.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(174, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");

        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }
    /// <summary>
    /// Returns to the manual time entry list without using any of the filters.
    /// </summary>
    protected void btn_Back_Click(object sender, EventArgs e)
    {
        Response.Redirect("../Transactions/TA_UI_Transactions_ManualTimeEntryList.aspx");
    }
}
