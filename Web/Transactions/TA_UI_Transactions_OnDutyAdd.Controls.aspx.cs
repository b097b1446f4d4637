/*
 * Backs a page for adding on-duty manual time entries. LoadStrings fills every caption from the
 * resource manager rm using culture ci, so both must be set before it or the date validators run.
 * UserRights sends users without the add right back to the landing page. The single-day and
 * multi-day radio handlers record the chosen mode in ViewState and swap which table rows are
 * visible. Server-side validators check the entered dates and times against the session's date
 * format. CheckAdditionalWeekOff and GetWeekDay together decide whether a date is an employee's
 * extra weekly off.
 */
#region

using System;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Web;
using System.Web.Configuration;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BusinessAccessLayer;

#endregion

public partial class Transactions_TA_UI_Transactions_OnDutyAdd : Base.BasePage, IRequiresSessionState
{
    #region VARIABLE DECLARATION - LOCAL

    #region System.Web.UI.WebControls

    protected Label lbl_Header;
    protected Label lblSelectEmployee;
    protected Label lbl_IndicatesMandatoryFields;
    protected Label lblLoading;

    protected Label lbl_EmployeeId;
    protected Label lbl_EmployeeName;
    protected Label lbl_SingleDay;
    protected RadioButton rbSingleDayYes;
    protected RadioButton rbSingleDayNo;
    protected Label lbl_OttHoliday;
    protected RadioButton rbIncludingWeeklyOff;
    protected RadioButton rbExcludingWeeklyOff;
    protected Label lbl_TypeOfManualEntry;
    protected RadioButton rbtSingle;
    protected RadioButton rbtGroup;
    protected Label lbl_GroupEntryType;
    protected RadioButton rbtBusLate;
    protected RadioButton rbtOnDuty;

    //Employee Grid
    protected Label lbl_Employees;
    protected Button btn_ViewEmployees;

    // Manual Punch Entry
    protected Label lbl_ManualTimeEntryDate;

    protected Label lbl_ShiftDate;
    /// <summary>
    /// Row containers named tr_ are shown or hidden as groups by LoadSingleDayControls and
    /// LoadMultipleDayControls rather than toggling each field.
    /// </summary>
    protected HtmlGenericControl tr_ShiftDate;


    // In Punch
    protected Label lbl_EntranceName;
    protected DropDownList ddlEntranceName;

    // Onduty Shift In Time
    protected Label lbl_InTime;
    protected TextBox txt_ShiftIn;
    protected HtmlGenericControl tr_InTime;

    // Onduty Shift Out Time
    protected Label lbl_OutTime;
    protected TextBox txt_ShiftOut;
    protected HtmlGenericControl tr_OutTime;

    protected Label lbl_InTerminal;
    protected Label lbl_InPunchType;


    protected Label lbl_InDate;
    protected TextBox txt_InDate;
    protected CustomValidator CustomValidator1;
    protected HtmlGenericControl tr_InDate;

    protected Label lblSessionstart;
    protected HtmlGenericControl tr_Start_Session;

    // Out Punch
    protected Label lbl_OutDate;
    protected TextBox txt_OutDate;
    protected CustomValidator CustomValidator3;
    protected HtmlGenericControl tr_OutDate;

    protected Label lblSessionEnd;
    protected HtmlGenericControl tr_End_Session;

    protected Label lbl_OutTerminal;
    protected Label lbl_OutPunchType;
    protected Label lbl_Reason;
    protected Label lbl_RouteName;
    protected DropDownList ddlRouteName;
    protected Button btn_View;
    protected LinkButton btn_Add;
    protected LinkButton btn_Cancel;
    #endregion

    /// <summary>
    /// Shared by LoadStrings and the date validators; a null ci makes ResourceManager.GetString use
    /// the current UI culture.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci = null;
    /// <summary>
    /// Overwritten from Session["MDateFormat"] on each date validation, so it holds no value until
    /// a validator has run.
    /// </summary>
    string gstrDateFormat;




    #endregion

    #region METHODS

    #region GetManualTimeEntryStatus

