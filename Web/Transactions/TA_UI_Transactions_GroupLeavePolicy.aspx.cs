/*
 * Assigns a chosen leave policy to a staged list of employees for a date range inside the active
 * leave year. Page_Load runs on every request and fills the fields that later handlers read:
 * resource strings, rights, the user id and the active year's bounds. On first load it also either
 * clears or keeps the user's staged list and fills the grid and the policy dropdown.
 * btn_Save_Click validates the form and reads the staged employees again. It asks through a client
 * confirm whether existing assignments are replaced, then runs the yearly or monthly allocation
 * routine for each remaining employee. The yearly routine computes entitlements and writes policy
 * header, detail and year-closure rows, taking carried balances from GetMaxDays.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Threading;
using System.Data.SqlClient;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Web.Configuration;
using System.Web.UI.WebControls.Adapters;
using System.Collections.Generic;
public partial class TA_UI_Transactions_GroupLeavePolicy : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// These fields bind to the markup's controls by matching id, so renaming one needs the same
    /// change in the markup.
    /// </summary>
    protected Label lbl_Header;
    protected SiteMapPath site;
    protected Label lblLoading;
    protected Panel pnlLoading;
    protected Panel pnlProgress;
    protected HiddenField hdnProgress;
    protected AjaxControlToolkit.ModalPopupExtender popupProgress;
    protected UpdatePanel upLeave;
    protected Label lblError;
    protected Label lbl_IndicatesMandatoryFields;
    protected Label lblSelectEmployee;
    protected HtmlGenericControl iframePopup;
    protected Label lbl_SelectedEmployees;
    protected LinkButton btn_Add;
    protected Label lbl_PolicyName1;
    protected DropDownList ddl_LeavePolicy;
    protected Label lblLeavePolicy;
    protected Label lbl_ScheduleFrom;
    protected TextBox txt_StartDate;
    protected Label lbl_ScheduleTo;
    protected TextBox txt_ToDate;
    protected HtmlGenericControl div_EmpLeave;
    protected HiddenField Hidden1;
    /// <summary>
    /// Holds the answer to the replace confirm. It is empty before the question, then 'true' or
    /// 'cancel'. btn_Save_Click sets it back to empty once a save finishes, either way.
    /// </summary>
    protected HiddenField PolicyExistsEmployees;
    protected LinkButton btn_Save;
    protected LinkButton btn_Cancel;
    protected HiddenField hdf_controlID;
    protected HiddenField hdf_PolicyName;
    protected HiddenField hdf_Policy;
    protected HiddenField hdf_PolicyID;
    /// <summary>
    /// Page_Load writes the active year's from and to dates here in short date form, joined by '*',
    /// so client script can see the allowed range.
    /// </summary>
    protected HiddenField hdf_PolVal;
    protected HiddenField hdfIsLeavePolicyType;
    protected GridView grv_Employees;

    /// <summary>
    /// Data-access objects for monthly closure, employees, group allocation and leave. obj and
    /// objGroupPolicyAllocation are two separate instances of the same type, and each is used in
    /// different methods.
    /// </summary>
    MonthlyLeaveClosureEventData objMonthlyLeaveClosure = new MonthlyLeaveClosureEventData();
    EmployeeEventData objEmployee = new EmployeeEventData();
    GroupPolicyAllocationEventData obj = new GroupPolicyAllocationEventData();
    LeaveEventData objLeave = new LeaveEventData();
    GroupPolicyAllocationEventData objGroupPolicyAllocation = new GroupPolicyAllocationEventData();
    cls_Common objcls_Common = new cls_Common();
    YearSettingsEventData objYearsetting = new YearSettingsEventData();
    /// <summary>
    /// ds and dtEmpDetails are shared within one request. FillEmployee and btn_Save_Click both
    /// overwrite ds, so its content depends on which ran last.
    /// </summary>
    DataSet ds_Empdetails = new DataSet();
    DataSet ds = new DataSet();
    DataTable dtEmpDetails = new DataTable();
    CultureInfo ci;
    ResourceManager rm;
    /// <summary>
    /// Raw from and to dates of the active year, set by Page_Load on every request. Validation,
    /// save and cancel all convert them again, so they stay empty when no year-setting row exists.
    /// </summary>
    string strfrom = string.Empty, strto = string.Empty;
    /// <summary>
    /// Built in Page_Load by joining a month column and a year column with a space before
    /// conversion.
    /// </summary>
    DateTime YearStart, YearEnd;
    /// <summary>
    /// gintUserId is the logged-in employee's auto id from session and keys the staged employee
    /// list. intYearSettingsId is the id of the active year row.
    /// </summary>
    int gintUserId, intYearSettingsId;
    /// <summary>
    /// A new page object is created for each request, so this starts at 0 and counts the employees
    /// found with an existing policy during one save.
    /// </summary>
    int count = 0;
    int companyId = 0;
    /// <summary>
    /// Chooses between the monthly and yearly allocation paths in btn_Save_Click and turns on the
    /// closed-month check in GroupPolicyValidation.
    /// </summary>
    bool IsMonthly = false;
    /// <summary>
    /// Per-row arrays that the allocation routines reallocate to the number of policy detail rows.
    /// Index i follows the row order returned by SelectLeavePolicyDetails.
    /// </summary>
    int[] LeaveTypeId;
    decimal[] Maxdays;
    int[] months = new int[120];
    string strDateFormat = string.Empty;
    /// <summary>
    /// Typed access to the request's profile and application object, cast from the current context.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }
    //For the custom policy
    float[] Month1;
    /// <summary>
    /// Together with Month1, these hold each policy row's quota for one calendar month. Only
    /// GroupPolicyMonthly fills them, and GetMonthQuota reads them by month and row.
    /// </summary>
    float[] Month2;
    float[] Month3;
    float[] Month4;
    float[] Month5;
    float[] Month6;
    float[] Month7;
    float[] Month8;
    float[] Month9;
    float[] Month10;
    float[] Month11;
    float[] Month12;
    /// <summary>
    /// Shared buffer for the year-setting alert script built in Page_Load.
    /// </summary>
    string strScript = string.Empty;
    /// <summary>
    /// Event handlers such as Save and Cancel run after this, so the year bounds, user id and
    /// rights it sets are always in place before they are read.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Clearing the label on every request means it only shows text set during the current
        // request.
        lblError.Text = string.Empty;
        btn_Add.Focus();
        #region Resoureces
        string strCookieName;
        // The active language name kept in session selects the resource set in the
        // App_GlobalResources assembly. The thread's current culture then picks the localised
        // strings.
        strCookieName = System.Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(strCookieName, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        // The breadcrumb uses the site map provider named in session.
        site.SiteMapProvider = System.Convert.ToString(Session["SiteMapProvider"]);
        // LoadStrings reads rm and ci, so it has to run after both are assigned.
        LoadStrings(ci);
        #endregion
        #region Message Strings
            string strscrpt_Stringvalue = "";
            strscrpt_Stringvalue = strscrpt_Stringvalue + "<script language='javascript'>";
            strscrpt_Stringvalue = strscrpt_Stringvalue + "SetAlertMessages('" + rm.GetString("Alert_SelectLeavePolicy", ci) + "');";
            // SetAlertCheckDate receives sixteen localised messages in a fixed order, and that
            // order must match the parameters of the client-side function.
            strscrpt_Stringvalue = strscrpt_Stringvalue + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
            strscrpt_Stringvalue = strscrpt_Stringvalue + "</script>";
            // Startup scripts registered under the same key are emitted only once per page.
            Page.RegisterStartupScript("SetAlertMessages", strscrpt_Stringvalue);
            // Hidden1 passes the session's input date format to client-side date checks.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
        #endregion
        #region Menu
        if (!Page.IsPostBack)
        {
            // The menu only needs setting up on the first load, not on postbacks.
            objcls_Common.menu("LeaveTransaction", "108");
        }
        #endregion
        // UserRights may hide Save or register a redirect. It runs before the user id is parsed.
        UserRights();
        // If EmpAutoID is missing from session, Convert.ToString gives an empty string, and
        // int.Parse throws on it.
        gintUserId = int.Parse(Convert.ToString(Session["EmpAutoID"]));

            // Only the first row of the active year settings is read. Both the outer and inner
            // checks fall back to the same alert and redirect.
            DataSet dtYearSettings = objYearsetting.GetActiveYearSettings();
            if (dtYearSettings.Tables.Count > 0)
            {
                if (dtYearSettings.Tables[0].Rows.Count > 0)
                {
                    strfrom = Convert.ToString(dtYearSettings.Tables[0].Rows[0]["YearSettingFromDate"]);
                    strto = Convert.ToString(dtYearSettings.Tables[0].Rows[0]["YearSettingToDate"]);
                    DateTime datefrom = Convert.ToDateTime(strfrom);
                    DateTime dateto = Convert.ToDateTime(strto);
                    hdf_PolVal.Value = datefrom.ToShortDateString() + "*" + dateto.ToShortDateString();
                    intYearSettingsId = Convert.ToInt32(dtYearSettings.Tables[0].Rows[0]["YearSettings_Id"]);
                    // The month and year values are combined into text such as a month name
                    // followed by a year, and parsed as the first day of that month.
                    YearStart = Convert.ToDateTime((dtYearSettings.Tables[0].Rows[0]["StartMonth"]) + " " + (dtYearSettings.Tables[0].Rows[0]["StartYear"]));
                    YearEnd = Convert.ToDateTime((dtYearSettings.Tables[0].Rows[0]["EndMonth"]) + " " + (dtYearSettings.Tables[0].Rows[0]["EndYear"]));
                    if (!Page.IsPostBack)
                    {
                        // On first load both range fields default to the whole active year, shown
                        // in the session's display format MDateFormat.
                        txt_StartDate.Text = Convert.ToDateTime(strfrom).ToString(Page.Session["MDateFormat"].ToString());
                        txt_ToDate.Text = Convert.ToDateTime(strto).ToString(Page.Session["MDateFormat"].ToString());
                    }
                }
                else
                {
                    strScript = "";
                    strScript += "<script language='javascript'>";
                    strScript = strScript + "alert('" + rm.GetString("Alert_DefineYearSettinginOrganizationSettings", ci)+ "');location.replace('../Organization Settings/Organization_YearSetting.aspx')";
                    strScript += "</script>";
                    // Without a year-setting row, the leave year bounds stay unset, so the page
                    // sends the user to the year settings page before anything can be saved.
                    Page.RegisterStartupScript("AlertYearSetting", strScript);
                }
            }
            else
            {
                // A result with no table at all is handled the same way as an empty table.
                strScript = "";
                strScript += "<script language='javascript'>";
                strScript = strScript + "alert('" + rm.GetString("Alert_DefineYearSettinginOrganizationSettings", ci) + "');location.replace('../Organization Settings/Organization_YearSetting.aspx')";
                strScript += "</script>";
                Page.RegisterStartupScript("AlertYearSetting", strScript);
            }

            if (!Page.IsPostBack)
            {
                if (Session["CheckRecordsAddInPopUP"] != null)
                {
                    Session["CheckRecordsAddInPopUP"] = null;
                }
                else
                {
                    // A fresh visit clears this user's staged employee list. A return from the
                    // selection popup sets CheckRecordsAddInPopUP, and then the list is kept once
                    // and the flag is cleared.
                    objGroupPolicyAllocation.DeleteEmpNameGroupPolicy(gintUserId);
                    Session["EmpDetails"] = null;
                    Session["currentSession"] = null;
                }
                // FillEmployee has to run before FillLeavePolicyddl, because the dropdown logic
                // checks whether the grid already has rows.
                FillEmployee();
                FillLeavePolicyddl();
                GetcompanyId();
                // Reselects the policy whose name was kept in session. When no item matches,
                // IndexOf returns -1 and the selection is cleared.
                ddl_LeavePolicy.SelectedIndex = ddl_LeavePolicy.Items.IndexOf(ddl_LeavePolicy.Items.FindByText(Convert.ToString(Session["GPLeavePolicy"])));
            }
       
    }
    /// <summary>
    /// Asks whether the existing policy of the listed employees should be replaced
    /// </summary>
    private void AddJavascriptCode(string AllocatedEmployees)
    {
        // Clicking Save again from script makes the confirm answer reach the server on the same
        // handler. The listed employee ids are JavaScript-encoded before they go into the confirm
        // text.
        string confirmValue = " objHiddenField = document.getElementById('"
            + PolicyExistsEmployees.ClientID + "'); objSubmit = document.getElementById('" + btn_Save.ClientID + "'); if(confirm('" + rm.GetString("GroupLeavePolicyExists", ci) + " " + HttpUtility.JavaScriptStringEncode(AllocatedEmployees) + ",Do You want to replace?') == true){ objHiddenField.value = 'true'; objSubmit.click();}else { objHiddenField.value = 'cancel'; objSubmit.click();}";
        // The last argument true makes ScriptManager wrap the code in script tags. Registering
        // through ScriptManager lets it run after partial postbacks too.
        ScriptManager.RegisterStartupScript(this, GetType(), "confirm1", confirmValue, true);
    }
    /// <summary>
    /// A save can take two postbacks. The first may stop to ask for confirmation, and the second
    /// acts on the answer left in PolicyExistsEmployees.
    /// </summary>
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        try
        {
            // Returns at once when UserRights hid Save during this request, so users without add
            // rights cannot trigger the handler.
            if (!btn_Save.Visible)
            {
                return;
            }
            // sm is null when the page has no ScriptManager. It later decides which registration
            // call shows the final alert.
            ScriptManager sm = ScriptManager.GetCurrent(Page);
            cls_Common dc = new cls_Common();
            if (GroupPolicyValidation() == true)
            {
                lblError.Text = string.Empty;
                string strToDate = string.Empty;
                string firstdate = string.Empty;
                // The session display format is used to read both text boxes back into dates.
                strDateFormat = Convert.ToString(Session["MDateFormat"]);
                // The range is widened to whole months: the start goes to the 1st of its month and
                // the end to the last day of its month. Example: 15 Mar to 10 Jun becomes 03/01 to
                // 06/30.
                firstdate = GetFirstDayOfMonth(Convert.ToDateTime(dc.DateConvertion(strDateFormat, (txt_StartDate.Text)))).ToString("MM/dd/yyyy");
                strToDate = GetTheLastDayOfMonth(Convert.ToDateTime(dc.DateConvertion(strDateFormat, (txt_ToDate.Text)))).ToString("MM/dd/yyyy");
                // The staged employees are read from storage, not from the grid, so rows on other
                // grid pages are included too.
                ds = objGroupPolicyAllocation.SelectEmployeeDetails(gintUserId);
                dtEmpDetails = ds.Tables[0];
                Session["dtEmpDetails"] = dtEmpDetails;
                string sAction = string.Empty;
                string AllocatedEmployees = string.Empty;
                for (int Counter = 0; Counter < ds.Tables[0].Rows.Count; Counter++)
                {
                    // An employee is listed only when this call returns exactly "Exists". Their
                    // EmployeeId values are joined with commas, so two matches give text like
                    // "E1,E2".
                    sAction = objGroupPolicyAllocation.dsSelectPolicyAllocatedEmployeeDetails(Convert.ToInt32(ds.Tables[0].Rows[Counter]["EmpID"]));
                    if (sAction == "Exists")
                    {
                        if (AllocatedEmployees == string.Empty)
                        {
                            AllocatedEmployees = ds.Tables[0].Rows[Counter]["EmployeeId"].ToString();
                            count++;
                        }
                        else
                        {
                            AllocatedEmployees = AllocatedEmployees + "," + ds.Tables[0].Rows[Counter]["EmployeeId"].ToString();
                            count++;
                        }
                    }
                }
                // On the first save, employees who already have a policy are only listed for
                // confirmation and nothing is written. The confirm script sets
                // PolicyExistsEmployees to 'true' or 'cancel' and clicks Save again, so the second
                // postback continues past this point.
                if (AllocatedEmployees != string.Empty && PolicyExistsEmployees.Value == string.Empty)
                {
                    AddJavascriptCode(AllocatedEmployees);
                    return;
                }
                // On "true", every listed employee keeps their row and their existing assignment
                // is replaced.
                if (PolicyExistsEmployees.Value == "true")
                {                   
                }
                else if(PolicyExistsEmployees.Value == "cancel")
                {
                    // The comma list is split back into one id per element. Each id is then
                    // matched against the staged table.
                    string[] AllocatedEmpID = new string[count];
                     AllocatedEmpID = commaStringToArray(AllocatedEmployees);
                    for (int i = 0; i < AllocatedEmpID.Length; i++)
                    {
                        // Quotes are doubled so that an employee id containing an apostrophe does
                        // not break the DataTable filter expression.
                        DataRow[] rows = dtEmpDetails.Select("EmployeeId='" + Convert.ToString(AllocatedEmpID[i]).Replace("'", "''") +"'");
                        if (rows.Length > 0)
                        {
                            // The rows are walked backwards because rows are removed during the
                            // loop. Walking forwards would skip the row after each one removed.
                            for (int j = dtEmpDetails.Rows.Count - 1; j >= 0; j--)
                            {
                                if (Convert.ToString(dtEmpDetails.Rows[j]["EmployeeId"]) == Convert.ToString(AllocatedEmpID[i]))
                                {
                                    DataRow dr = dtEmpDetails.Rows[j];
                                    dtEmpDetails.Rows.Remove(dr);
                                }
                            }
                        }
                    }
                }
                
                // An empty table here means every selected employee was dropped on cancel. The
                // page then shows "not allocated" and writes nothing.
                if (dtEmpDetails.Rows.Count > 0)
                {
                    // The two dates are compared at midnight. A joining date on the same day as
                    // the range start counts as on or before it.
                    foreach (DataRow dr in dtEmpDetails.Rows)
                    {
                        int empid = 0;
                        int intLevelID = 0;
                        DateTime startDate ;
                        // Allocation starts at the first day of the chosen start month. For
                        // someone who joined later, it starts at their joining date if that is the
                        // 1st of a month. Otherwise it starts at the 1st of the next month, so a
                        // 15 Mar joining gives 1 Apr.
                        if (Convert.ToDateTime(firstdate) >= Convert.ToDateTime(dr["DateOfJoining"].ToString()))
                        {
                            startDate = Convert.ToDateTime(firstdate);
                        }
                        else
                        {                            
                             DateTime temp =   GetFirstDayOfMonth(Convert.ToDateTime(dr["DateOfJoining"].ToString()));
                             if (temp == Convert.ToDateTime(dr["DateOfJoining"].ToString()))
                             {
                                 startDate = temp;
                             }
                             else
                             {
                                 startDate = temp.AddMonths(1);
                             }                        
                      }
                        // EmpID and LevelId come from the staged row. LevelId is passed on to the
                        // closure writes.
                        empid = Convert.ToInt32(dr["EmpID"].ToString());
                        intLevelID = Convert.ToInt32(dr["LevelId"].ToString());
                        // IsMonthly is never set to true anywhere on this page, so the yearly path
                        // is the one that runs.
                        if (IsMonthly)
                        {
                            GroupPolicyMonthly(empid, startDate, strToDate, gintUserId, intYearSettingsId, intLevelID);
                        } 
                        else
                        {
                            GroupPolicyYearly(empid, startDate, strToDate, gintUserId, intYearSettingsId, intLevelID);
                        }
                    }

                    // During an asynchronous partial postback only ScriptManager registration
                    // reaches the browser, while a full postback uses ClientScript.
                    if (sm != null && sm.IsInAsyncPostBack)// If it comes from ajax
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_LeavePolicyassignedsucessfully", ci) + "');", true);
                    }
                    else
                    {
                        Page.ClientScript.RegisterStartupScript(Page.GetType(), "Alert", "alert('" + rm.GetString("Alert_LeavePolicyassignedsucessfully", ci) + "');", true);
                    }
                    // After a save the form goes back to its defaults: no policy selected, the
                    // whole-year range, the confirm answer cleared and the grid emptied and
                    // hidden.
                    ddl_LeavePolicy.SelectedIndex = 0;
                    PolicyExistsEmployees.Value = string.Empty;
                    txt_StartDate.Text = Convert.ToDateTime(strfrom).ToString(Page.Session["MDateFormat"].ToString());
                    txt_ToDate.Text = Convert.ToDateTime(strto).ToString(Page.Session["MDateFormat"].ToString());
                    grv_Employees.DataSource = null; //Remove the employee Selected
                    grv_Employees.DataBind();
                    grv_Employees.Visible = false;
                    lblLeavePolicy.Text = "";
                }
                else
                {
                    // This branch does the same reset as a successful save, but shows the "not
                    // allocated" alert instead.
                    if (sm != null && sm.IsInAsyncPostBack)// If it comes from ajax
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_PolicyNotAllocated", ci) + "');", true);
                    }
                    else
                    {
                        Page.ClientScript.RegisterStartupScript(Page.GetType(), "Alert", "alert('" + rm.GetString("Alert_PolicyNotAllocated", ci) + "');", true);
                    }
                    ddl_LeavePolicy.SelectedIndex = 0;
                    PolicyExistsEmployees.Value = string.Empty;
                    txt_StartDate.Text = Convert.ToDateTime(strfrom).ToString(Page.Session["MDateFormat"].ToString());
                    txt_ToDate.Text = Convert.ToDateTime(strto).ToString(Page.Session["MDateFormat"].ToString());
                    grv_Employees.DataSource = null; //Remove the employee Selected
                    grv_Employees.DataBind();
                    grv_Employees.Visible = false;
                    lblLeavePolicy.Text = "";
                }
            }
        }
        catch (Exception ex)
        {
            // Any exception from validation, lookups or writes ends up here as an alert. The text
            // is JavaScript-encoded so quotes in it stay inside the alert string.
            Message(HttpUtility.JavaScriptStringEncode(ex.ToString()));
        }
    }
    #region Cancel

    /// <summary>
    /// Drops the carried policy name and this user's staged list, then puts back the whole-year
    /// range and an empty form.
    /// </summary>
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Session["GPLeavePolicy"] = null;
        // gintUserId is already set, because Page_Load ran earlier in the same request.
        objGroupPolicyAllocation.DeleteEmpNameGroupPolicy(gintUserId);
        txt_StartDate.Text = Convert.ToDateTime(strfrom).ToString(Page.Session["MDateFormat"].ToString());
        txt_ToDate.Text = Convert.ToDateTime(strto).ToString(Page.Session["MDateFormat"].ToString());
        Session["EmpDetails"] = null;
        grv_Employees.DataSource = null;
        grv_Employees.DataBind();
        grv_Employees.Visible = false;
        lblLeavePolicy.Text = "";
        ddl_LeavePolicy.SelectedIndex = 0;
    }

    #endregion

    #region For grdEmployee Selection
    /// <summary>
    /// Reads the row's hidden auto id and login id labels, deletes that staged entry from storage,
    /// then rebinds. The grid itself is never edited directly.
    /// </summary>
    protected void grv_Employees_RowDeleting(Object sender, GridViewDeleteEventArgs e)
    {
        Label lbl_EmpAutoId = (Label)grv_Employees.Rows[e.RowIndex].FindControl("lbl_EmpAutoId");
        Label lbl_LoginEmployeeId = (Label)grv_Employees.Rows[e.RowIndex].FindControl("lbl_LoginEmployeeId");
        objGroupPolicyAllocation.DeleteEmpDetails(Convert.ToInt32(lbl_EmpAutoId.Text), Convert.ToInt32(lbl_LoginEmployeeId.Text));
        FillEmployee();
    }

    /// <summary>
    /// The grid's data source is not kept across postbacks, so paging rebinds from storage each
    /// time.
    /// </summary>
    protected void grv_Employees_PageIndexChanging(Object sender, GridViewPageEventArgs e)
    {
        grv_Employees.PageIndex = e.NewPageIndex;
        FillEmployee();
    }
    #endregion


    #region "Fill Employee"
    private void FillEmployee()
    {
        // Copies the current organisation level id from session into previousCompanyId before the
        // grid is bound.
        Session["previousCompanyId"] = Page.Session["currentSession"];
        // The same staged rows are bound whether or not any exist, so an empty result shows the
        // grid's empty state.
        ds = objGroupPolicyAllocation.SelectEmployeeDetails(gintUserId);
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
    #endregion "Fill Employee"

    #region Resources
    /// <summary>
    /// Sets every visible label, button and grid header from resources. Grid columns 2 to 4 are the
    /// employee id, name and joining date, and button text is prefixed with two non-breaking
    /// spaces.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("Transaction_LeavePolicyAllocation_Header", ci);
        lbl_SelectedEmployees.Text = rm.GetString("ShiftAllocation_SelectedEmployees", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci);
        grv_Employees.Columns[2].HeaderText =  rm.GetString("email_EmployeeId", ci);
        grv_Employees.Columns[3].HeaderText = rm.GetString("email_EmployeeName", ci);
        grv_Employees.Columns[4].HeaderText = rm.GetString("EmployeeMaster_DateOfJoining", ci);
        lbl_ScheduleTo.Text = rm.GetString("OnDuty_OutDate", ci);
        lbl_ScheduleFrom.Text = rm.GetString("OnDuty_InDate", ci);
        lbl_PolicyName1.Text = rm.GetString("Employee_LeavePolicy", ci);
        // The dropdown must already hold at least one item when this runs. On first load that is
        // the markup's item, because the policies are bound only afterwards.
        ddl_LeavePolicy.Items[0].Text = rm.GetString("Select", ci);
        lblLoading.Text = rm.GetString("ProgressBarText", ci);
        lblSelectEmployee.Text = rm.GetString("Shift_SelectEmployee", ci);
    }
    #endregion

    #region setValues

    private void FillLeavePolicyddl()
    {
        // When a policy name was carried in session and employees are already listed, only that
        // one name is added to the dropdown instead of loading all policies.
        if (Session["GPLeavePolicy"] != string.Empty & Session["GPLeavePolicy"] != null)
        {
            if (grv_Employees.Rows.Count > 0)
            {
                lblLeavePolicy.Text = Convert.ToString(Session["GPLeavePolicy"]);
            ddl_LeavePolicy.Items.Add(Convert.ToString(Session["GPLeavePolicy"]));
          }
        }
        else
        {
            DataSet ds = new DataSet();
            // An empty argument loads all policies. The text is the policy name, and the value is
            // Policy_Id, which the monthly path reads through SelectedValue.
            ds = objLeave.SelectAllLeavePolicy(string.Empty);
            if (ds != null)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ddl_LeavePolicy.DataSource = ds;
                    ddl_LeavePolicy.DataTextField = "PolicyName";

                    ddl_LeavePolicy.DataValueField = "Policy_Id";
                    ddl_LeavePolicy.DataBind();
                }
                ds.Dispose();
                //for tootip on leavepolicyddl
                foreach (ListItem li in ddl_LeavePolicy.Items)
                {
                    li.Attributes.Add("title", li.Text);
                }
            }
        }
        // The GroupLeavePolicyAvailable flag is cleared whichever branch ran.
        Session["GroupLeavePolicyAvailable"] = null;
    }
    #endregion

    #region
    /// <summary>
    /// Checks run in a fixed order and stop at the first failure, which shows its message and
    /// focuses a field. The order is: employees staged, both dates filled, from date long enough
    /// and not before the year start, to date long enough and not after the year end, then the
    /// widened range not reversed.
    /// </summary>
    private bool GroupPolicyValidation()
    {
        try
        {
            cls_Common dc = new cls_Common();
            strDateFormat = Convert.ToString(Session["MDateFormat"]);
            // The grid's current page has rows whenever anything is staged, so zero rows means
            // nothing was added.
            if (grv_Employees.Rows.Count == 0)
            {
                Message(rm.GetString("Alert_ClickAddButtontoselectEmployees", ci));
                btn_Add.Focus();
                return false;
            }
            if (txt_StartDate.Text == "")
            {
                Message(rm.GetString("Alert_PolicyFromDatecannotbeEmpty", ci));
                txt_StartDate.Focus();
                return false;
            }
            else if (txt_ToDate.Text == "")
            {
                Message(rm.GetString("Msg_PolicyToDatecannotbeEmpty", ci));
                txt_ToDate.Focus();
                return false;
            }
            // Fewer than 10 characters cannot be a full date with a four-digit year, so such text
            // is rejected before any conversion.
            if (txt_StartDate.Text.Length < 10)
            {
                Message(rm.GetString("Msg_InvalidPolicyFromDate", ci));
                txt_StartDate.Focus();
                return false;
            }
            // Date bounds are checked against the active year's from and to dates, which Page_Load
            // loaded.
            if (Convert.ToDateTime(dc.DateConvertion(strDateFormat, (txt_StartDate.Text))) < Convert.ToDateTime(strfrom))
            {
                Message(rm.GetString("Alert_PolicyFromDatebemoreLessthanyearstart", ci));
                txt_StartDate.Focus();
                return false;
            }
            if (txt_ToDate.Text.Length < 10)
            {
                Message(rm.GetString("Msg_InvalidPolicyToDate", ci));
                txt_ToDate.Focus();
                return false;
            }
            if (Convert.ToDateTime(dc.DateConvertion(strDateFormat, (txt_ToDate.Text))) > Convert.ToDateTime(strto))
            {
                Message(rm.GetString("Msg_PolicyToDatecannotbemorethanyearend", ci));
                txt_StartDate.Focus();
                return false;
            }
            string firstdateofmonth = "";
            string lastdateofmonth = "";
            firstdateofmonth = GetFirstDayOfMonth(Convert.ToDateTime(dc.DateConvertion(strDateFormat, (txt_StartDate.Text)))).ToString("MM/dd/yyyy");
            lastdateofmonth = GetTheLastDayOfMonth(Convert.ToDateTime(dc.DateConvertion(strDateFormat,(txt_ToDate.Text)))).ToString("MM/dd/yyyy");
            System.DateTime FromDate = System.DateTime.Parse(firstdateofmonth);
            System.DateTime ToDate = System.DateTime.Parse(lastdateofmonth);
            // Because both ends are widened to whole months, two dates in the same month always
            // pass. For example, the 20th to the 5th of one month becomes the 1st to the last day.
            int i = ToDate.CompareTo(FromDate);
            if (i < 0)
            {
                Message(rm.GetString("Msg_PolicyFromDateshouldbelesserthanthePolicyToDate", ci));
                txt_ToDate.Focus();
                return false;
            }
            if (IsMonthly)
            {
                DataSet ds = new DataSet();
                // Fills companyId from session before the closed-month lookup. With no level in
                // session it stays 0.
                GetcompanyId();
                ds = objMonthlyLeaveClosure.SelectMaximunClosedMonthForOrg(companyId);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    DateTime MonthClusreValue = Convert.ToDateTime(ds.Tables[0].Rows[0]["MonthClosure_Month"]);
                    // In monthly mode, the start month cannot equal the latest month the
                    // organisation has already closed.
                    if (FromDate == MonthClusreValue)
                    {
                        Message(rm.GetString("Msg_StartDatecannontbeamonthlyclosedDate", ci));
                        txt_ToDate.Focus();
                        return false;
                    }
                }
            }            
        }
        catch (Exception ex)
        {
            Message(HttpUtility.JavaScriptStringEncode(ex.ToString()));
        }
        return true;
    }
    #endregion

    #region Methods

    /// <summary>
    /// Registers an alert under the fixed key "Alert" with its own script tags, so the last
    /// argument is false. A later registration with the same type and key in the same request is
    /// ignored, so only the first message of a request appears.
    /// </summary>
    private void Message(string messageContent)
    {
        string strAlert = "<script language='javascript' type='text/javascript'>";
        strAlert = strAlert + "alert('" + messageContent + "');";
        strAlert = strAlert + " </script>";
        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strAlert, false);
        return;
    }

    /// <summary>
    /// Works like Message, then sends the browser to ToPage once the alert is closed. It shares the
    /// same "Alert" key.
    /// </summary>
    private void MessageWithRedirect(string messageContent, string ToPage)
    {
        string strAlert = "<script language='javascript' type='text/javascript'>";
        strAlert = strAlert + "alert('" + messageContent + "');";
        strAlert = strAlert + "location.href='" + ToPage + "';";
        strAlert = strAlert + " </script>";
        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strAlert, false);
        return;
    }
    /// <summary>
    /// Monthly allocation for one employee. It replaces the monthly header, writes each policy
    /// row's twelve monthly quotas as detail rows, then seeds closure for the start month.
    /// Exceptions are shown as alerts and not rethrown, so the save loop goes on with the next
    /// employee.
    /// </summary>
    private void GroupPolicyMonthly(int EmpId, DateTime PolicyStartDate, String strToDate, int gintUserId,int intYearSettingsId ,int intLevelID)
    {
        try
        {
            int MaxEmpLeavepolicyIDUpdated = 0;
            int i = 0;
            // Existing monthly policy rows for the employee are deleted before the new header and
            // detail rows are inserted, so each employee keeps only one monthly assignment.
            objEmployee.delete_EmployeeMonthlyLeavePolicy(EmpId);
            // The insert returns the new header id, and every detail row below references it.
            MaxEmpLeavepolicyIDUpdated = objMonthlyLeaveClosure.InsertLeavePolicyMonthlyLeaveClosure(EmpId, Convert.ToInt32(ddl_LeavePolicy.SelectedValue), PolicyStartDate.ToString(), strToDate, gintUserId, intYearSettingsId);
            DataSet Policy_Ds = new DataSet();
            Policy_Ds = objLeave.SelectLeavePolicyDetails(Convert.ToInt32(ddl_LeavePolicy.SelectedValue));
            int policyDetaislRows1 = Policy_Ds.Tables[0].Rows.Count;
            // Each month array is sized to the policy's detail rows so that GetMonthQuota can
            // index it by row.
            Month1 = new float[policyDetaislRows1];
            Month2 = new float[policyDetaislRows1];
            Month3 = new float[policyDetaislRows1];
            Month4 = new float[policyDetaislRows1];
            Month5 = new float[policyDetaislRows1];
            Month6 = new float[policyDetaislRows1];
            Month7 = new float[policyDetaislRows1];
            Month8 = new float[policyDetaislRows1];
            Month9 = new float[policyDetaislRows1];
            Month10 = new float[policyDetaislRows1];
            Month11 = new float[policyDetaislRows1];
            Month12 = new float[policyDetaislRows1];           
            LeaveTypeId = new int[policyDetaislRows1];
            foreach (DataRow dr in Policy_Ds.Tables[0].Rows)
            {
                // i advances once per policy row, keeping LeaveTypeId and the Month arrays aligned
                // with the row order.
                LeaveTypeId[i] = Convert.ToInt32(dr["LeaveType_Id"].ToString());
                Month1[i] = Convert.ToSingle(dr["Month1"]);
                Month2[i] = Convert.ToSingle(dr["Month2"]);
                Month3[i] = Convert.ToSingle(dr["Month3"]);
                Month4[i] = Convert.ToSingle(dr["Month4"]);
                Month5[i] = Convert.ToSingle(dr["Month5"]);
                Month6[i] = Convert.ToSingle(dr["Month6"]);
                Month7[i] = Convert.ToSingle(dr["Month7"]);
                Month8[i] = Convert.ToSingle(dr["Month8"]);
                Month9[i] = Convert.ToSingle(dr["Month9"]);
                Month10[i] = Convert.ToSingle(dr["Month10"]);
                Month11[i] = Convert.ToSingle(dr["Month11"]);
                Month12[i] = Convert.ToSingle(dr["Month12"]);
                objEmployee.InsertEmpLeavePolicyDetailsMonthly(EmpId, MaxEmpLeavepolicyIDUpdated, Convert.ToInt32(ddl_LeavePolicy.SelectedValue),LeaveTypeId[i] ,intYearSettingsId, Month1[i], Month2[i], Month3[i], Month4[i], Month5[i], Month6[i], Month7[i], Month8[i], Month9[i], Month10[i], Month11[i], Month12[i], gintUserId);
                i++;
            }
            // Only the start month's quota is written to monthly closure, one row per leave type.
            // It updates the row if one exists for that month and inserts one otherwise.
            DateTime FromDateColumn = PolicyStartDate;
            decimal intProrataDays = 0;
            for (int i1 = 0; i1 < policyDetaislRows1; i1++)
            {
                // The start month selects the array. For example, a start in April reads Month4 of
                // each row as that leave type's closure value.
                intProrataDays = Convert.ToDecimal(GetMonthQuota(FromDateColumn.Month, i1));
                if(CheckMonthlyLeaveClosureEntryExist(intLevelID.ToString(), EmpId.ToString(), LeaveTypeId[i1].ToString(), FromDateColumn))
                { objEmployee.UpdateMonthlyLeaveClosure(intLevelID, EmpId, LeaveTypeId[i1], FromDateColumn, intProrataDays, gintUserId); }
                else
                {  objEmployee.InsertMonthlyLeaveClosure(intLevelID, EmpId, LeaveTypeId[i1], FromDateColumn, intProrataDays, gintUserId); }

            }
        }
        catch (Exception ee)
        {
           
            Message(HttpUtility.JavaScriptStringEncode(ee.ToString()));
        }
    }
    //Function used for getting the CompanyID 
    private void GetcompanyId()
    {
        // companyId stays 0 unless a current organisation level is in session and a parent level
        // is found.
        if (Session["currentSession"] != null && Session["currentSession"] != string.Empty)
        {
            // Parent levels are looked up from the current level id, and the first returned row's
            // LevelID becomes companyId.
            org_levelsEventData objLEvelMaster = new org_levelsEventData();
            objLEvelMaster.GetOrgParentLevels_FromID(Convert.ToInt32(Session["currentSession"]));
            DataSet lvlTypeID = new DataSet();
            lvlTypeID = objLEvelMaster.GetOrgParentLevels();
            if (lvlTypeID != null && lvlTypeID.Tables[0].Rows.Count > 0)
            {
                companyId = Convert.ToInt32(lvlTypeID.Tables[0].Rows[0]["LevelID"].ToString());
            }
        }
    }
    #region Check whether the record exists in the monthlyLeaveClosure
    /// <summary>
    /// Returns true only when the lookup returns at least one row. A null dataset or a dataset with
    /// no tables counts as no entry. The month is passed as the full DateTime text, together with
    /// the active year id.
    /// </summary>
    private bool CheckMonthlyLeaveClosureEntryExist(string LevelID, string Employee_Id, string LeavetypeID, DateTime MonthNumber)
    {
        DataSet ds = new DataSet();
        ds = objMonthlyLeaveClosure.Select_MonthlyLeaveClosure(null, intYearSettingsId.ToString(), LevelID, Employee_Id, LeavetypeID, MonthNumber.ToString());
        if (ds != null)
        {
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }
    #endregion

    #region Getting ProRata

    /// <summary>
    /// Returns the quota for calendar month 1 to 12 of policy row i. Any other month gives 0. The
    /// Month arrays must be filled by GroupPolicyMonthly first.
    /// </summary>
    public float GetMonthQuota(int Month, int i)
     {
         // A month outside 1 to 12 matches no case, so the starting value 0 is returned.
         float MonthQuotaa = 0;
         int month = Month;
         switch (month)
         {
             case 1:
                 MonthQuotaa = Month1[i];
                 break;
             case 2:
                 MonthQuotaa = Month2[i];
                 break;
             case 3:
                 MonthQuotaa = Month3[i];
                 break;
             case 4:
                 MonthQuotaa = Month4[i];
                 break;
             case 5:
                 MonthQuotaa = Month5[i];
                 break;
             case 6:
                 MonthQuotaa = Month6[i];
                 break;
             case 7:
                 MonthQuotaa = Month7[i];
                 break;
             case 8:
                 MonthQuotaa = Month8[i];
                 break;
             case 9:
                 MonthQuotaa = Month9[i];
                 break;
             case 10:
                 MonthQuotaa = Month10[i];
                 break;
             case 11:
                 MonthQuotaa = Month11[i];
                 break;
             case 12:
                 MonthQuotaa = Month12[i];
                 break;
         }
         return MonthQuotaa;
    }
    #endregion

    #region
    // Function To Get FirstDayOfMonth Of Any Given date
        public static DateTime GetFirstDayOfMonth(DateTime givenDate)
    {
        // The time of day is dropped, so the result is midnight on the 1st.
        return new DateTime(givenDate.Year, givenDate.Month, 1);
    }
    // Function To Get LastDayOfMonth  Of Any Given date
        public static DateTime GetTheLastDayOfMonth(DateTime givenDate)
    {
        // The result is at midnight, so a value with a time later on that last day compares as
        // after it.
        var lastDayOfMonth = GetFirstDayOfMonth(givenDate);
        // The last day is found as the 1st of the next month minus one day, which covers 28, 29,
        // 30 and 31-day months and December rollover into January.
        return lastDayOfMonth.AddMonths(1).Subtract(new System.TimeSpan(1, 0, 0, 0, 0));
    }
    #endregion

    #region User Rights
    private void UserRights()
    {
        Cls_CheckUser objcheckUser = new Cls_CheckUser();
        DataSet ds = new DataSet();
        // Rights are checked for menu 108. Save is shown only with add privilege, and with no
        // rights row the user is sent back to the landing page.
        ds = objcheckUser.checkRights(108, Convert.ToInt32((Page).Session["userGroup_Id"]), "");
        if (ds.Tables[0].Rows.Count > 0)
        {
            // A DBNull addPrv counts as no add privilege, the same as any value other than 1.
            if (ds.Tables[0].Rows[0]["addPrv"] != System.DBNull.Value && Convert.ToInt32(ds.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                btn_Save.Visible = true;
            }
            else
            {
                btn_Save.Visible = false;
            }
        }
        else
        {
            btn_Save.Visible = false;
            MessageWithRedirect(rm.GetString("Alert_YoudonothavesufficientrightsContactAdministrator", ci), "TransactionLandingPAge.aspx");
        }
    }
    #endregion 

    /// <summary>
    /// Yearly allocation for one employee. Exceptions are rethrown, so btn_Save_Click's catch
    /// reports them and the remaining employees in the loop are not processed.
    /// </summary>
    private void GroupPolicyYearly(int EmpId, DateTime PolicyStartDate, String strToDate, int gintUserId, int intYearSettingsId ,int intLevelID)
    {
        try
        {
            int MaxEmpLeavepolicyIDUpdated = 0;
                int i = 0;
                // strToDate comes from btn_Save_Click in MM/dd/yyyy form and is parsed here under
                // the current culture.
                DateTime ToDateColumn = Convert.ToDateTime(strToDate);
                // A negative span, where the start is after the end, is clamped to zero days,
                // which gives zero pro-rated leave.
                int Datediff = DateDiff(PolicyStartDate, ToDateColumn);
                if (Datediff < 0)
                {
                    Datediff = 0;
                }
                    // The old yearly assignment is removed first. The new header is then inserted
                    // and its id is looked up by the same from date, to date and employee, so the
                    // detail rows attach to it.
                    objEmployee.delete_EmployeeLeavePolicy(EmpId);
                    // The start date is formatted as MM/dd/yyyy and passed through DateConvertion
                    // with that same format. The resulting text is used both to insert the header
                    // and to find it again.
                    string FromDateColumn = objcls_Common.DateConvertion("MM/dd/yyyy", PolicyStartDate.ToString("MM/dd/yyyy"));
                    // The yearly path takes the policy id from Session["PolicyID"], while the
                    // monthly path uses the dropdown value.
                    objEmployee.InsertLeavePolicy(EmpId, Convert.ToInt32(Session["PolicyID"]), FromDateColumn, strToDate, gintUserId);
                    MaxEmpLeavepolicyIDUpdated = objEmployee.select_MaxEmpLeavepolicyIDUpdated(FromDateColumn, strToDate, EmpId);
                    DataSet Policy_Ds = new DataSet();
                    Policy_Ds = objLeave.SelectLeavePolicyDetails(Convert.ToInt32(Session["PolicyID"]));
                    // The policy table is cached in session here because GetMaxDays reads each
                    // leave type's MaxDays_applicable from it.
                    Session["LeavePolicy"] = Policy_Ds.Tables[0];
                    int policyDetaislRows1 = Policy_Ds.Tables[0].Rows.Count;
                    LeaveTypeId = new int[policyDetaislRows1];
                    Maxdays = new decimal[policyDetaislRows1];
                    foreach (DataRow dr in Policy_Ds.Tables[0].Rows)
                    {
                        LeaveTypeId[i] = Convert.ToInt32(dr["LeaveType_Id"].ToString());

                        int MaxDaysApp = Convert.ToInt32(dr["MaxDays_applicable"]);

                        decimal oneday = new decimal();

                        if (Convert.ToString(dr["IsProrataRequired"]) == "True")
                        {
                            // Pro-rata: MaxDays_applicable is spread over 365 days and multiplied
                            // by the days in the range, then rounded to whole days. Example: 24
                            // days allowed and 182 days in the range gives 24/365*182 = 11.97,
                            // rounded to 12.
                            oneday = ((decimal)MaxDaysApp) / 365;
                            Maxdays[i] = Convert.ToDecimal(Math.Round((Datediff * oneday), 0));
                        }
                        else
                        {
                            // Without pro-rata the full allowance is used whatever the range. For
                            // example, 24 stays 24.
                            oneday = ((decimal)MaxDaysApp);
                            Maxdays[i] = Convert.ToDecimal(Math.Round(1 * oneday, 0));
                        }
                        // MaxDays_Month is stored with each detail row as its monthly quota.
                        decimal monthlyquota = Convert.ToDecimal(dr["MaxDays_Month"]);
                        objEmployee.InsertEmpLeavePolicyDetails(EmpId, MaxEmpLeavepolicyIDUpdated, Convert.ToInt32(Session["PolicyID"]), LeaveTypeId[i], Maxdays[i], gintUserId, monthlyquota);
                        i++;
                    }
                    for (int i1 = 0; i1 < policyDetaislRows1; i1++)
                    {
                        // GetMaxDays returns -365 when the employee has no matching leave-type
                        // row, so that value means "no existing balance". In that case the plain
                        // entitlement is written instead of the carried balance plus entitlement.
                        if (Convert.ToDecimal(GetMaxDays(Convert.ToInt32(LeaveTypeId[i1]), Convert.ToDecimal(Maxdays[i1]), EmpId, intYearSettingsId)) > -365)
                        { objEmployee.InsertYearclosure_Modify(intLevelID, EmpId, LeaveTypeId[i1], Convert.ToDecimal(Convert.ToDecimal(GetMaxDays(Convert.ToInt32(LeaveTypeId[i1]), Convert.ToDecimal(Maxdays[i1]), EmpId, intYearSettingsId))), gintUserId); }
                        else
                        { objEmployee.InsertYearclosure_Modify(intLevelID, EmpId, LeaveTypeId[i1], Maxdays[i1], gintUserId); }
                    }
                    int EmpID;
                    EmpID = int.Parse(Session["EmpAutoID"].ToString());
                    // The staged employee list is cleared per employee, keyed by the logged-in
                    // user's id.
                    obj.DeleteEmpNameGroupPolicy(EmpID);
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Works out the new balance for one leave type: previous-year balance minus leave taken, plus
    /// LeaveTypeCount when the cached policy has an allowance for that type. Example: 5 carried, 2
    /// taken and 12 new gives 5 - 2 + 12 = 15. If several rows match, the last one's values win.
    /// </summary>
    public decimal GetMaxDays(int LeaveTypeId, decimal LeaveTypeCount, int EmployeeId, int YearSettingId)
    {
        decimal Result = -365;
        decimal dbalance = -365;
        decimal prebalance = 0;
        decimal availlilbalance = 0;
        try
        {
            DataTable dtLeaveTypes = new DataTable();
            dtLeaveTypes = objEmployee.FillLeaveTypesforEmployee(EmployeeId, YearSettingId).Tables[0];
            if (dtLeaveTypes.Rows.Count > 0)
            {
                // The leave type id is compared as quoted text in the filter expression.
                foreach (DataRow drLeaveType in dtLeaveTypes.Select("Emp_LeaveType_Id='" + LeaveTypeId + "'"))
                {
                    if (Convert.ToString(drLeaveType["PreviousYearBalance"]) != string.Empty)
                    {
                        // An empty PreviousYearBalance or NoOffLeaveAvailed leaves the earlier
                        // value in place, which starts at 0.
                        prebalance = Convert.ToDecimal(drLeaveType["PreviousYearBalance"]);
                    }
                    if (Convert.ToString(drLeaveType["NoOffLeaveAvailed"]) != string.Empty)
                    {
                        availlilbalance = Convert.ToDecimal(drLeaveType["NoOffLeaveAvailed"]);
                    }
                    // The balance starts as the previous year's balance minus the leave already
                    // taken. The new entitlement is added only when the cached policy row for this
                    // leave type has a MaxDays_applicable value.
                    dbalance = Convert.ToDecimal(prebalance - availlilbalance);
                    // This reads Session["LeavePolicy"], which GroupPolicyYearly fills just before
                    // the call, so the policy details must be cached first.
                    if (Page.Session["LeavePolicy"] != null)
                    {
                        DataTable dt = (DataTable)Session["LeavePolicy"];
                        foreach (DataRow drNew in dt.Select("LeaveType_Id=" + (Convert.ToInt32(drLeaveType["Emp_LeaveType_Id"]))))
                        {
                            if (Convert.ToString(drNew["MaxDays_applicable"]) != string.Empty)
                            {
                                dbalance = dbalance + LeaveTypeCount;
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // On error the alert is shown and the method returns whatever dbalance held at that
            // point.
            Message(HttpUtility.JavaScriptStringEncode(ex.ToString()));
        }
        Result = dbalance;
        return Result;
    }

    #region For finding the # of days between two dates
    private int DateDiff(DateTime startDate, DateTime endDate)
    {
        // The day count is rounded, not truncated, so 30 Jun minus 1 Jan gives 180 days. It is not
        // inclusive of the end day.
        System.TimeSpan Days = new System.TimeSpan(endDate.Ticks - startDate.Ticks);
        // Convert.ToInt32 on a double rounds halves to even, so a span of 2.5 days gives 2 and 3.5
        // days gives 4.
        int numberOfDays = Convert.ToInt32(Days.TotalDays);
        return numberOfDays;
    }
    #endregion

    #region For the Date Format
    /// <summary>
    /// Formats the joining date label found through cell 3 into the session display format and
    /// moves it into cell 5. A label with empty text is left unchanged.
    /// </summary>
    protected void GridView1_RowDataBound(Object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label LblDateOfJoining = (Label)e.Row.Cells[3].FindControl("lbl_EmpDateOfJoining");

            if (LblDateOfJoining.Text != "")
            {
                LblDateOfJoining.Text = Convert.ToDateTime(LblDateOfJoining.Text.ToString()).ToString(Page.Session["MDateFormat"].ToString());
                e.Row.Cells[5].Controls.Add(LblDateOfJoining);
            }
        }
    }
    #endregion

    #region For GridView event
    /// <summary>
    /// For data rows this reformats the joining date and localises the delete link. Cell 0 gets a
    /// white border in both data and header rows.
    /// </summary>
    protected void grv_Employees_RowDataBound(Object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label LblDateOfJoining = (Label)e.Row.Cells[4].FindControl("lbl_EmpDateOfJoining");
            // This assumes every bound row has a parseable joining date. An empty value would
            // throw here.
            LblDateOfJoining.Text = Convert.ToDateTime(LblDateOfJoining.Text.ToString()).ToString(Page.Session["MDateFormat"].ToString());
        }
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            LinkButton lbl = new LinkButton();
            // Cell 0's first control must be a LinkButton, otherwise the cast throws. Only the
            // exact English text "Delete" is replaced with the resource translation.
            lbl = ((LinkButton)e.Row.Cells[0].Controls[0]);
            e.Row.Cells[0].BorderColor = Color.White;
            if ((lbl.Text == "Delete"))
            {
                lbl.Text = rm.GetString("btn_Delete", ci);
            }
        }
        if (e.Row.RowType == DataControlRowType.Header)
        {
            e.Row.Cells[0].BorderColor = Color.White;
        }
    }
    #endregion
    /// <summary>
    /// Splits on commas and copies the parts in order. An empty input gives one empty element.
    /// </summary>
    private string[] commaStringToArray(string strComma)
    {
        string[] arrComma, arrReverseComma;
        int intCount = 0;
        // Splitting on a single comma keeps empty parts. For example, "A,,B" gives three elements,
        // the middle one empty.
        arrComma = strComma.Split(new char[] { ',' });
        arrReverseComma = new string[arrComma.Length];
        for (intCount = 0; intCount < arrComma.Length; intCount++)
        {
            arrReverseComma[intCount] = Convert.ToString(arrComma[intCount]);
        }
        return arrReverseComma;
    }
    #endregion
}
