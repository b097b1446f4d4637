/*
 * Lets a user pick a company and swap the shifts of two employees on one date, then records that
 * swap. Page_Load puts localized text on the labels and sends localized alert texts to client
 * functions on every request, and it fills the company list only on first load. The save handler
 * resolves both employee codes and reads each employee's current shift for the date. It rejects
 * the swap if either employee's new shift overlaps their own shifts on the neighbouring days, or
 * if the leave check returns a message. CheckOverLapping builds that three-day picture from
 * permanent and temporary allocations. On success each employee's temporary allocation for the
 * date gets the other's shift, an exchange record is inserted, and the browser moves to the
 * exchange list page.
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
using System.Reflection;
using System.Threading;
using System.Globalization;
using Base;


public partial class Transactions_TA_UI_Transaction_ShiftExchange : BasePage
{

    #region For Declaration

    /// <summary>
    /// Built on every Page_Load from the resource name in Session["Session_ActiveLanguage"]; every
    /// label and alert text on this page is looked up through it together with ci.
    /// </summary>
    private ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Edate1 and Edate2 are both parsed from txt_E1Date, so they hold the same date. The day,
    /// month and year strings below are unpadded integers, so month 3 gives "3", not "03".
    /// </summary>
    DateTime Edate1;
    DateTime Edate2;
    string date1;
    string date2;
    string month1;
    string month2;
    string year1;
    string year2;
    string gstrDateFormat;
    string gstrShiftFormat;
    string ExchangeDate;
    /// <summary>
    /// shiftId1 is employee 1's current shift on the exchange date and shiftId2 is employee 2's;
    /// the save writes each one onto the other employee.
    /// </summary>
    int shiftId1;
    int shiftId2;
    ShiftAllocationEvendata objShiftAllocation = new ShiftAllocationEvendata();
    ShiftExchangeEventData obj = new ShiftExchangeEventData();
    ManualEntryEventData objManualEntryEventData = new ManualEntryEventData();
    ShiftEvenData objShift = new ShiftEvenData();
    cls_Common objcls_Common = new cls_Common();
    private Rpt_Common rptcommon = new Rpt_Common();
    /// <summary>
    /// Hold the lookups for employee codes 1 and 2; only the Employee_Id of the first row is used.
    /// </summary>
    DataSet ds_EmployeeAutoId1 = new DataSet();
    DataSet ds_EmployeeAutoId2 = new DataSet();
    string gstrUserGroupName = string.Empty;
    /// <summary>
    /// Page fields start fresh on each request, so this is parsed again at the end of every
    /// Page_Load; it is passed as the acting user to all writes.
    /// </summary>
    int gintUserId;

    #endregion

    #region For Page Load
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string strLang = Convert.ToString(this.Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strLang, Assembly.Load("App_GlobalResources"));
        // The current thread culture is passed with rm to every GetString call.
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // LoadStrings sets ddlCompany.Items[0].Text, so the dropdown must already hold an item
        // here; on first load this runs before CompanyBinding.
        LoadStrings(ci);

        string strScriptCheckDate = "";
        {
            // Rebuilt on every request, postbacks included, because a registered startup script is
            // only emitted in the response that registered it. The client functions tell the texts
            // apart only by their position, so the argument order must not change.
            strScriptCheckDate += "<script language='javascript'>";
            strScriptCheckDate += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";

            strScriptCheckDate += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "'";
            strScriptCheckDate += ",'" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "'";
            strScriptCheckDate += ",'" + rm.GetString("Alert_Invalidyearentry", ci) + "'";
            strScriptCheckDate += ",'" + rm.GetString("Alert_Invalidmonthentry", ci) + "'";
            strScriptCheckDate += ",'" + rm.GetString("Alert_Invaliddateentry", ci) + "'";
            strScriptCheckDate += ",'" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "'";
            strScriptCheckDate += ",'" + rm.GetString("Alert_Entertime", ci) + "'";
            strScriptCheckDate += ",'" + rm.GetString("Alert_Invalidvalueforhours", ci) + "'";
            strScriptCheckDate += ",'" + rm.GetString("Alert_Invalidvalueforminites", ci) + "'";
            strScriptCheckDate += ",'" + rm.GetString("Alert_Invalidtimeformat1", ci) + "'";
            strScriptCheckDate += ",'" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "'";
            strScriptCheckDate += ",'" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "'";
            strScriptCheckDate += ",'" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "'";
            strScriptCheckDate += ",'" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "'";
            strScriptCheckDate += ",'" + rm.GetString("Alert_Invalidvalueforhours", ci) + "'";
            strScriptCheckDate += ",'" + rm.GetString("Alert_Invalidvalueforminites", ci) + "'";
            strScriptCheckDate += ");";


            // Eleven texts go to SetAlertMessages; reordering them changes which message the
            // client shows for each check.
            strScriptCheckDate += "SetAlertMessages('" + rm.GetString("Alert_EnterDatee", ci) + "'";
            strScriptCheckDate += ",'" + rm.GetString("Alert_Select_Company", ci) + "'";
            strScriptCheckDate += ",'" + rm.GetString("Alert_FillEmployee1Code", ci) + "'";
            strScriptCheckDate += ",'" + rm.GetString("Alert_Selectshiftdate", ci) + "'";
            strScriptCheckDate += ",'" + rm.GetString("Alert_FillEmployee2Code", ci) + "'";
            strScriptCheckDate += ",'" + rm.GetString("Alert_EmployeeIdshouldnotbesame", ci) + "'";
            strScriptCheckDate += ",'" + rm.GetString("Alert_Employee1ActualShiftShouldnotbeempty", ci) + "'";
            strScriptCheckDate += ",'" + rm.GetString("Alert_Employee2ActualShiftShouldnotbeempty", ci) + "'";
            strScriptCheckDate += ",'" + rm.GetString("Alert_ActualShiftsforbothEmployeeshouldnotbeunique", ci) + "'";
            strScriptCheckDate += ",'" + rm.GetString("Alert_AresuretoExchangetheshifts", ci) + "'";
            strScriptCheckDate += ",'" + rm.GetString("Alert_Shiftnotallocated", ci) + "'";
            strScriptCheckDate += ");";
            strScriptCheckDate += "</script>";
            Page.RegisterStartupScript("SetAlertMessages", strScriptCheckDate);

        }
        
        // Puts Session["IDateFormat"] into a hidden field so the page's client code can read it.
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        if (!Page.IsPostBack)
        {
          
            ddlCompany.Focus();
            // Companies are bound only on first load; on postbacks the dropdown keeps its items
            // and selection through view state.
            CompanyBinding();        
            objcls_Common.menu("ShiftTransaction", "60");
           
        }
        // Session["EmpAutoID"] must be present and numeric, or ToString or Int32.Parse throws.
        gintUserId = Int32.Parse(Session["EmpAutoID"].ToString());
    }

    #endregion

    /// <summary>
    /// Fills ddlCompany with the companies returned for the user's group and level rights. When the
    /// result is null or has no rows, the dropdown keeps the items it already had.
    /// </summary>
    private void CompanyBinding()
    {


        DataSet ds_Company = new DataSet();
        ds_Company = objShift.SelectCompany(gstrUserGroupName, Convert.ToString(Session["LevelRights"]), 0);
        if ((ds_Company != null))
        {
            if (ds_Company.Tables[0].Rows.Count > 0)
            {
                ddlCompany.DataSource = ds_Company;
                ddlCompany.DataTextField = "CompanyName";
                ddlCompany.DataValueField = "CompanyId";
                ddlCompany.DataBind();
                foreach (System.Web.UI.WebControls.ListItem item in ddlCompany.Items)
                {
                    // The title attribute makes the browser show the full company name as a
                    // tooltip.
                    item.Attributes.Add("title", item.Text);
                }
            }
        }
    }
    #region LoadStrings
    /// <summary>
    /// Loading of strings depending upon language selected
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("UserGroups_ShiftExchange", ci);
        lbl_ActualShift1.Text = rm.GetString("ShiftExchange_ActualShift", ci);
        lbl_ActualShift2.Text = rm.GetString("ShiftExchange_ActualShift", ci);
        lbl_Date1.Text = rm.GetString("Reports_Date", ci);
        lbl_Employee1Code.Text = rm.GetString("ShiftExchange_Empoyee1Code", ci);
        lbl_Employee1Name.Text = rm.GetString("ShiftExchange_Employee1Name", ci);
        lbl_Employee2Code.Text = rm.GetString("ShiftExchange_Employee2Code", ci);
        lbl_Employee2Name.Text = rm.GetString("ShiftExchange_Empoyee2Name", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        // The leading &nbsp; entities add space before the button text when it is rendered.
        btn_Back.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);
        btn_Search.Text = "";
        btn_search2.Text = "";
        lblSelectEmployee.Text = rm.GetString("Shift_SelectEmployee", ci);
        lbl_Mandatory.Text = rm.GetString("IndicatesMandatoryFields", ci);
        btn_Save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        ddlCompany.Items[0].Text = rm.GetString("Select", ci);
        lblLoading.Text = rm.GetString("ProgressBarText", ci);
    }
    #endregion

    #region For Check OverLapping
    /// <summary>
    /// To Check Whether Shifts are overlapped for the Given Employee
    /// </summary>
    /// <param name="dtmStartDate">From Date </param>
    /// <param name="dtmToDate">To Date</param>
    /// <param name="EmployeeId">Ref_AutoId</param>
    /// <param name="shiftId">ShiftId</param>
    /// <returns>return ShiftOverLapping</returns>
    private int CheckOverLapping(DateTime dtmStartDate, DateTime dtmToDate, string EmployeeId, int shiftId)
    {
        // Returns the first positive ShiftOverLapping value found for two consecutive days in the
        // range, or 0 if there is none. Permanent shifts are laid out per day, temporary ones
        // override them, and the day after dtmStartDate is forced to shiftId. Then each adjacent
        // pair of days is checked.
        DataSet ds_PermanentShift = new DataSet();
        ds_PermanentShift = objShiftAllocation.SelectPermanentShiftAllocationForDates(dtmStartDate, dtmToDate, EmployeeId);
        DataTable dtAllocation = new DataTable();
        DataColumn dcEmployeeId = new DataColumn("EmployeeId");
        DataColumn dcDate = new DataColumn("ShiftDate", System.Type.GetType("System.DateTime"));
        DataColumn dcShift = new DataColumn("ShiftId");

        dtAllocation.Columns.Add(dcEmployeeId);
        dtAllocation.Columns.Add(dcDate);
        dtAllocation.Columns.Add(dcShift);

        DataRow dr;
        // One row per calendar day with both ends included, each starting at shift "0", meaning
        // none. For the range btn_Save_Click passes (the day before to the day after) this gives
        // three rows.
        for (DateTime dt = dtmStartDate; dt <= dtmToDate; dt = dt.AddDays(1))
        {
            dr = dtAllocation.NewRow();
            dr["EmployeeId"] = EmployeeId;
            // The short date string is stored in a DateTime column, which converts it back to a
            // DateTime value.
            dr["ShiftDate"] = dt.ToShortDateString();
            dr["ShiftId"] = "0";
            dr.EndEdit();
            dtAllocation.Rows.Add(dr);
        }

        // Rows are matched by date only, and zero shift IDs are ignored, so those days keep 0. If
        // several rows share a date, the last one wins.
        foreach (DataRow drS in ds_PermanentShift.Tables[0].Rows)
        {
            foreach (DataRow drd in dtAllocation.Rows)
            {
                DateTime date1 = Convert.ToDateTime(drS["ShiftDate"]);
                // Comparing ToShortDateString values drops the time part, so allocations stored
                // with a time still match their day.
                if (date1.ToShortDateString() == Convert.ToDateTime(drd["ShiftDate"]).ToShortDateString() && Convert.ToInt32(drS["ShiftId"]) != 0)
                {
                    drd["ShiftId"] = drS["ShiftId"];

                }
            }
        }


        // The same per-day table is built from temporary allocations, which take priority over
        // permanent ones in the merge below.
        DataSet ds_TempShift = new DataSet();
        ds_TempShift = objShiftAllocation.SelectTemporarayShiftAllocationForDates(dtmStartDate, dtmToDate, EmployeeId);
        DataTable dt_Temp = new DataTable();
        DataColumn dc_TempId = new DataColumn("EmployeeId");
        DataColumn dc_TempDate = new DataColumn("ShiftDate", System.Type.GetType("System.DateTime"));
        DataColumn dc_TempShiftId = new DataColumn("ShiftId");
        dt_Temp.Columns.Add(dc_TempId);
        dt_Temp.Columns.Add(dc_TempDate);
        dt_Temp.Columns.Add(dc_TempShiftId);

        DataRow drTemp;
        for (DateTime dtTemp = dtmStartDate; dtTemp <= dtmToDate; dtTemp = dtTemp.AddDays(1))
        {
            drTemp = dt_Temp.NewRow();
            drTemp["ShiftDate"] = dtTemp.ToShortDateString();
            drTemp["ShiftId"] = "0";
            drTemp["EmployeeId"] = EmployeeId;
            drTemp.EndEdit();
            dt_Temp.Rows.Add(drTemp);
        }



        foreach (DataRow dr1 in ds_TempShift.Tables[0].Rows)
        {

            foreach (DataRow drdt in dt_Temp.Rows)
            {
                DateTime date1 = Convert.ToDateTime(dr1["ShiftDate"]);
                if (date1.ToShortDateString() == Convert.ToDateTime(drdt["ShiftDate"]).ToShortDateString() && Convert.ToInt32(dr1["ShiftId"]) != 0)
                {
                    drdt["ShiftId"] = dr1["ShiftId"];

                }
            }
        }


        // For every temporary row the whole permanent table is walked again, and a non-zero
        // temporary shift is written onto the permanent row of the same date, except the middle one.
        foreach (DataRow dr_Temp in dt_Temp.Rows)
        {

            // The day after dtmStartDate is set to shiftId whatever is stored for it, so the
            // proposed shift is tested against its neighbours. Example: permanent A,A,A, temporary
            // 0,B,C and shiftId S give the rows A,S,C.
            foreach (DataRow drper in dtAllocation.Rows)
            {
                DateTime date1 = Convert.ToDateTime(drper["ShiftDate"]);
                if (date1.ToShortDateString() == dtmStartDate.AddDays(1).ToShortDateString())
                {
                    drper["ShiftId"] = shiftId;
                }
                else
                {
                    if (Convert.ToInt32(dr_Temp["ShiftId"]) != 0 && Convert.ToDateTime(dr_Temp["ShiftDate"]).ToShortDateString() == date1.ToShortDateString())
                    {
                        drper["ShiftId"] = dr_Temp["ShiftId"];
                    }
                }
            }
        }

        ShiftPatternEventData objShiftPattern = new ShiftPatternEventData();
        DataSet ds_Shift = new DataSet();
        int intShiftover = 0;
        // Compares day i with day i+1, up to the second-to-last row. Three rows give two calls:
        // the day before with the exchange day, and the exchange day with the day after. A one-day
        // range makes no call and returns 0.
        for (int i = 0, n = dtAllocation.Rows.Count; i < n - 1; i++)
        {
            int id = Convert.ToInt32(dtAllocation.Rows[i]["ShiftId"]);

            int ide = Convert.ToInt32(dtAllocation.Rows[i + 1]["ShiftId"]);
            ds_Shift = objShiftPattern.CheckShiftOverLapping(id, ide);
            if (ds_Shift.Tables.Count > 0)
            {
                if (ds_Shift.Tables[0].Rows.Count > 0)
                {
                    // Only the first row of the first table is read. If nothing comes back,
                    // intShiftover keeps its 0, because any positive value has already returned.
                    intShiftover = Convert.ToInt32(ds_Shift.Tables[0].Rows[0]["ShiftOverLapping"]);
                }
            }
            if (intShiftover > 0)
            {
                // Stops at the first overlapping pair, so later pairs are not checked.
                return intShiftover;
            }

        }

        return 0;



    }
    #endregion

    #region btn_Save_Click
    /// <summary>
    /// To update ExchangeShift
    /// </summary>
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        // Checks run in this order: company, employee 1, employee 2, overlap for each employee,
        // leave, active year. Any failure returns before anything is written; the active-year
        // check returns without a message.
        int intcompany = 0;

        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        // The entered text is converted using the session's MDateFormat before Convert.ToDateTime
        // parses it; ExchangeDate keeps that converted string for the exchange record.
        gstrShiftFormat = objcls_Common.DateConvertion(gstrDateFormat, txt_E1Date.Text);
        ExchangeDate = gstrShiftFormat;
        Edate1 = Convert.ToDateTime(gstrShiftFormat);
        date1 = Edate1.Day.ToString();
        month1 = Edate1.Month.ToString();
        year1 = Edate1.Year.ToString();
        // SelectShiftId is given the typed employee code, not the resolved Employee_Id, and runs
        // before the company is checked.
        shiftId1 = obj.SelectShiftId(txt_Ecode1.Text.Trim(), year1, month1, date1);

        // Converted again from the same text box, so Edate2 equals Edate1; gstrShiftFormat also
        // feeds the leave check below.
        gstrShiftFormat = objcls_Common.DateConvertion(gstrDateFormat, txt_E1Date.Text);
        Edate2 = Convert.ToDateTime(gstrShiftFormat);
        date2 = Edate2.Day.ToString();
        month2 = Edate2.Month.ToString();
        year2 = Edate2.Year.ToString();

        DateTime systemdate = DateTime.Now;
        DateTime sysDate = systemdate.Date;

        int cmpDate;
        cmpDate = sysDate.CompareTo(Edate2);

        // A selected value of "0" counts as no company chosen.
        if (ddlCompany.SelectedValue != "0")
        {
            intcompany = Convert.ToInt32(ddlCompany.SelectedValue);
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_Select_Company", ci) + "');", true);
            return;
        }

        
        shiftId2 = obj.SelectShiftId(txt_Ecode2.Text.Trim(), year2, month2, date2);


        // The first day of the month as month/1/year; month 3 gives "3/1/" followed by the year.
        // It goes to employee 1's temporary allocation calls, and x below does the same for
        // employee 2.
        string y = month2 + "/1/" + year2;
        string strRefId = rptcommon.getNodes((int)System.Convert.ToInt16(ddlCompany.SelectedValue), Convert.ToString(Session["LevelRights"]));
        ds_EmployeeAutoId1 = objManualEntryEventData.SelectEmpName(Convert.ToInt32(Session["EmpAutoId"]), txt_Ecode1.Text.Trim(), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), strRefId, (int)System.Convert.ToInt16(ddlCompany.SelectedValue), "");
        
        string Employee1 = string.Empty;
        // The not-found alert fires only when a table comes back with no rows; otherwise the first
        // row's Employee_Id is used.
        if (ds_EmployeeAutoId1.Tables.Count > 0)
        {
            if (ds_EmployeeAutoId1.Tables[0].Rows.Count > 0)
            {
                Employee1 = ds_EmployeeAutoId1.Tables[0].Rows[0]["Employee_Id"].ToString();
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_Employee1notexistinthiscompany", ci) + "');", true);
                return;
            }
        }

        ds_EmployeeAutoId2 = objManualEntryEventData.SelectEmpName(Convert.ToInt32(Session["EmpAutoId"]), txt_Ecode2.Text.Trim(), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), strRefId, (int)System.Convert.ToInt16(ddlCompany.SelectedValue), "");
       
        string Employee2 = string.Empty;
        if (ds_EmployeeAutoId2.Tables.Count > 0)
        {
            if (ds_EmployeeAutoId2.Tables[0].Rows.Count > 0)
            {
                Employee2 = ds_EmployeeAutoId2.Tables[0].Rows[0]["Employee_Id"].ToString();
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_Employee2notexistinthiscompany", ci) + "');", true);
                return;
            }
        }

         int intovelap = 0;
         // Covers the day before through the day after the exchange date, so each new shift is
         // compared with that employee's own shifts on the neighbouring days.
         DateTime dtprev = Edate1.AddDays(-1);
         DateTime dtnxt = Edate1.AddDays(1);
         // Employee 1 is tested with shiftId2, the shift they will receive, and employee 2 below
         // with shiftId1.
         intovelap = CheckOverLapping(dtprev, dtnxt, Employee1, shiftId2);
         if (intovelap > 0)
         {
             ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_ShiftOverLappedforEmployee1", ci) + "');", true);
             return;
         }
         intovelap = CheckOverLapping(dtprev, dtnxt, Employee2, shiftId1);
         if (intovelap > 0)
         {
             ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_ShiftOverLappedforEmployee2", ci) + "');", true);
             return;
         }





        DataSet ds_CheckLeave = new DataSet();
        // Both IDs are joined as "id1, id2", and the converted date is used as both the start and
        // the end. A non-empty first cell is treated as a resource key for the alert text.
        ds_CheckLeave = objShiftAllocation.CheckLeaveAndPermissionWhileDeleteEmpShift(Employee1 + ", " + Employee2, gstrShiftFormat, gstrShiftFormat, "SEC");
        if (ds_CheckLeave.Tables.Count > 0 && ds_CheckLeave.Tables[0].Rows.Count > 0)
        {
            string leavetype = Convert.ToString(ds_CheckLeave.Tables[0].Rows[0][0]);
            if (leavetype != string.Empty)
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString(leavetype, ci) + "');", true);
                txt_E1Date.Focus();
                return;
            }
        }

        DataSet dsActiveyear = new DataSet();
        YearSettingsEventData objYear = new YearSettingsEventData();
        dsActiveyear = objYear.GetActiveYearSettings();
        // With no active year settings the method returns silently and saves nothing; the
        // Yearsettings_Id read next goes onto the exchange record.
        if (dsActiveyear.Tables[0].Rows.Count <= 0)
        {
            return;
        }
        int Yearsettings_Id = Convert.ToInt32(dsActiveyear.Tables[0].Rows[0]["YearSettings_Id"]);
        // When CheckTempShiftAllocation returns 0, a temporary allocation for employee 1's month
        // is inserted before the update. Both branches then set day date2 to shiftId2.
        int fg = objShiftAllocation.CheckTempShiftAllocation(int.Parse(Employee1), int.Parse(year2), int.Parse(month2));
        if (fg == 0)
        {
            // The format gives 24-hour time followed by an AM/PM designator, and each '/' becomes
            // the current culture's date separator.
            objShiftAllocation.InsertTempShiftAllocation(int.Parse(Employee1), int.Parse(year2), int.Parse(month2), gintUserId, System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss tt"), y);
            obj.UpdateTempShift_ShiftExch(int.Parse(Employee1), shiftId2, int.Parse(date2), int.Parse(month2), int.Parse(year2), gintUserId, System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss tt"), y);
        }
        else
        {
            obj.UpdateTempShift_ShiftExch(int.Parse(Employee1), shiftId2, int.Parse(date2), int.Parse(month2), int.Parse(year2), gintUserId, System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss tt"), y);
        }

        // Mirrors the step above for employee 2 with shiftId1. Because date1 and date2 come from
        // the same date, both changes fall on the same day.
        string x = month1 + "/1/" + year1;

        int f = objShiftAllocation.CheckTempShiftAllocation(int.Parse(Employee2), int.Parse(year1), int.Parse(month1));
        if (f == 0)
        {
            objShiftAllocation.InsertTempShiftAllocation(int.Parse(Employee2), int.Parse(year1), int.Parse(month1), gintUserId, System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss tt"), x);
            obj.UpdateTempShift_ShiftExch(int.Parse(Employee2), shiftId1, int.Parse(date1), int.Parse(month1), int.Parse(year1), gintUserId, System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss tt"), x);
        }
        else
        {
            obj.UpdateTempShift_ShiftExch(int.Parse(Employee2), shiftId1, int.Parse(date1), int.Parse(month1), int.Parse(year1), gintUserId, System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss tt"), x);
        }

        // Written after both temporary updates; the record stores both employees with their
        // original shifts, the converted date, the user and a timestamp.
        obj.InsertEmployeeShiftExchange(intcompany, ExchangeDate, int.Parse(Employee1), shiftId1, int.Parse(Employee2), shiftId2, gintUserId, System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss tt"),Yearsettings_Id);

        txt_E1ActualShift.Text = "";
        txt_E1Date.Text = "";
        txt_E2ActualShift.Text = "";
        txt_Ecode1.Text = "";
        txt_Ecode2.Text = "";
        String strScript = "";
        strScript += "<script language='javascript'>";
        strScript += "alert('" + rm.GetString("Alert_ShiftExchangedSuccessfully", ci) + "');";
        // location.replace loads the list page in place of the current history entry, so Back does
        // not return to the form.
        strScript += "location.replace('TA_UI_Transaction_ShiftExchangeList.aspx');";
        strScript += "</script>";

        // addScriptTags is false because strScript already contains its own script tags.
        ScriptManager.RegisterStartupScript(this, GetType(),"Alert",strScript,false);
           
        
    }
    #endregion

    #region btn_Back_Click
    /// <summary>
    /// To redirect ShiftExchangeList page
    /// </summary>
    protected void btn_Back_Click(object sender, EventArgs e)
    {
        // Leaves for the list page without saving anything.
        Response.Redirect("TA_UI_Transaction_ShiftExchangeList.aspx");
    }
    #endregion
}