    /// <summary>
    /// To Check whether Reporting To & Sanction Authority both are same and both are zero.
    /// </summary>
    public string GetManualTimeEntryStatus(string inEmployeeCodeId)
    {
        DataSet dsTimeBoundary = new DataSet();
        DataTable dtTimeBoundary = new DataTable();
        string strManualTimeEntryStatus = string.Empty;
        long inReportingTo = 0, inLeaveSanctionAuthority = 0;

        // Only the first row of the first table is read; both authority values stay 0 when there
        // is no row or a column is null or empty.
        dsTimeBoundary = objEmployee.GetReportingToSanctionAuthorityByCodeID(inEmployeeCodeId);
        dtTimeBoundary = dsTimeBoundary.Tables[0];

        if (dtTimeBoundary.Rows.Count > 0)
        {
            if (dtTimeBoundary.Rows[0]["Reporting_To"] != DBNull.Value)
            {
                if (dtTimeBoundary.Rows[0]["Reporting_To"].ToString() != string.Empty)
                {
                    inReportingTo = Int64.Parse(dtTimeBoundary.Rows[0]["Reporting_To"].ToString());
                }
            }

            if (dtTimeBoundary.Rows[0]["Leave_Sanc_Authority"] != DBNull.Value)
            {
                if (dtTimeBoundary.Rows[0]["Leave_Sanc_Authority"].ToString() != string.Empty)
                {
                    inLeaveSanctionAuthority = Int64.Parse(dtTimeBoundary.Rows[0]["Leave_Sanc_Authority"].ToString());
                }
            }
        }

        // Of the five branches, only the final else gives "Pending", and it is reached only when
        // both IDs are non-zero and differ. For example, Reporting_To 5 with Leave_Sanc_Authority
        // 7 gives "Pending", while 5 and 5, or 0 and 7, give "Forwarded".
        if (inReportingTo != 0 && inLeaveSanctionAuthority != 0 && inReportingTo == inLeaveSanctionAuthority)
        {
            strManualTimeEntryStatus = "Forwarded";
        }
        else if (inReportingTo == 0 && inLeaveSanctionAuthority != 0)
        {
            strManualTimeEntryStatus = "Forwarded";
        }
        else if (inReportingTo != 0 && inLeaveSanctionAuthority == 0)
        {
            strManualTimeEntryStatus = "Forwarded";
        }
        else if (inReportingTo == 0 && inLeaveSanctionAuthority == 0)
        {
            strManualTimeEntryStatus = "Forwarded";
        }
        else
        {
            strManualTimeEntryStatus = "Pending";
        }

        return strManualTimeEntryStatus;
    }

    #endregion

    /// <summary>
    /// Message is placed inside single quotes in a JavaScript alert. The string already carries its
    /// own script tags, so addScriptTags is false.
    /// </summary>
    private void DisplayMessage(string Message)
    {
        string cstext1 = "<script language='javascript' type='text/javascript'>";
        cstext1 = cstext1 + "alert('" + Message + "');";
        cstext1 = cstext1 + " </script>";
        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", cstext1, false);
    }

    /// <summary>
    /// Builds the same alert script and registers it under the same type and key "Alert" as
    /// DisplayMessage and the date validators.
    /// </summary>
    private void DisplayShiftTimingMessage(string Message)
    {
        string cstext1 = "<script language='javascript' type='text/javascript'>";
        cstext1 = cstext1 + "alert('" + Message + "');";
        cstext1 = cstext1 + " </script>";
        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", cstext1, false);
    }

    /// <summary>
    /// Server validator for the shift in-date. When the on-duty option is checked, the date is not
    /// examined and e.IsValid keeps its default.
    /// </summary>
    public void CheckInDate(object s, ServerValidateEventArgs e)
    {
        if (!rbtOnDuty.Checked)
        {
            string PunchDate = "";
            if (txt_InDate.Text != "")
            {
                // Throws if the session has no "MDateFormat" entry, because ToString is called on
                // the stored value.
                gstrDateFormat = Session["MDateFormat"].ToString();
                PunchDate = objCommon.DateConvertion(gstrDateFormat, txt_InDate.Text);

                DateTime date = DateTime.Now;
                // DateConvertion turns the text from the session format into a string that
                // DateTime.Parse reads with the current culture. A date with no time parses as
                // midnight.
                DateTime Punch_date = DateTime.Parse(PunchDate);
                int Result = date.CompareTo(Punch_date);

                // Passes only when the date is strictly before now. Today's date is at midnight,
                // so it passes once any time of day has elapsed; any future date fails.
                if (Result > 0)
                {
                    e.IsValid = true;
                }
                else
                {
                    // Here addScriptTags is true because only a bare alert call is passed. The
                    // focus call puts the cursor back on the field that failed.
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Validator_ManualTimeEntry_InDate", ci) + "');", true);

                    txt_InDate.Focus();
                    e.IsValid = false;
                }
            }
            else
            {
                e.IsValid = true;
            }
        }
    }

