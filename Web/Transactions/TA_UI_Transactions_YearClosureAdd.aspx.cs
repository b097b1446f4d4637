/*
 * Closes a leave year for one company and opens the chosen successive year. The active year
 * settings are read on the first load and kept in ViewState, and the company and successive-year
 * lists are bound at the same time. On save, btn_Save_Click runs checks in this order: an existing
 * closure (through CheckYearClosureExistOrNot and the Session "NotSave" flag), the company choice,
 * pending forwarded records and overlapping year dates. It then takes each employee leave row for
 * the current year, works out and caps the balance, writes the closing record, and creates a
 * half-day-rounded leave policy and entitlement for the successive year. Page_Load must run on
 * each request first, because it builds the resource manager that every message uses.
 */
#region NameSpaces

using System;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
#endregion
public partial class Transactions_TA_UI_Transactions_YearClosureAdd : Base.BasePage
{
    EmployeeEventData objEmployee = new EmployeeEventData();
    YearClosureEventdata objYearclosure = new YearClosureEventdata();
    YearSettingsEventData objYearSettingsEventData = new YearSettingsEventData();
    Rpt_Common rptcommon = new Rpt_Common();
    cls_Common objcls_Common = new cls_Common();
    /// <summary>
    /// Filled from the active year settings on the first load. On a postback it is empty until
    /// btn_Save_Click reloads it from ViewState.
    /// </summary>
    DataTable dtYearDetails = new DataTable();
    DataSet dsYeardetails = new DataSet();
    #region Variables Declaration
    /// <summary>
    /// Rebuilt on every request in Page_Load from the language name held in Session. Each localized
    /// message and label reads through it.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Id of the signed-in employee, read from Session. It is passed as the acting user to the
    /// closure and policy inserts.
    /// </summary>
    Int32 auEmployeeID;
    /// <summary>
    /// YearSettings_Id of the active year. It is set on the first load, and only btn_Save_Click
    /// reloads it from ViewState. On other postbacks it keeps its default of 0.
    /// </summary>
    Int32 intYear;
    Int32 LevelId;
    /// <summary>
    /// Display text of the active year in the form "StartMonth StartYear - EndMonth EndYear". It is
    /// passed to updateYearClosure.
    /// </summary>
    string strYear;
    String StrCurrentDate;
    String gstrDateFormat;
    #endregion
    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page load runs before any session value is read here.
        base.Page_Load(sender, e);
        if (!IsPostBack)
        {
            CheckPages(0);
        }
        // Without an active language no resource manager can be built, so the request is sent to
        // the index page.
        if (Session["Session_ActiveLanguage"] == null)
            Response.Redirect("../index.aspx");
        else
        {
            String slang = Convert.ToString(Session["Session_ActiveLanguage"]);
            // The session value is the base name of a resource set, such as the
            // "Resources.Resource_EN" compared in btn_Save_Click. It is loaded from the
            // App_GlobalResources assembly.
            rm = new ResourceManager(slang, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
            site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
            LoadStrings(ci);
        }
        try
        {
            // Convert.ToInt32 turns a missing (null) session value into 0, so the catch only runs
            // for a value that is not numeric.
            auEmployeeID = Convert.ToInt32(Session["EmpAutoID"]);
        }
        catch
        {
            Response.Redirect("../Index.aspx");
        }
        if (!IsPostBack)
        {
            objcls_Common.menu("ExportTran", "62");
            // The company and successive-year lists are bound only on the first request. After
            // that, view state keeps their items and selections.
            CompanyBinding();
            loadyearsettings();
            string strs = "";
            // Passes two localized alert texts to the client-side SetAlertMessages function, so
            // client validation can show them in the user's language.
            strs = strs + "<script language='javascript'>";
            strs = strs + "SetAlertMessages('" + rm.GetString("Alert_SelectSuccessiveYear", ci) +
                           "','" + rm.GetString("Alert_Select_Company", ci) + "');";

            strs = strs + "</script>";

            Page.RegisterStartupScript("SetAlertMessages", strs);
            // Also stores the active year's table and id in ViewState, which the save handler
            // needs on its postback.
            fillYearSettingDetails();            
            // The closing date is today's UTC date in the session's display format. btn_Save_Click
            // reads this label back and converts it before storing it.
            lblClosedDate.Text = DateTime.UtcNow.ToString(Session["MDateFormat"].ToString());
            if (Session["parentLevelId"] != null)
            {
                LevelId = Convert.ToInt32(Session["parentLevelId"]);
            }
            // The confirm dialog returns false on Cancel, and that stops the postback, so the save
            // handler never runs.
            btn_Save.Attributes.Add("onclick", @"javascript:return confirm('" + rm.GetString("Alert_AreyousuretoclosetheYear", ci) + "')");
        }
        // Cleared on every request, so an error message stays visible for one round trip only.
        lbl_Error.Text = "";
    }
    /// <summary>
    /// Binds the companies allowed by the user group and level rights. A "Select" item with value
    /// "0" is added at the top, and btn_Save_Click treats that value as no company chosen. If no
    /// rows come back, the list stays unbound and empty.
    /// </summary>
    private void CompanyBinding()
    {
        DataSet ds = new DataSet();
        ShiftEvenData objClass = new ShiftEvenData();
        ds = objClass.SelectCompany(Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), 0);
        if (ds != null && ds.Tables[0].Rows.Count > 0)
        {
            ddlCompany.DataSource = ds;
            ddlCompany.DataTextField = "CompanyName";
            ddlCompany.DataValueField = "CompanyId";
            ddlCompany.DataBind();
            ListItem item = new ListItem();
            item.Value = "0";
            item.Text = rm.GetString("Select", ci);
            ddlCompany.Items.Insert(0, item);
            foreach (ListItem li in ddlCompany.Items)
            {
                // The title attribute shows each company's full text as a tooltip.
                li.Attributes.Add("title", li.Text);
            }
            
        }
    }
    /// <summary>
    /// Loads the active year settings and uses only the first row. With no row, a startup script
    /// alerts the user and moves the browser to the organization year-setting page, so no closure
    /// can start without an active year.
    /// </summary>
    private void fillYearSettingDetails()
    {
            try
            {
                dsYeardetails = objYearSettingsEventData.GetActiveYearSettings();
                if (dsYeardetails.Tables.Count > 0)
                {
                    dtYearDetails = dsYeardetails.Tables[0];
                    // Kept in ViewState so btn_Save_Click can read FromDate and ToDate again
                    // without another query.
                    ViewState["dsYeardetails"] = dtYearDetails;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            string strAlert;
            if (dtYearDetails.Rows.Count > 0)
            {
                this.strYear = dtYearDetails.Rows[0]["StartMonth"].ToString() + " " +
                               dtYearDetails.Rows[0]["StartYear"].ToString()
                               + " - " + dtYearDetails.Rows[0]["EndMonth"].ToString()
                               + " " + dtYearDetails.Rows[0]["EndYear"].ToString();
                this.lblYearSetting.Text = strYear;
                // This id is the key that the successive-year dropdown value is compared against.
                this.intYear = Convert.ToInt32(dtYearDetails.Rows[0]["YearSettings_Id"]);
                ViewState["intYear"] = this.intYear;
            }
            else
            {
                strAlert = "";
                strAlert += "<script language='javascript'>";
                strAlert = strAlert + "alert('" + rm.GetString("Msg_DefineYearSettinginOrganizationSettings", ci) +
                           "');location.replace('../Organization Settings/Organization_YearSetting.aspx')";
                strAlert += "</script>";
                Page.RegisterStartupScript("AlertYearClosure", strAlert);
            }
    }

    protected void btn_Save_Click(object sender, EventArgs e)
    {        
        // Restores the current year id, because instance fields do not survive between requests.
        if (ViewState["intYear"] != null)
        {
            intYear = Convert.ToInt32(ViewState["intYear"]);
        }
       
        // With needMessage true, a closure found for any org level shows a message and sets
        // Session "NotSave" to "Yes". The flag is read on the next line, so these two steps must
        // stay in this order.
        CheckYearClosureExistOrNot(true);
        if (Convert.ToString(Session["NotSave"]) == "Yes")
        {
            return;
        }
        int intsucessiveYear = 0;
        int intOrgId = 0;
        // "0" is the placeholder item added in CompanyBinding.
        if (ddlCompany.SelectedValue != "0")
        {
            intOrgId = Convert.ToInt32(ddlCompany.SelectedValue);
        }
        else
        {
            lbl_Error.Text = rm.GetString("Alert_Select_Company", ci);
            return;
        }
        // Closing a year into itself is rejected, because the successive-year id must differ from
        // the active one.
        if (Convert.ToInt32(ddl_SuccessiveYear.SelectedValue) == intYear)
        {
            Message(rm.GetString("Msg_CurrentYearSuccessiveYearshouldnotbesame", ci));
            return;
        }
        // A non-empty result lists pending forwarded records, and the closure stops until they are
        // handled. The text is escaped before it is placed in a script alert.
        string sLICPendingForwardedRemarks = objYearclosure.SelectLICPendingForwardedRecords_YearClosure(Convert.ToInt32(ddlCompany.SelectedValue), intYear);
        if (sLICPendingForwardedRemarks != string.Empty)
        {
            string strAlert = "<script language='javascript' type='text/javascript'>";
            strAlert = strAlert + "alert('" + HttpUtility.JavaScriptStringEncode(sLICPendingForwardedRemarks) + "');";
            strAlert = strAlert + " </script>";
            RegisterStartupScript("setScript", strAlert);
            return;
        }
        // The successive year's own settings supply its start date for the overlap and order
        // checks below.
        intsucessiveYear = Convert.ToInt32(ddl_SuccessiveYear.SelectedValue);
        DataSet ds = objYearSettingsEventData.GetYearSettingsByID(intsucessiveYear);
        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            string yearSettingsIds = string.Empty;
            // Both ids are joined as "successive,current", for example "7,5". They go with the two
            // dates to CheckYearSettingExistsWhileYearClosing, and a positive count rejects the
            // choice.
            yearSettingsIds = yearSettingsIds + intsucessiveYear.ToString() + "," + intYear.ToString();
            // Formatting with ToShortDateString and parsing it back drops the time part and leaves
            // midnight. Both steps use the current culture.
            DateTime sucessiveYearFromDate = DateTime.Parse(Convert.ToDateTime(ds.Tables[0].Rows[0]["fromdate"]).ToShortDateString());
            // Stays at DateTime.MinValue if the year table is not in ViewState.
            DateTime currentYearToDate = new DateTime();
            if (ViewState["dsYeardetails"] != null)
            {
                dtYearDetails = (DataTable)ViewState["dsYeardetails"];
                if (Convert.ToString(dtYearDetails.Rows[0]["ToDate"]) != null)
                {
                    currentYearToDate = DateTime.Parse(Convert.ToDateTime(dtYearDetails.Rows[0]["ToDate"]).ToShortDateString());
                }
            }
            int count = objYearSettingsEventData.CheckYearSettingExistsWhileYearClosing(sucessiveYearFromDate.ToString(),
                currentYearToDate.ToString(), yearSettingsIds);
            if (count > 0)
            {
                Message(rm.GetString("Msg_SelectedSuccessiveYeariswrong", ci));
                return;
            }
            // The successive year must start on or after the current year's end date. Equal dates
            // pass this check.
            if (sucessiveYearFromDate < currentYearToDate)
            {
                Message(rm.GetString("Msg_SuccessiveYearshouldbegreaterthanCurrentYear", ci));
                return;
            }
        }
        if (intOrgId != 0)
        {
            DataSet dsLeave = new DataSet();
            DataSet dsLeaveType = new DataSet();
            LeaveEventData objLeave = new LeaveEventData();
            string strEligibileLeaveType = string.Empty;
            // Gets the organization nodes of the chosen company that the user's level rights
            // allow. They are passed to the employee count processing below.
            string rptLevelNode = rptcommon.getNodes(intOrgId, Convert.ToString(Session["LevelRights"]));
            DateTime dtFromDateYearSettings = new DateTime();
            DateTime dtToDateYearSettings = new DateTime();
            if (ViewState["dsYeardetails"] != null)
            {
                dtYearDetails = (DataTable)ViewState["dsYeardetails"];
                if (Convert.ToString(dtYearDetails.Rows[0]["FromDate"]) != null)
                {
                    dtFromDateYearSettings = DateTime.Parse(Convert.ToDateTime(dtYearDetails.Rows[0]["FromDate"]).ToShortDateString());
                }
                if (Convert.ToString(dtYearDetails.Rows[0]["ToDate"]) != null)
                {
                    dtToDateYearSettings = DateTime.Parse(Convert.ToDateTime(dtYearDetails.Rows[0]["ToDate"]).ToShortDateString());
                }
            }

            string strLevelID = string.Empty;
            
            // Only the English and Arabic resource sets call a processing variant. With any other
            // language name, strLevelID stays empty.
            if (Convert.ToString(Session["Session_ActiveLanguage"]) == "Resources.Resource_EN")
            {

                strLevelID = objYearclosure.ProcessDataCountEmployeesYearClsoure(rptLevelNode, dtFromDateYearSettings,
                dtToDateYearSettings, string.Empty, Convert.ToString(Session["UserGroupName"]), intOrgId);
            }
            else if (Convert.ToString(Session["Session_ActiveLanguage"]) == "Resources.Resource_AR")
            {
                strLevelID = objYearclosure.ProcessDataCountEmployeesYearClsoure_Arabic(rptLevelNode, dtFromDateYearSettings,
                                dtToDateYearSettings, string.Empty, Convert.ToString(Session["UserGroupName"]), intOrgId);
            }


            strLevelID = string.Empty;
            if (strLevelID != string.Empty)
            {

                Message(strLevelID);
                return;
            }
            // Builds a quoted, comma-separated list of leave types for the status filter. For rows
            // "CL" and "SL", the first pass gives "'CL'" and the second gives "'CL','SL'".
            dsLeaveType = objLeave.SelectLeaveTypeDetails(strEligibileLeaveType);
            string strLeaveType = string.Empty;
            string strEligibleType = string.Empty;
            if (dsLeaveType.Tables.Count > 0 && dsLeaveType.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dsLeaveType.Tables[0].Rows)
                {
                    if (strEligibleType != string.Empty)
                        strEligibleType = strEligibleType + ",'" + dr["LeaveType"].ToString();
                    else
                        strEligibleType = "'" + dr["LeaveType"].ToString();
                    strEligibleType += "'";
                }

                if (strEligibleType == null)
                {
                    strEligibleType = "";
                }
                strEligibileLeaveType = strEligibleType;
            }
            // Returns one row per employee and leave type for the current year and company. Each
            // row holds the ids and the balance columns read below.
            dsLeave = objYearclosure.selectYearClosuredetails(intYear, intOrgId.ToString(), Convert.ToString(Session["UserGroupName"]));
            DataSet dsLeaveTypeDetails = new DataSet();
            DataTable dtLeave = new DataTable();
            if (dsLeave != null)
            {
                dtLeave = dsLeave.Tables[0];
                if (dtLeave.Rows.Count > 0)
                {
                    // Every employee's successive-year leave policy is deleted first, so the
                    // inserts in the next loop do not stack on an earlier run. An employee with
                    // several leave-type rows is deleted once per row.
                    foreach (DataRow dr in dtLeave.Rows)
                    {
                        int auEmployeeId = Convert.ToInt32(dr["Employee_Id"]);
                        objEmployee.delete_EmployeeLeavePolicy(auEmployeeId, Convert.ToInt32(ddl_SuccessiveYear.SelectedValue));
                    }
                    // Set when at least one row matched a configured leave type. It decides
                    // between the success message and the no-leave-details message.
                    bool chk = false;
                    foreach (DataRow dr in dtLeave.Rows)
                    {
                        int intEmpID = Convert.ToInt32(dr["Employee_Id"]);
                        int intLeaveTypeID = Convert.ToInt32(dr["LeaveTypeID"]);
                        int OrgLevelID = Convert.ToInt32(dr["OrgLevelID"]);
                        // The employee's leave-type settings for the current year. They are
                        // fetched again for each leave-type row of the same employee.
                        dsLeaveTypeDetails = objYearclosure.selectLeavedetails_Yearclosure(intEmpID, intYear);
                        bool Records_exist = false;
                        decimal dMaxDaysMonth = 0;
                        decimal dMaxDaysAcc = 0;
                        // Finds the settings row for this row's leave type. If several match, the
                        // last one sets the caps, and a cap stays 0 when no matching row has it.
                        for (int i = 0; i < dsLeaveTypeDetails.Tables[0].Rows.Count; i++)
                        {
                            if (intLeaveTypeID == Convert.ToInt32(dsLeaveTypeDetails.Tables[0].Rows[i]["LeaveType_Id"]))
                            {
                                Records_exist = true;
                                // A database null arrives as DBNull.Value, so a null cap is
                                // skipped and keeps its current value.
                                if (dsLeaveTypeDetails.Tables[0].Rows[i]["MaxDays_Month"] != DBNull.Value)
                                {
                                    dMaxDaysMonth = Convert.ToDecimal(dsLeaveTypeDetails.Tables[0].Rows[i]["MaxDays_Month"]);
                                }
                                if (dsLeaveTypeDetails.Tables[0].Rows[i]["MaxDays_Acc"] != DBNull.Value)
                                {
                                    dMaxDaysAcc = Convert.ToDecimal(dsLeaveTypeDetails.Tables[0].Rows[i]["MaxDays_Acc"]);
                                }
                            }
                        }
                        // Rows whose leave type has no settings row write nothing.
                        if (Records_exist)
                        {
                            chk = true;
                            float Leave_applicable = 0;
                            float carryDays = 0;
                            float Borrow_Days = 0;
                            float currQuota = 0;
                            float Pre_LeaveDays = 0;
                            float leaveTaken = 0;
                            float encashed = 0;
                            // Each balance column reads as 0 when it is a database null. Other
                            // values are parsed from their text with the current culture.
                            if (dr["Carry_PrevYear"] == DBNull.Value)
                            {
                                carryDays = 0;
                            }
                            else
                            {
                                carryDays = Convert.ToSingle(dr["Carry_PrevYear"].ToString());
                            }
                            if (dr["Borrow_NextYear"] == DBNull.Value)
                            {
                                Borrow_Days = 0;
                            }
                            else
                            {
                                Borrow_Days = Convert.ToSingle(dr["Borrow_NextYear"].ToString());
                            }
                            if (dr["Current_Quota"] == DBNull.Value)
                            {
                                currQuota = 0;
                            }
                            else
                            {
                                currQuota = Convert.ToSingle(dr["Current_Quota"].ToString());
                            }
                            if (dr["Available_Leaves"] == DBNull.Value)
                            {
                                Pre_LeaveDays = 0;
                            }
                            else
                            {
                                Pre_LeaveDays = Convert.ToSingle(dr["Available_Leaves"].ToString());
                            }
                            if (dr["Leave_Taken"] == DBNull.Value)
                            {
                                leaveTaken = 0;
                            }
                            else
                            {
                                leaveTaken = Convert.ToSingle(dr["Leave_Taken"].ToString());
                            }
                            if (dr["Encashment"] == DBNull.Value)
                            {
                                encashed = 0;
                            }
                            else
                            {
                                encashed = Convert.ToSingle(dr["Encashment"].ToString());
                            }
                            // Worked example: carry 3 + borrow 0 + quota 12 gives 15. Taken 9 +
                            // encashed 2 gives 11, so the balance is 4. A negative result is
                            // clamped to 0, and the Available_Leaves value read above is replaced.
                            float total = carryDays + Borrow_Days + currQuota;
                            float totalUtilise = leaveTaken + encashed;
                            float balAllowed = total - totalUtilise;
                            if (balAllowed < 0)
                            {
                                balAllowed = 0;
                            }
                            Pre_LeaveDays = balAllowed;
                            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                            StrCurrentDate = lblClosedDate.Text;
                            // Turns the displayed closing date from the session's display format
                            // into the form DateConvertion produces for storage.
                            StrCurrentDate = objcls_Common.DateConvertion(gstrDateFormat, StrCurrentDate);
                            // A balance above MaxDays_Acc is stored as the cap, and the excess is
                            // added to encashment. A balance of 4 with a cap of 3 stores 3 and
                            // encashes 1 + 2 = 3. When the cap is 0, any positive balance stores 0
                            // and is all added to encashment.
                            objYearclosure.updateYearClosure(OrgLevelID, intEmpID, intYear, intLeaveTypeID, (Pre_LeaveDays > (float)dMaxDaysAcc) ? (float)dMaxDaysAcc : Pre_LeaveDays,
                            strYear, StrCurrentDate, auEmployeeID, (Pre_LeaveDays > (float)dMaxDaysAcc) ? (Pre_LeaveDays - (float)dMaxDaysAcc) + encashed : encashed);
                            
                            // Policy_EligDays is the successive year's entitlement and
                            // Leave_applicable the applicable leave. empLeaveID is the policy the
                            // new entitlement belongs to.
                            float Policy_EligDays = 0;
                            DataTable dtLeaveTypeDetails = new DataTable();
                            int empLeaveID = 0;
                            
                           
                            if (dsLeaveTypeDetails != null)
                            {                               
                                dtLeaveTypeDetails = dsLeaveTypeDetails.Tables[0];
                                if (dtLeaveTypeDetails.Rows.Count > 0)
                                {
                                    foreach (DataRow drLeaveTypeDetails in dtLeaveTypeDetails.Rows)
                                    {
                                        // Assigned for every settings row, whatever its leave
                                        // type, so the last row's Policy_Id is the one used by the
                                        // inserts below.
                                        empLeaveID = Convert.ToInt32(drLeaveTypeDetails["Policy_Id"]);
                                        float max_days_acc = drLeaveTypeDetails["MaxDays_Acc"] == DBNull.Value ? 0 : Convert.ToSingle(drLeaveTypeDetails["MaxDays_Acc"]);
                                        // Cleared for each row. The quoted leave-type list
                                        // built before the loop is kept in
                                        // strEligibileLeaveType.
                                        strEligibleType = string.Empty;
                                        if (Convert.ToInt32(drLeaveTypeDetails["LeaveType_Id"]) == intLeaveTypeID)
                                        {
                                            // A leave type that does not carry to the next year
                                            // starts the successive year with no balance.
                                            if (!(Convert.ToBoolean(drLeaveTypeDetails["Carry_ToNextYear"])))
                                            {
                                                Pre_LeaveDays = 0;
                                            } 
                                            // A non-zero Calc_Factor earns the entitlement from
                                            // days worked. Otherwise the fixed MaxDays_applicable
                                            // is used.
                                            if (drLeaveTypeDetails["Calc_Factor"].ToString() != "0" && drLeaveTypeDetails["Calc_Factor"].ToString() != "0.0")
                                            {
                                                 // The current year's range bounds the worked-day
                                                 // count. A DataTable column lookup falls back to a
                                                 // case-insensitive match, so "Fromdate" finds
                                                 // "FromDate".
                                                 DateTime dtFromDate = DateTime.Parse(dtYearDetails.Rows[0]["Fromdate"].ToString());
                                                 DateTime dtToDate= DateTime.Parse(dtYearDetails.Rows[0]["Todate"].ToString());
                                                 // The filter list starts with the eligible leave
                                                 // types when the Leave flag is set. Present, Weekly
                                                 // Off, and Holiday with RH are then added according
                                                 // to the other flags.
                                                 if (drLeaveTypeDetails["Leave"].ToString() == "False")
                                                    {
                                                     strEligibleType = string.Empty;
                                                 }
                                                 else
                                                 {
                                                    strEligibleType = strEligibileLeaveType;
                                                 }
                                                 if (drLeaveTypeDetails["WeekDays"].ToString() != "False")
                                                 {
                                                    strEligibleType = AppendType(strEligibleType, "Present");
                                                 }
                                                 if (drLeaveTypeDetails["WeekOff"].ToString() != "False")
                                                 {
                                                    strEligibleType = AppendType(strEligibleType, "Weekly Off");
                                                 }
                                                 if (drLeaveTypeDetails["Holidays"].ToString() != "False")
                                                 {
                                                    strEligibleType = AppendType(strEligibleType, "Holiday");
                                                    strEligibleType = AppendType(strEligibleType, "RH");
                                                 }
                                                // Counts the employee's days in the current year
                                                // whose status is in the filter list.
                                                float EmployeeWorkedDays = objEmployee.GetEmployeeWorkedDays(dr["Employee_Id"].ToString(), strEligibleType
                                                , dtFromDate.ToShortDateString(), dtToDate.ToShortDateString());
                                                // A MinWorkDays that is missing, empty or zero gives
                                                // no earned entitlement.
                                                if (drLeaveTypeDetails["MinWorkDays"] != DBNull.Value && drLeaveTypeDetails["MinWorkDays"].ToString() != string.Empty && drLeaveTypeDetails["MinWorkDays"].ToString() != "0" && drLeaveTypeDetails["MinWorkDays"].ToString() != "0.0")
                                                {
                                                    if (EmployeeWorkedDays >= Convert.ToSingle(drLeaveTypeDetails["MinWorkDays"]))
                                                    {
                                                        // Worked example: 240 worked days with a Calc_Factor
                                                        // of 20 earns 12 days.
                                                        Policy_EligDays = EmployeeWorkedDays / Convert.ToSingle(drLeaveTypeDetails["Calc_Factor"]);
                                                        // With a non-zero cap, the carried balance is cut
                                                        // down to the cap.
                                                        if ((max_days_acc != 0) && Pre_LeaveDays > max_days_acc)
                                                        {                                                            
                                                            Pre_LeaveDays = max_days_acc;
                                                        }

                                                        Leave_applicable = Policy_EligDays;
                                                        // If the earned days alone pass the cap, the balance
                                                        // becomes the cap and nothing new is granted. A cap
                                                        // of 10 and 12 earned days gives a balance of 10 and
                                                        // an entitlement of 0.
                                                        if ((max_days_acc != 0) && Leave_applicable > max_days_acc)
                                                        {
                                                            Pre_LeaveDays = max_days_acc;
                                                            Leave_applicable = 0;
                                                            Policy_EligDays = Leave_applicable;
                                                            
                                                        }
                                                        
                                                    }
                                                    else
                                                    {
                                                        Policy_EligDays = 0;
                                                    }
                                                }
                                                else
                                                {
                                                    Policy_EligDays = 0;
                                                }
                                            }
                                            else
                                            {
                                                // A fixed entitlement above a non-zero cap sets the
                                                // balance to the cap, and the entitlement stays as
                                                // configured.
                                                Policy_EligDays = Convert.ToSingle(drLeaveTypeDetails["MaxDays_applicable"]);
                                                Leave_applicable = Policy_EligDays;
                                                if ((max_days_acc != 0) && Leave_applicable > max_days_acc)
                                                {
                                                    Pre_LeaveDays = max_days_acc;
                                                    Leave_applicable = Policy_EligDays;
                                                    Policy_EligDays = Leave_applicable;
                                                    
                                                }

                                                
                                            }
                                        }
                                    }                                    
                                }
                            }
                            DataSet dsYearSettings = new DataSet();
                            // The successive year's range becomes the date range of the new leave
                            // policy.
                            dsYearSettings = objYearSettingsEventData.GetYearSettingsByID(Convert.ToInt32(ddl_SuccessiveYear.SelectedValue));
                            string dtFrom = dsYearSettings.Tables[0].Rows[0]["Fromdate"].ToString();
                            string dtTo = dsYearSettings.Tables[0].Rows[0]["Todate"].ToString();
                            objYearclosure.InsertLeavePolicyYearClosure(intEmpID, empLeaveID, dtFrom, dtTo, auEmployeeID, Convert.ToInt32(ddl_SuccessiveYear.SelectedValue));
                            int intMaxID = 0;
                            // Reads the highest employee leave-policy id right after the insert
                            // and takes it as the new policy's id, so this call must come after
                            // InsertLeavePolicyYearClosure.
                            intMaxID = objEmployee.select_MaxEmpLeavepolicyID();
                            int intnewValue = 0;
                            char Character = '.';
                            string[] strArr = null;
                            //elig
                            String Value = Convert.ToString(Policy_EligDays);
                            // Rounds to half days from the value's text. The whole part and the
                            // first digit after "." go through DecimalChecker: 12.3 becomes 12,
                            // 12.5 stays 12.5, 12.7 becomes 13, and -2.7 becomes -3. A text with
                            // no "." is left unchanged, and that includes a culture that writes a
                            // comma as the separator.
                            strArr = Value.Split(Character);
                            if (strArr.Length > 1)
                            {
                                intnewValue = DecimalChecker(Convert.ToInt32(strArr[1].Substring(0, 1)));
                                if (intnewValue < 0)
                                {
                                    Policy_EligDays = Convert.ToSingle(strArr[0]);
                                }
                                else if (intnewValue == 0)
                                {
                                    int CheckVal;
                                    CheckVal = Convert.ToInt32(strArr[0]);
                                    if (CheckVal < 0)
                                    {
                                        Policy_EligDays = CheckVal - (float)0.5;
                                    }
                                    else
                                    {
                                        Policy_EligDays = CheckVal + (float)0.5;
                                    }
                                }
                                else if (intnewValue > 0)
                                {
                                    int CheckVal;
                                    CheckVal = Convert.ToInt32(strArr[0]);
                                    if (CheckVal < 0)
                                    {
                                        Policy_EligDays = CheckVal - 1;
                                    }
                                    else
                                    {
                                        Policy_EligDays = CheckVal + 1;
                                    }
                                }

                            }
                            // Applies the same half-day rounding to the carried balance.
                            String Value1 = Convert.ToString(Pre_LeaveDays);
                            strArr = Value1.Split(Character);
                            if (strArr.Length > 1)
                            {
                                intnewValue = DecimalChecker(Convert.ToInt32(strArr[1].Substring(0, 1)));
                                if (intnewValue < 0)
                                {
                                    Pre_LeaveDays = Convert.ToSingle(strArr[0]);
                                }
                                else if (intnewValue == 0)
                                {
                                    int CheckVal;
                                    CheckVal = Convert.ToInt32(strArr[0]);
                                    if (CheckVal < 0)
                                    {
                                        Pre_LeaveDays = CheckVal - (float)0.5;
                                    }
                                    else
                                    {
                                        Pre_LeaveDays = CheckVal + (float)0.5;
                                    }
                                }
                                else if (intnewValue > 0)
                                {
                                    int CheckVal;
                                    CheckVal = Convert.ToInt32(strArr[0]);
                                    if (CheckVal < 0)
                                    {
                                        Pre_LeaveDays = CheckVal - 1;
                                    }
                                    else
                                    {
                                        Pre_LeaveDays = CheckVal + 1;
                                    }
                                }

                            }
                            // Applies the same half-day rounding to the applicable leave.
                            String Value2 = Convert.ToString(Leave_applicable);
                            strArr = Value2.Split(Character);
                            if (strArr.Length > 1)
                            {
                                intnewValue = DecimalChecker(Convert.ToInt32(strArr[1].Substring(0, 1)));
                                if (intnewValue < 0)
                                {
                                    Leave_applicable = Convert.ToSingle(strArr[0]);
                                }
                                else if (intnewValue == 0)
                                {
                                    int CheckVal;
                                    CheckVal = Convert.ToInt32(strArr[0]);
                                    if (CheckVal < 0)
                                    {
                                        Leave_applicable = CheckVal - (float)0.5;
                                    }
                                    else
                                    {
                                        Leave_applicable = CheckVal + (float)0.5;
                                    }
                                }
                                else if (intnewValue > 0)
                                {
                                    int CheckVal;
                                    CheckVal = Convert.ToInt32(strArr[0]);
                                    if (CheckVal < 0)
                                    {
                                        Leave_applicable = CheckVal - 1;
                                    }
                                    else
                                    {
                                        Leave_applicable = CheckVal + 1;
                                    }
                                }

                            }
                            // Stores the rounded entitlement under the new policy id, with the
                            // monthly cap taken from the settings row.
                            objEmployee.InsertEmpLeavePolicyDetails(intEmpID, intMaxID, empLeaveID, intLeaveTypeID, Convert.ToDecimal(Policy_EligDays),
                            auEmployeeID, dMaxDaysMonth);
                            // The opening record of the successive year caps the balance at
                            // MaxDays_Acc again, so a cap of 0 stores 0.
                            objYearclosure.InsertAfterYearClosure(Convert.ToInt32(ddl_SuccessiveYear.SelectedValue), OrgLevelID, intEmpID, intLeaveTypeID, (Pre_LeaveDays > (float)dMaxDaysAcc) ? (float)dMaxDaysAcc : Pre_LeaveDays,
                            Policy_EligDays, Leave_applicable, auEmployeeID);
                        }
                    }
                    // After success, the re-check finds the new closure and disables the save
                    // button.
                    if (chk)
                    {


                        string strYEARCLOSED;
                        strYEARCLOSED = "<script language='javascript'>";
                        strYEARCLOSED = strYEARCLOSED + "alert('" + rm.GetString("Alert_YearclosedSuccessfully", ci) + "')";
                        strYEARCLOSED += "</script>";
                        Page.RegisterStartupScript("alert", strYEARCLOSED);
                        CheckYearClosureExistOrNot(false);
                        return;
                    }
                    else
                    {

                        string strNORECORD;
                        strNORECORD = "<script language='javascript'>";
                        strNORECORD = strNORECORD + "alert('" + rm.GetString("Alert_Theselectedleveldoesnothaveleavedetails", ci) + "')";
                        strNORECORD += "</script>";
                        Page.RegisterStartupScript("alert", strNORECORD);
                        return;
                    }

                }
                else
                {
                    // The query returned no employee rows for the chosen company and year.
                    string strNORECORD;
                    strNORECORD = "<script language='javascript'>";
                    strNORECORD = strNORECORD + "alert('" + rm.GetString("Alert_Theselectedleveldoesnothaveemployeedetails", ci) + "')";
                    strNORECORD += "</script>";
                    Page.RegisterStartupScript("alert", strNORECORD);
                    return;
                }
            }
            else
            {
                string strNORECORD;
                strNORECORD = "<script language='javascript'>";
                strNORECORD = strNORECORD + "alert('" + rm.GetString("Alert_Theselectedleveldoesnothaveemployeedetails", ci) + "')";
                strNORECORD += "</script>";
                Page.RegisterStartupScript("alert", strNORECORD);
                return;
            }
        }
        else
        {
            Message(rm.GetString("Alert_Selectallorganizationlevels", ci));
        }
    }

    /// <summary>
    /// Maps the first digit after the decimal point to a rounding step. Below 5
    /// gives -1, so the fraction is dropped. An exact multiple of 5 gives 0, so the value is
    /// rounded to the half. Any other value of 5 or more gives 1, so the value is rounded up to the
    /// next whole day. Callers pass only the tenths digit. For example ".25"
    /// arrives as 2 and returns -1 (dropped), while ".6" arrives as 6 and returns 1 (rounded up).
    /// </summary>
    private int DecimalChecker(int iValue)
    {
        int result = -1;
        int Value = 0;
        if (iValue < 5)
        {
            result = -1;
        }
        else
        {
            // For a single digit from 5 to 9, only 5 leaves no remainder.
            Value = iValue % 5;
            if (Value == 0)
            {
                result = 0;
            }
            else if (Value > 0)
            {
                result = 1;
            }
        }
        return result;
    }

    /// <summary>
    /// Adds the status, quoted, to the comma list unless its text already appears anywhere in the
    /// list. For example, "" becomes "'Present'", then "'Present','Weekly Off'". Because the test
    /// is a substring match, a name found inside another entry is not added again.
    /// </summary>
    private string AppendType(string leaveType, string statusType)
    {
        if (leaveType.IndexOf(statusType) == -1)
        {
            if (leaveType == string.Empty)
            {
                leaveType = leaveType + "'" + statusType + "'";
            }
            else
            {
                leaveType = leaveType + ",'" + statusType + "'";
            }
        }
        return leaveType;
    }


    /// <summary>
    /// Binds every year setting to the successive-year list. The placeholder is inserted by text
    /// only, so its value equals its text. Any exception is swallowed and the list is left as it
    /// is.
    /// </summary>
    protected void loadyearsettings()
    {
        try
        {

            DataSet dsYears = new DataSet();

            dsYears = objYearSettingsEventData.GetYearsettings();
            ddl_SuccessiveYear.DataTextField = "YearSetting";
            ddl_SuccessiveYear.DataValueField = "YearSettings_Id";
            ddl_SuccessiveYear.DataSource = dsYears.Tables[0];
            ddl_SuccessiveYear.DataBind();
            ddl_SuccessiveYear.Items.Insert(0, rm.GetString("Select", ci));
            foreach (ListItem li in ddl_SuccessiveYear.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }
        catch
        {
        }
    }
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("UserGroups_YearClosure", ci);
        lbl_Year.Text = rm.GetString("PayrollProcess_Year", ci);
        lbl_ClosedDate.Text = rm.GetString("PayrollProcess_ClosedDate", ci);
        // Two non-breaking spaces are placed before each button caption.
        btn_Save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Modify.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Modify", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lbl_SuccessiveYear.Text = rm.GetString("Transaction_SucessiveYear", ci);
        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);
    }
    #region "Button Event"

    protected void btn_Modify_Click(object sender, EventArgs e)
    {
        // Closed years are edited on a separate modify page.
        Response.Redirect("TA_UI_Transactions_YearClosureModify.aspx");
    }

    #endregion
    protected void ddl_SuccessiveYear_SelectedIndexChanged(object sender, EventArgs e)
    {
        // A new successive-year choice re-runs the closure check, which enables or disables Save.
        CheckYearClosureExistOrNot(false);
    }

    /// <summary>
    /// For the chosen company, loads the current year's closure rows and asks, org level by org
    /// level, whether a closure exists, stopping at the first one found. With needMessage true it
    /// shows a message and sets "NotSave". With needMessage false it disables Save. When none is
    /// found it enables Save. An empty company value skips the check and leaves "NotSave" as it
    /// was.
    /// </summary>
    public void CheckYearClosureExistOrNot(bool needMessage)
    {
        if (ddlCompany.SelectedValue != string.Empty)
        {
            // Cleared first, so a "Yes" from an earlier save attempt does not block this one.
            Session["NotSave"] = "";
            DataSet dsLeave = objYearclosure.selectYearClosuredetails(intYear, Convert.ToString(ddlCompany.SelectedValue), Convert.ToString(Session["UserGroupName"]));
            DataTable dtLeave = dsLeave.Tables[0];
            bool chk = false;
            for (int j = 0; j < dtLeave.Rows.Count; ++j)
            {
                Int32 currentRow = Convert.ToInt32(dtLeave.Rows[j]["OrgLevelId"]);
                int count = Convert.ToInt32(objYearclosure.CheckYearClosureExistOrNot(currentRow, intYear));
                if (count > 0)
                {
                    chk = true;
                    break;
                }
            }
            if (chk)
            {
                if (needMessage)
                {
                    Message(rm.GetString("YearClosure_Already_Exists", ci));
                    Session["NotSave"] = "Yes";
                }
                else
                {
                    btn_Save.Enabled = false;
                }
            }
            else
            {
                btn_Save.Enabled = true;
            }
        }
    }
    protected void ddlCompany_SelectedIndexChanged(object sender, EventArgs e)
    {
        CheckYearClosureExistOrNot(false);
        // Asks the client to run LoadDropdown after this postback, including a partial postback
        // through a ScriptManager.
        ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "LoadDropdown()", true);
    }
}