    /// <summary>
    /// Applies the same rules as CheckInDate to the shift out-date and shows its own resource
    /// message on failure.
    /// </summary>
    public void CheckOutDate(object s, ServerValidateEventArgs e)
    {
        if (!rbtOnDuty.Checked)
        {
            string PunchDate = "";
            if (txt_OutDate.Text != "")
            {
                gstrDateFormat = Session["MDateFormat"].ToString();
                PunchDate = objCommon.DateConvertion(gstrDateFormat, txt_OutDate.Text);

                DateTime date = DateTime.Now;
                DateTime Punch_date = DateTime.Parse(PunchDate);
                int result = date.CompareTo(Punch_date);

                if (result > 0)
                {
                    e.IsValid = true;
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Validator_ManualTimeEntry_OutDate", ci) + "');", true);

                    txt_OutDate.Focus();
                    e.IsValid = false;
                }
            }
            else
            {
                e.IsValid = true;
            }
        }
    }


    /// <summary>
    /// Checks the on-duty shift times. If either box is blank, e.IsValid keeps its default, so an
    /// empty pair passes.
    /// </summary>
    public void CheckTime(object s, ServerValidateEventArgs e)
    {
        if (txt_ShiftIn.Text != "" && txt_ShiftOut.Text != "")
        {
            DateTime date = DateTime.Parse(txt_ShiftIn.Text);
            DateTime date1 = DateTime.Parse(txt_ShiftOut.Text);
            // Both times parse onto the same day, so Out must be strictly later than In. For
            // example, 09:00 to 18:00 passes; 22:00 to 06:00 fails, and so does an equal pair.
            int Result = date1.CompareTo(date);

            if (Result > 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
            }
        }
    }

    /// <summary>
    /// Requires rm to be assigned. ddlRouteName and ddlEntranceName must each already hold a first
    /// item, or Items[0] throws.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_OttHoliday.Text = rm.GetString("lbl_Include_WeekOff", ci);

        lbl_Header.Text = rm.GetString("UserGroups_ManualODEntry", ci);
        lbl_GroupEntryType.Text = rm.GetString("ManualTimeEntry_GroupEntryType", ci);
        lbl_EmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lbl_EmployeeName.Text = rm.GetString("email_EmployeeName", ci);

        lbl_EntranceName.Text = rm.GetString("EntranceMaster_Entrance_Name", ci);

        // The In and Out date captions get a literal "Shift - " prefix in front of the localized
        // text.
        lbl_InDate.Text = "Shift - " + rm.GetString("OnDuty_InDate", ci);
        lbl_InTime.Text = rm.GetString("OnDuty_InTime", ci);

        lbl_InTerminal.Text = rm.GetString("Label_InTerminals", ci);
        lbl_InPunchType.Text = rm.GetString("ManualTimeEntry_InPunchType", ci);

        lbl_ManualTimeEntryDate.Text = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);

        lbl_OutDate.Text = "Shift - " + rm.GetString("OnDuty_OutDate", ci);
        lbl_OutTime.Text = rm.GetString("OnDuty_OutTime", ci);

        lbl_OutTerminal.Text = rm.GetString("Label_OutTerminals", ci);
        lbl_OutPunchType.Text = rm.GetString("ManualTimeEntry_OutPunchType", ci);
        lbl_Reason.Text = rm.GetString("email_Reason", ci);
        lbl_RouteName.Text = rm.GetString("Transportation_Route_RouteName", ci);
        lbl_TypeOfManualEntry.Text = rm.GetString("ManualTimeEntry_TypeOfManualEntry", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        CustomValidator1.ErrorMessage = rm.GetString("Validator_ManualTimeEntry_InDate", ci);
        CustomValidator3.ErrorMessage = rm.GetString("Validator_ManualTimeEntry_OutDate", ci);

        rbtSingle.Text = rm.GetString("rbtn_EmployeeMaster_Single", ci);
        rbtGroup.Text = rm.GetString("rbtn_ManualTimeEntry_Group", ci);
        rbtBusLate.Text = rm.GetString("rbtn_ManualTimeEntry_BusLate", ci);
        rbtOnDuty.Text = rm.GetString("Dash_OnDuty", ci);

        // The link and button captions are indented with two non-breaking spaces.
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_View.Text = rm.GetString("btn_View", ci);
        lbl_Employees.Text = rm.GetString("ManualTimeEntry_EmployeesAdd", ci);
        btn_ViewEmployees.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);

        ddlRouteName.Items[0].Text = rm.GetString("Select", ci);
        ddlEntranceName.Items[0].Text = rm.GetString("Select", ci);
        lblLoading.Text = rm.GetString("ProgressBarText", ci);
        rbExcludingWeeklyOff.Text = rm.GetString("ShiftSetting_No", ci);
        rbIncludingWeeklyOff.Text = rm.GetString("ShiftSetting_Yes", ci);
        rbSingleDayNo.Text = rm.GetString("rbSingleDayNo", ci);
        rbSingleDayYes.Text = rm.GetString("rbSingleDayYes", ci);

        lbl_SingleDay.Text = rm.GetString("lbl_SingleDay", ci);

        lblSelectEmployee.Text = rm.GetString("lblSelectEmployee", ci);

        lbl_ShiftDate.Text = rm.GetString("OnDutyDate", ci);

        lblSessionstart.Text = rm.GetString("lbl_FromSession", ci);
        lblSessionEnd.Text = rm.GetString("lbl_ToSession", ci);
    }

    private void UserRights()
    {
        // Looks up the add privilege for the session's user group. The group ID comes from
        // Session["userGroup_Id"].
        ds_Checkuser = objCheckUser.checkRights(173, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");

        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            // An empty result ends the request with a redirect, so nothing after UserRights runs
            // for that user.
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }

    #region LoadSingleDayControls

    /// <summary>
    /// Single-day mode shows one shift date with In and Out times and hides the From and To dates
    /// and sessions. LoadMultipleDayControls sets the exact opposite visibility.
    /// </summary>
    public void LoadSingleDayControls()
    {
        tr_ShiftDate.Visible = true;
        tr_InTime.Visible = true;
        tr_OutTime.Visible = true;

        tr_InDate.Visible = false;
        tr_Start_Session.Visible = false;

        tr_OutDate.Visible = false;
        tr_End_Session.Visible = false;
    }

    #endregion

    #region LoadMultipleDayControls

    public void LoadMultipleDayControls()
    {
        tr_ShiftDate.Visible = false;
        tr_InTime.Visible = false;
        tr_OutTime.Visible = false;

        tr_InDate.Visible = true;
        tr_Start_Session.Visible = true;

        tr_OutDate.Visible = true;
        tr_End_Session.Visible = true;
    }

    #endregion

    protected void rbSingleDayYes_CheckedChanged(object sender, EventArgs e)
    {
        // "1" is stored for single-day and "2" for multi-day, so the chosen mode survives later
        // postbacks in ViewState.
        ViewState["DayType"] = "1";
        LoadSingleDayControls();
    }

    protected void rbSingleDayNo_CheckedChanged(object sender, EventArgs e)
    {
        ViewState["DayType"] = "2";
        LoadMultipleDayControls();
    }

    #region CheckAdditionalWeekOff

    /// <summary>
    /// Returns 1 if any additional-week-off row for the employee falls on dtmDate, otherwise 0.
    /// Each row gives a weekday name and an ordinal week such as "Second Week".
    /// </summary>
    public int CheckAdditionalWeekOff(DateTime dtmDate, string EmployeeId)
    {
        DateTime otCurrentDay;
        string strBeginMonth;
        int inDifferenceBeginToDayInNo;
        int inWeekPosition = 0;
        int inWeekDay = 0;
        string strAddlWeekOff = "NE";
        DataTable dtAdditionalWeeklyOff = new DataTable();

        try
        {
            dtAdditionalWeeklyOff = new DataTable();
            // The date is passed as a short date string in the current culture.
            dtAdditionalWeeklyOff = objMonthClosure.GetAdditionalWeekOff(EmployeeId, dtmDate.ToShortDateString());

            if (dtAdditionalWeeklyOff.Rows.Count > 0)
            {
                foreach (DataRow rowDataItem in dtAdditionalWeeklyOff.Rows)
                {
                    if (rowDataItem["Addl_WeekOff_Day"] != DBNull.Value && rowDataItem["Addl_WeekOff_Day"].ToString() != string.Empty)
                    {
                        inWeekDay = GetWeekDay(rowDataItem["Addl_WeekOff_Day"].ToString());
                    }

                    if (rowDataItem["Addl_WeekOff_Week"] != DBNull.Value && rowDataItem["Addl_WeekOff_Week"].ToString() != string.Empty)
                    {
                        string strWeeklyOffWeekPosition = rowDataItem["Addl_WeekOff_Week"].ToString();

                        if (strWeeklyOffWeekPosition == "First Week")
                        {
                            inWeekPosition = 1;
                        }
                        else if (strWeeklyOffWeekPosition == "Second Week")
                        {
                            inWeekPosition = 2;
                        }
                        else if (strWeeklyOffWeekPosition == "Third Week")
                        {
                            inWeekPosition = 3;
                        }
                        else if (strWeeklyOffWeekPosition == "Fourth Week")
                        {
                            inWeekPosition = 4;
                        }
                        else if (strWeeklyOffWeekPosition == "Fifth Week")
                        {
                            inWeekPosition = 5;
                        }
                    }

                    // A row is used only when both the weekday and the week position are non-zero.
                    // An unknown weekday name or unrecognized week text leaves the value at 0.
                    if (inWeekPosition != 0 && inWeekDay != 0)
                    {
                        // Builds the first of the month as month/01/year and parses it with
                        // InvariantCulture, which reads month first.
                        strBeginMonth = dtmDate.Month + "/" + "01" + "/" + dtmDate.Year;
                        otCurrentDay = DateTime.Parse(strBeginMonth, CultureInfo.InvariantCulture);
                        string strBeginDayName = otCurrentDay.DayOfWeek.ToString();
                        int inBeginDayWeek = GetWeekDay(strBeginDayName);
                        // Finds the days from the 1st to the first matching weekday, using
                        // GetWeekDay numbering from 1 to 7. For example, a month starting on
                        // Wednesday (4) with Monday (2) as the target gives (4 + 7 - 2) % 7 = 2,
                        // then (7 - 2) % 7 = 5, so the 6th. When the two days match, the result is
                        // 0.
                        inDifferenceBeginToDayInNo = Convert.ToInt32((7 - (inBeginDayWeek + (7 - inWeekDay)) % 7) % 7);
                        // Adds whole weeks for the ordinal. "Second Week" in the example above
                        // lands on the 13th. A fifth occurrence that runs past month end falls in
                        // the next month and so never equals dtmDate.
                        var datDesiredDay = otCurrentDay.AddDays(inDifferenceBeginToDayInNo + (inWeekPosition - 1) * 7);
                        // DateTime equality also compares the time part, so dtmDate matches only
                        // if it carries no time of day.
                        if (datDesiredDay == dtmDate)
                        {
                            strAddlWeekOff = "E";
                        }
                    }

                }
            }
            if (strAddlWeekOff == "E")
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion

    #region GetWeekDay
    /// <summary>
    /// Maps English weekday names, case-sensitively, to Sunday = 1 through Saturday = 7, and
    /// returns 0 for anything else. DayOfWeek.ToString always yields these English names whatever
    /// the culture, which is why it can be fed here directly.
    /// </summary>
    public int GetWeekDay(string WeekDayName)
    {
        int inWeekDay = 0;
        switch (WeekDayName)
        {
            case "Sunday":
                {
                    inWeekDay = 1;
                    break;
                }
            case "Monday":
                {
                    inWeekDay = 2;
                    break;
                }
            case "Tuesday":
                {
                    inWeekDay = 3;
                    break;
                }
            case "Wednesday":
                {
                    inWeekDay = 4;
                    break;
                }
            case "Thursday":
                {
                    inWeekDay = 5;
                    break;
                }
            case "Friday":
                {
                    inWeekDay = 6;
                    break;
                }
            case "Saturday":
                {
                    inWeekDay = 7;
                    break;
                }
        }
        return inWeekDay;
       
    }
    #endregion

    #endregion
}
