/*
 * Checks an on-duty request for one employee on the date typed into the page, and shows the reason
 * in a browser alert when it fails. Validation walks the dates from the on-duty text box to
 * itself, so one day. For each date it checks the joining date and looks up the allocated shift. A
 * day that CheckAdditionalWeekOff reports as an extra weekly off is marked with shift id -1. It
 * then tests the entered in/out times, existing permission, leave and on-duty entries. Some
 * problems return false at once; others are collected in page fields and reported after the loop.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Resources;

public partial class MyCalendar : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    private GetReports rptEmp = new GetReports();
    private Rpt_Common rptcommon = new Rpt_Common();
    DataSet ds_Checkuser = new DataSet();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet dsEmployeeDetails = new DataSet();
    DataSet dsMaxNoOfLeaves = new DataSet();
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    LeaveEventData objLeaveEventData = new LeaveEventData();
    PermissionEventData objPermissionEventData = new PermissionEventData();
    HolidayEventData objHoliday = new HolidayEventData();
    cls_Common objClassCommon = new cls_Common();
    SMSNotification objsms = new SMSNotification();
    DataSet dsLeaveType = new DataSet();
    DataSet dsRemainingDays = new DataSet();
    DataSet dsLeaveApplication = new DataSet();
    DataSet dsLeavePolicyDetails = new DataSet();
    DataSet dsSpellCount = new DataSet();
    DataSet dsEmailIdOfSanctionAuthority = new DataSet();
    DataSet dsEmailIdOfReportingTo = new DataSet();
    DataSet dsHolidayDetails = new DataSet();
    DataSet dsYear = new DataSet();
    DataSet ds_EmailIdOfReportingTo = new DataSet();
    private bool blnCheckEmail = true;
    private bool blnCheckSMS = true;
    DataSet ds = new DataSet();
    string LeaveApplicationStatus = string.Empty;
    DataSet ds_EmployeeDetails = new DataSet();
   
    #region "Public"
    
    private string finalfile = "";
    private string gstrUserGroupName = string.Empty;
    ManualEntryEventData objManualTimeEntry = new ManualEntryEventData();
    string TimeFormatMail = string.Empty;
    /// <summary>
    /// Data helper behind Validation's permission, leave and existing on-duty queries
    /// (CheckPermissionForOnDuty, CheckLeaveForOnDuty, CheckManualODEntry).
    /// </summary>
    ManualEntryEventData objManualEntry = new ManualEntryEventData();
    /// <summary>
    /// Validation runs each loop date through DateConvertion and compares the result with the raw
    /// on-duty and to-date texts. That comparison is how it tells the first, last and middle days
    /// of the range apart.
    /// </summary>
    cls_Common objCommon = new cls_Common();
    DateTime dttShiftIn = new DateTime();
    DateTime dttShiftOut = new DateTime();
    Dashboard objDashh = new Dashboard();
    /// <summary>
    /// When this holds text at the end of Validation, and no earlier message applies, the in/out
    /// time alert is shown; Validation itself only reads it.
    /// </summary>
    string onDuty = string.Empty;
    ShiftAllocationEvendata objShiftAllocation = new ShiftAllocationEvendata();
    string strManualTimeEntryStatus = "Pending";
    HolidayEventData objHolidayEventData = new HolidayEventData();
    /// <summary>
    /// dtmIn/dtmOut and strIn/strOut hold the on-duty date joined with the entered in and out
    /// times. Validation overwrites them on each date it checks that has all three inputs filled.
    /// </summary>
    DateTime dtmIn = new DateTime();
    DateTime dtmOut = new DateTime();
    string strIn = string.Empty;
    string strOut = string.Empty;
    /// <summary>
    /// Comma-separated list of EmployeeId(date) entries that already have an on-duty record, shown
    /// after the Manual_AlreadyExists text. Validation appends to it and never clears it, so a
    /// second call in the same request keeps earlier entries.
    /// </summary>
    string gstrEmployeeIds = string.Empty;
    /// <summary>
    /// SelectShiftById returns the shift row with its start, end and half-day boundary times, read
    /// as Tables[0].Rows[0] in Validation.
    /// </summary>
    ShiftEvenData objShift = new ShiftEvenData();
    /// <summary>
    /// GetAdditionalWeekOff supplies the rows of weekday name and week label that
    /// CheckAdditionalWeekOff matches against a date.
    /// </summary>
    MonthClosureEventData objMonthClosure = new MonthClosureEventData();
    /// <summary>
    /// SelectShiftId gives the shift allocated for a year/month/day; Validation treats 0 as no
    /// shift allocated.
    /// </summary>
    ShiftExchangeEventData objShiftExchange = new ShiftExchangeEventData();
    /// <summary>
    /// Same EmployeeId(date) list format as gstrEmployeeIds, filled with dates before the
    /// employee's joining date.
    /// </summary>
    string gstrDOJValidation = string.Empty;
    string gstrPermissionValidation = string.Empty;
    /// <summary>
    /// Same list format, filled with dates that have no shift allocated.
    /// </summary>
    string gstrShiftValidation = string.Empty;
    /// <summary>
    /// Supplies the employee's DateOfJoining for the joining-date check in Validation.
    /// </summary>
    EmployeeEventData objEmployee = new EmployeeEventData();
    EmployeeEventData ObjEmployeeEventData = new EmployeeEventData();
    userRightsEventData objUserRight = new userRightsEventData();
    Dashboard objDash = new Dashboard();
    DataSet dstMyCalendar = new DataSet();
    DataSet dstMyCalendarTeam = new DataSet();

    #endregion

    #region "Functions"

    /// <summary>
    /// When the single-day option is checked, both the in and the out date become the shift date
    /// text converted with the session date format, so a single-day entry starts and ends on that
    /// day. Otherwise the caller's values come back unchanged.
    /// </summary>
    private void ToConvertProperFormat(ref string strInDate, ref string strOutDate)
    {
        if (rbSingleDayYes.Checked == true)
        {
            strInDate = objCommon.DateConvertion(gstrDateFormat, txt_ShiftDate.Text);
            strOutDate = objCommon.DateConvertion(gstrDateFormat, txt_ShiftDate.Text);
        }


    }
    /// <summary>
    /// Maps an English day name to 1 (Sunday) through 7 (Saturday), the numbering the week-off
    /// arithmetic in CheckAdditionalWeekOff needs. Any other text, including a lower-case name,
    /// gives 0, which that method treats as no day set. DayOfWeek.ToString yields these exact
    /// English names whatever the culture.
    /// </summary>
    public int GetWeekDay(string WeekDayName)
    {
        int WeekDay = 0;

        switch (WeekDayName)
        {
            case "Sunday":
                WeekDay = 1;
                break;
            case "Monday":
                WeekDay = 2;
                break;
            case "Tuesday":
                WeekDay = 3;
                break;
            case "Wednesday":
                WeekDay = 4;
                break;
            case "Thursday":
                WeekDay = 5;
                break;
            case "Friday":
                WeekDay = 6;
                break;
            case "Saturday":
                WeekDay = 7;
                break;
        }


        return WeekDay;
    }

    /// <summary>
    /// Returns 1 when dtmDate is the configured Nth weekday of its month for any of the employee's
    /// additional week-off rows, else 0. Each row names a day and a week from First to Fifth Week.
    /// The day is found by counting forward from the first of dtmDate's month.
    /// </summary>
    public int CheckAdditionalWeekOff(DateTime dtmDate, string EmployeeId)
    {
        try
        {
            int WeekNo = 0;
            int InputDay = 0;
            // Flag set to "E" once any row matches; it is turned into the 1/0 result after all
            // rows are read.
            string PattentDate = "NE";
            int dtPattent = 0;
            DataTable dtWeekOff = new DataTable();
            dtWeekOff = objMonthClosure.GetAdditionalWeekOff(EmployeeId, dtmDate.ToShortDateString());

            if (dtWeekOff.Rows.Count > 0)
            {

                // InputDay and WeekNo are declared outside the loop. A row with an empty day or
                // week column, or an unrecognised week label, therefore reuses the value left by
                // the previous row.
                foreach (DataRow dtRow in dtWeekOff.Rows)
                {

                    if (dtRow["Addl_WeekOff_Day"] != DBNull.Value && dtRow["Addl_WeekOff_Day"].ToString() != string.Empty)
                    {
                        InputDay = GetWeekDay(dtRow["Addl_WeekOff_Day"].ToString());
                    }
                    if (dtRow["Addl_WeekOff_Week"] != DBNull.Value && dtRow["Addl_WeekOff_Week"].ToString() != string.Empty)
                    {
                        string Addl_WeekOff_Week = dtRow["Addl_WeekOff_Week"].ToString();
                        if (Addl_WeekOff_Week == "First Week")
                        {
                            WeekNo = 1;
                        }
                        else if (Addl_WeekOff_Week == "Second Week")
                        {
                            WeekNo = 2;
                        }
                        else if (Addl_WeekOff_Week == "Third Week")
                        {
                            WeekNo = 3;
                        }
                        else if (Addl_WeekOff_Week == "Fourth Week")
                        {
                            WeekNo = 4;
                        }
                        else if (Addl_WeekOff_Week == "Fifth Week")
                        {
                            WeekNo = 5;
                        }
                    }
                    // Both parts must be known. A first row with an unknown week label or day
                    // leaves a 0, and that row is skipped.
                    if (WeekNo != 0 && InputDay != 0)
                    {
                        // Builds the first of the month as a month/day/year text, and
                        // DateTime.Parse reads it in the invariant culture's month/day/year order.
                        string BeginDate = dtmDate.Month + "/01/" + dtmDate.Year;
                        DateTime dt = DateTime.Parse(BeginDate, System.Globalization.CultureInfo.InvariantCulture);
                        string CMDDate = dt.DayOfWeek.ToString();
                        int iCMDDate = GetWeekDay(CMDDate);
                        // Days from the first of the month to the first target weekday. Example:
                        // the month starts on a Wednesday (4) and the target is Friday (6). (4 + 7
                        // - 6) % 7 = 5 and 7 - 5 = 2, so the first Friday is the 3rd. The outer %
                        // 7 turns 7 into 0 when the month starts on the target day.
                        int addDays = ((7 - ((iCMDDate + (7 - InputDay)) % 7))) % 7;
                        // Adds whole weeks for the week number; a Second Week Friday in that month
                        // is the 3rd + 7 = the 10th. A Fifth Week that runs past the month end
                        // lands in the next month, so it cannot equal dtmDate.
                        DateTime PDate = dt.AddDays(addDays + (WeekNo - 1) * 7);
                        // Compares full DateTime values, so a dtmDate that carries a time of day
                        // does not match.
                        if (PDate == dtmDate)
                        {
                            PattentDate = "E";
                        }
                    }

                }

            }

            // Later rows cannot clear the flag, so one matching row is enough for a result of 1.
            if (PattentDate == "E")
            {
                dtPattent = 1;
            }
            else
            {
                dtPattent = 0;
            }

            return dtPattent;

        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }


    /// <summary>
    /// To validate form
    /// </summary>
    /// <returns></returns>
    public bool Validation(string EmployeeId, string Type, int EmployeeAutoId)
    {
        // daysCount is reset and then advanced once per loop pass. After a run that reaches the
        // end, it holds the number of days checked.
        daysCount = 0;
        DataSet dstShiftSettings = new DataSet();
        int gintShiftId = 0;
        int intResult = 0;
        // Both ends of the range are the on-duty text, so the loop covers that one date. The
        // first-day, last-day and middle-day branches further down compare against these two
        // texts.
        string strFromDate = TxtOnDuty.Text;
        string strToDate = TxtOnDuty.Text;

        // Read from the session on every call. It formats dates in the messages and is the format
        // passed to DateConvertion.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
      
        string empDOj = string.Empty;
        DataSet empdset = new DataSet();
        // DateOfJoining comes from the first row when it is present. With no row or a null value,
        // empDOj stays empty and the joining-date check is skipped.
        empdset = objEmployee.GetEmployeeDateOfJoining(EmployeeId, "", "", "S");
        if (empdset.Tables[0].Rows.Count > 0)
        {
            if (empdset.Tables[0].Rows[0]["DateOfJoining"] != DBNull.Value)
            {
                empDOj = Convert.ToString(empdset.Tables[0].Rows[0]["DateOfJoining"]);

            }
        }
        
        // Convert.ToDateTime reads the texts in the current culture.
        for (DateTime dttCurdate = Convert.ToDateTime(strFromDate); dttCurdate <= Convert.ToDateTime(strToDate);daysCount++, dttCurdate = dttCurdate.AddDays(1))
        {
            if (empDOj != string.Empty) 
            {
            DateTime dtEmpDOJ = DateTime.Parse(empDOj);
            // A date before joining is not rejected here. It is recorded as EmployeeId(date) and
            // reported after the loop with Msg_MannualODDateOFJoining, which outranks every other
            // collected message.
            if (dttCurdate < dtEmpDOJ)
            {
                if (gstrDOJValidation == string.Empty)
                {
                    gstrDOJValidation = EmployeeId + "(" + dttCurdate.ToString(gstrDateFormat) + ")";
                }
                else
                {
                    gstrDOJValidation = gstrDOJValidation + "," + EmployeeId + "(" + dttCurdate.ToString(gstrDateFormat) + ")";
                }

            }
            }

            
            dstShiftSettings = new DataSet();
            // The lookup takes the year, month and day as plain numbers; a result of 0 means no
            // shift is allocated.
            gintShiftId = objShiftExchange.SelectShiftId(EmployeeId,dttCurdate.Year.ToString(),dttCurdate.Month.ToString(),dttCurdate.Day.ToString());
            int AdditionalWeekOff;
            AdditionalWeekOff = 0;
            // An additional weekly off overrides any allocated shift. The -1 marks the day as off,
            // so its shift settings are not loaded and the permission, leave and duplicate checks
            // below are skipped for it.
            AdditionalWeekOff = CheckAdditionalWeekOff(dttCurdate, EmployeeId);
            if (AdditionalWeekOff == 1)
            {
                gintShiftId = -1;
            }
            // No shift: the date is recorded for the Manual_ShiftNotAllocated message after the
            // loop, and the shift-based checks below are skipped.
            if (gintShiftId == 0)
            {
                if (gstrShiftValidation == string.Empty)
                {
                    gstrShiftValidation = EmployeeId + "(" + dttCurdate.ToString(gstrDateFormat)+ ")";
                }
                else
                {
                    gstrShiftValidation = gstrShiftValidation + "," + EmployeeId + "(" + dttCurdate.ToString(gstrDateFormat) + ")";
                }
            }
            else
            {
                if (gintShiftId != -1)
                {
                    dstShiftSettings = objShift.SelectShiftById(gintShiftId);
                }

            }

            Int32 MultipleDay;
            MultipleDay = 0;

            // Day-shift path. It is taken when no settings were loaded (no shift or week off) or
            // when the shift start has no PM. With no settings Tables.Count is 0, and the || stops
            // before Tables[0] is read. In and out are placed on the same date, and the condition
            // reduces to a negative span. Example: in 09:00 AM and out 08:00 AM gives -1 hour and
            // is rejected.
            if (dstShiftSettings.Tables.Count == 0 || !dstShiftSettings.Tables[0].Rows[0]["Shift_StartTime"].ToString().Contains("PM"))
            {
                if (txt_ShiftDate.Text != "" && txt_ShiftIn.Text != "" && txt_ShiftOut.Text != "")
                {

                

                    strIn = strFromDate + " " + txt_ShiftIn.Text;
                    strOut = strFromDate + " " + txt_ShiftOut.Text;
                    dtmIn = DateTime.Parse(strIn);
                    dtmOut = DateTime.Parse(strOut);

                    TimeSpan tsEDate = dtmOut.Subtract(dtmIn);
                    double daydifferent = tsEDate.TotalHours;

                    if (!(daydifferent > 24) && daydifferent < 0)
                    {
                        // The alert text is the resource string for the page culture. The second
                        // startup script calls the client-side ManualTimeEntry function, and focus
                        // returns to the on-duty date box.
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_StartTimeEndTime", ci) + "');", true);
                        string strScriptUpdaterows = "<script>ManualTimeEntry()</script>";
                        this.Page.RegisterStartupScript("a", strScriptUpdaterows);
                        TxtOnDuty.Focus();
                        return false;
                    }
                }
            }
            else
            {

                if (txt_ShiftDate.Text != "" && txt_ShiftIn.Text != "" && txt_ShiftOut.Text != "")
                {
                    // Night-shift path (the shift start contains PM). A PM in time with an AM out
                    // time is taken as crossing midnight and is not compared. Only when both times
                    // share AM or PM are they put on one date, and an out time before the in time
                    // is rejected. Example: 11:00 PM to 06:00 AM passes; 11:00 PM to 10:00 PM
                    // fails.
                    if ((Convert.ToString(txt_ShiftIn.Text).Contains("PM") && Convert.ToString(txt_ShiftOut.Text).Contains("PM")) || (Convert.ToString(txt_ShiftIn.Text).Contains("AM") && Convert.ToString(txt_ShiftOut.Text).Contains("AM")))
                    {
                        strIn = strFromDate + " " + txt_ShiftIn.Text;
                        strOut = strFromDate + " " + txt_ShiftOut.Text;
                        dtmIn = DateTime.Parse(strIn);
                        dtmOut = DateTime.Parse(strOut);

                        TimeSpan tsEDate = dtmOut.Subtract(dtmIn);
                        double daydifferent = tsEDate.TotalHours;
                        if (daydifferent < 0)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_StartTimeEndTime", ci) + "');", true);
                            string strScriptUpdaterows = "<script>ManualTimeEntry()</script>";
                            this.Page.RegisterStartupScript("a", strScriptUpdaterows);
                            TxtOnDuty.Focus();
                            return false;
                        }
                    }
                }
            }

            Int32 gintCountData;
            gintCountData = 0;

            // Permission clash check, only for a real shift. What CheckPermissionForOnDuty
            // receives depends on the day: the first day sends the entered in time. The last day
            // sends the shift start with the entered out time, and any other day sends the full
            // shift start and end.
            if (gintShiftId != 0 && gintShiftId != -1)
            {
                // Overnight shift (starts PM, ends AM). A PM-to-AM entry ends on the next calendar
                // day. An AM-to-AM entry falls wholly on the next day, the early-morning tail of
                // the shift, and any other entry stays on the current day. Example: shift 10:00
                // PM–06:00 AM on the 5th with an entry of 11:00 PM–02:00 AM checks from the 5th
                // 11:00 PM to the 6th 02:00 AM.
                if (dstShiftSettings.Tables[0].Rows[0]["Shift_StartTime"].ToString().Contains("PM") && dstShiftSettings.Tables[0].Rows[0]["Shift_EndTime"].ToString().Contains("AM"))
                {
                    if (TxtOnDuty.Text == objCommon.DateConvertion(gstrDateFormat, dttCurdate.ToString(gstrDateFormat)))
                    {
                        if (txt_ShiftIn.Text.Contains("PM") && txt_ShiftOut.Text.Contains("AM"))
                        {
                            gintCountData = objManualEntry.CheckPermissionForOnDuty(EmployeeId, dttCurdate.ToShortDateString(), txt_ShiftIn.Text, dttCurdate.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);
                        }
                        else if (txt_ShiftIn.Text.Contains("AM") && txt_ShiftOut.Text.Contains("AM"))
                        {
                            gintCountData = objManualEntry.CheckPermissionForOnDuty(EmployeeId, dttCurdate.AddDays(1).ToShortDateString(), txt_ShiftIn.Text,dttCurdate.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);
                        }
                        else
                        {
                            gintCountData = objManualEntry.CheckPermissionForOnDuty(EmployeeId, dttCurdate.ToShortDateString(), txt_ShiftIn.Text, dttCurdate.ToShortDateString(), txt_ShiftOut.Text);
                        }
                    }
                    else if (strToDate == objCommon.DateConvertion(gstrDateFormat, dttCurdate.ToString(gstrDateFormat)))
                    {
                        if (txt_ShiftIn.Text.Contains("PM") && txt_ShiftOut.Text.Contains("AM"))
                        {
                            gintCountData = objManualEntry.CheckPermissionForOnDuty(EmployeeId, dttCurdate.ToShortDateString(), dstShiftSettings.Tables[0].Rows[0]["Shift_StartTime"].ToString(), dttCurdate.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);
                        }
                        else if (txt_ShiftIn.Text.Contains("AM") && txt_ShiftOut.Text.Contains("AM"))
                        {
                            gintCountData = objManualEntry.CheckPermissionForOnDuty(EmployeeId, dttCurdate.AddDays(1).ToShortDateString(), dstShiftSettings.Tables[0].Rows[0]["Shift_StartTime"].ToString(), dttCurdate.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);
                        }
                        else
                        {
                            gintCountData = objManualEntry.CheckPermissionForOnDuty(EmployeeId, dttCurdate.ToShortDateString(), dstShiftSettings.Tables[0].Rows[0]["Shift_StartTime"].ToString(), dttCurdate.ToShortDateString(), txt_ShiftOut.Text);
                        }
                    }
                    else
                    {
                        if (txt_ShiftIn.Text.Contains("PM") && txt_ShiftOut.Text.Contains("AM"))
                        {
                            gintCountData = objManualEntry.CheckPermissionForOnDuty(EmployeeId, dttCurdate.ToShortDateString(), dstShiftSettings.Tables[0].Rows[0]["Shift_StartTime"].ToString(), dttCurdate.AddDays(1).ToShortDateString(), dstShiftSettings.Tables[0].Rows[0]["Shift_EndTime"].ToString());
                        }
                        else if (txt_ShiftIn.Text.Contains("AM") && txt_ShiftOut.Text.Contains("AM"))
                        {
                            gintCountData = objManualEntry.CheckPermissionForOnDuty(EmployeeId, dttCurdate.AddDays(1).ToShortDateString(), dstShiftSettings.Tables[0].Rows[0]["Shift_StartTime"].ToString(), dttCurdate.AddDays(1).ToShortDateString(), dstShiftSettings.Tables[0].Rows[0]["Shift_EndTime"].ToString());
                        }
                        else
                        {
                            gintCountData = objManualEntry.CheckPermissionForOnDuty(EmployeeId, dttCurdate.ToShortDateString(), dstShiftSettings.Tables[0].Rows[0]["Shift_StartTime"].ToString(), dttCurdate.ToShortDateString(), dstShiftSettings.Tables[0].Rows[0]["Shift_EndTime"].ToString());
                        }
                    }
                }
                else
                {
                    // Shift within one day: every query uses the current date for both ends, and
                    // only the times change with the day's position.
                    if (TxtOnDuty.Text == objCommon.DateConvertion(gstrDateFormat, dttCurdate.ToString(gstrDateFormat)))
                    {
                        gintCountData = objManualEntry.CheckPermissionForOnDuty(EmployeeId, dttCurdate.ToShortDateString(), txt_ShiftIn.Text, dttCurdate.ToShortDateString(), txt_ShiftOut.Text);
                    }
                    else if (strToDate == objCommon.DateConvertion(gstrDateFormat, dttCurdate.ToString(gstrDateFormat)))
                    {
                        gintCountData = objManualEntry.CheckPermissionForOnDuty(EmployeeId, dttCurdate.ToShortDateString(), dstShiftSettings.Tables[0].Rows[0]["Shift_StartTime"].ToString(), dttCurdate.ToShortDateString(), txt_ShiftOut.Text);
                    }
                    else
                    {
                        gintCountData = objManualEntry.CheckPermissionForOnDuty(EmployeeId, dttCurdate.ToShortDateString(), dstShiftSettings.Tables[0].Rows[0]["Shift_StartTime"].ToString(), dttCurdate.ToShortDateString(), dstShiftSettings.Tables[0].Rows[0]["Shift_EndTime"].ToString());
                    }
                }
            }

            int gintHolidayCountData = 0;
            DataTable dtHolidayCountData = objHolidayEventData.CheckDateForHoliday(dttCurdate.ToShortDateString(), EmployeeId);
            gintHolidayCountData = 0;
            Int32 sessioncount = 0;
            // Leave clash check, only for a single-day request on a date with a real shift, and
            // only the first leave row is read. sessioncount becomes 1 when a half-day leave
            // overlaps the entered times, and 2 for a leave running from the first to the second
            // half.
            if (rbSingleDayYes.Checked == true && gintShiftId != -1 && gintShiftId !=0)
            {
                DataTable dtleave = objManualEntry.CheckLeaveForOnDuty(dttCurdate.ToShortDateString(), Convert.ToString(EmployeeId));
                if (dtleave.Rows.Count > 0)
                {
                    // First-half leave. Time texts without a date parse onto today's date, so
                    // these comparisons are on time of day only. For an overnight shift, any in
                    // time at or after the shift start clashes (shift 10:00 PM, in 11:00 PM).
                    // Otherwise the in time must fall between the shift start and the first-half
                    // end.
                    if (dtleave.Rows[0]["Leave_SessionFrom"].ToString() == "First half" && dtleave.Rows[0]["Leave_SessionTo"].ToString() == "First half")
                    {
                        if (dstShiftSettings.Tables[0].Rows[0]["Shift_StartTime"].ToString().Contains("PM") && dstShiftSettings.Tables[0].Rows[0]["Shift_EndTime"].ToString().Contains("AM"))
                        {
                            if (DateTime.Parse(txt_ShiftIn.Text.ToString()) >= DateTime.Parse(dstShiftSettings.Tables[0].Rows[0]["Shift_StartTime"].ToString()))
                            {
                                sessioncount=1;
                            }
                        }
                        else if (DateTime.Parse(txt_ShiftIn.Text.ToString()) >= DateTime.Parse(dstShiftSettings.Tables[0].Rows[0]["Shift_StartTime"].ToString()) && DateTime.Parse(txt_ShiftIn.Text.ToString()) <= DateTime.Parse(dstShiftSettings.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString())) 
                        {
                            sessioncount=1;
                        }
                    }
                    else if (dtleave.Rows[0]["Leave_SessionFrom"].ToString() == "Second half" && dtleave.Rows[0]["Leave_SessionTo"].ToString() == "Second half")
                    {
                        // Second-half leave. For an overnight shift, an in time at or before the
                        // shift end clashes (end 06:00 AM, in 02:00 AM). For a day shift, the
                        // entry clashes when it ends at or after the second-half start and starts
                        // at or before the shift end.
                        if (dstShiftSettings.Tables[0].Rows[0]["Shift_StartTime"].ToString().Contains("PM") && dstShiftSettings.Tables[0].Rows[0]["Shift_EndTime"].ToString().Contains("AM"))
                        {
                            if (DateTime.Parse(txt_ShiftIn.Text.ToString())<= DateTime.Parse(dstShiftSettings.Tables[0].Rows[0]["Shift_EndTime"].ToString()))
                            {
                                sessioncount=1;
                            }
                        }
                        else if (DateTime.Parse(txt_ShiftOut.Text.ToString()) >= DateTime.Parse(dstShiftSettings.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString()) && DateTime.Parse(txt_ShiftIn.Text.ToString()) <= DateTime.Parse(dstShiftSettings.Tables[0].Rows[0]["Shift_EndTime"].ToString()))
                        {
                            sessioncount=1;
                        }
                    }
                    else if (dtleave.Rows[0]["Leave_SessionFrom"].ToString() == "First half" && dtleave.Rows[0]["Leave_SessionTo"].ToString() == "Second half")
                    {
                        // A leave from the first half to the second half covers the whole shift,
                        // so any entry clashes.
                        sessioncount = 2;
                    }
                }
            }
            if (MultipleDay == 1)
            {
                gintShiftId = -1;
            }
            // Only a day with a shift, or a week off (-1), reaches the outcome checks; a day with
            // no shift was already recorded for the message after the loop.
            if (gintShiftId != 0)
            {
                if (gintHolidayCountData == 0)
                {
                    // Any leave clash reaches the leave alert below: a clashing half-day leave
                    // (1) or a full-day leave (2). With no clash the code goes on to the
                    // permission and duplicate checks.
                    if (sessioncount < 1)
                    {
                        // An existing permission over the span rejects the request at once. When
                        // gintInsertCount is at least 1, the alert also sends the browser to the
                        // on-duty list page with location.replace, which replaces the current page
                        // in history.
                        if (gintCountData != 0)
                        {
                            if (gintInsertCount >= 1)
                            {
                                string strMsg = "Permission entry is already availed For this Duration " + dttCurdate.ToString(gstrDateFormat);
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + strMsg + "'); location.replace('Transactions/TA_UI_Transactions_OnDutyList.aspx');", true);
                                return false;
                            }
                            else
                            {
                                string strMsg = "Permission entry is already availed For this Duration " + dttCurdate.ToString(gstrDateFormat);
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + strMsg + "');", true);
                                return false;
                            }

                        }
                        else
                        {

                            // A week off (-1) gets no duplicate check. For a real shift,
                            // CheckManualODEntry looks for an on-duty entry already recorded over
                            // the span, using the same first-day, last-day and middle-day split as
                            // the permission check.
                            if (gintShiftId != -1)
                            {
                                if (gintShiftId != 0)
                                {
                                    // The date is both the first and the last day, so the entered
                                    // in and out times are used as typed.
                                    if (TxtOnDuty.Text == objCommon.DateConvertion(gstrDateFormat, dttCurdate.ToString(gstrDateFormat)) && strToDate == objCommon.DateConvertion(gstrDateFormat, dttCurdate.ToString(gstrDateFormat)))
                                    {
                                        if (txt_ShiftIn.Text.Contains("PM") && txt_ShiftOut.Text.Contains("AM"))
                                        {
                                            intResult = objManualEntry.CheckManualODEntry(EmployeeId, dttCurdate.ToShortDateString(), txt_ShiftIn.Text, dttCurdate.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);
                                        }
                                        else if (txt_ShiftIn.Text.Contains("AM") && txt_ShiftOut.Text.Contains("AM"))
                                        {
                                            // The shift times are formatted with the hh:mm:ss tt
                                            // pattern, whose tt part is the current culture's
                                            // AM/PM designator. Only an overnight shift (start PM,
                                            // end AM) moves an AM-to-AM entry to the next day; any
                                            // other shift keeps it on the current day.
                                            if (Convert.ToDateTime(dstShiftSettings.Tables[0].Rows[0]["Shift_StartTime"]).ToString("hh:mm:ss tt").Contains("PM"))
                                            {
                                                if (Convert.ToDateTime(dstShiftSettings.Tables[0].Rows[0]["Shift_EndTime"]).ToString("hh:mm:ss tt").Contains("AM"))
                                                {
                                                    intResult = objManualEntry.CheckManualODEntry(EmployeeId, dttCurdate.AddDays(1).ToShortDateString(), txt_ShiftIn.Text, dttCurdate.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);
                                                }
                                                else
                                                {
                                                    intResult = objManualEntry.CheckManualODEntry(EmployeeId, dttCurdate.ToShortDateString(), txt_ShiftIn.Text, dttCurdate.ToShortDateString(), txt_ShiftOut.Text);
                                                }
                                            }
                                            else
                                            {
                                                intResult = objManualEntry.CheckManualODEntry(EmployeeId, dttCurdate.ToShortDateString(), txt_ShiftIn.Text, dttCurdate.ToShortDateString(), txt_ShiftOut.Text);
                                            }
                                        }
                                        else
                                        {
                                            intResult = objManualEntry.CheckManualODEntry(EmployeeId, dttCurdate.ToShortDateString(), txt_ShiftIn.Text, dttCurdate.ToShortDateString(), txt_ShiftOut.Text);
                                        }
                                    }
                                    else if (TxtOnDuty.Text == objCommon.DateConvertion(gstrDateFormat, dttCurdate.ToString(gstrDateFormat)))
                                    {
                                        // First day of a longer range. The out time is the entered
                                        // one only when the to-date is the next day; otherwise it
                                        // is the shift end time.
                                        if (txt_ShiftIn.Text.Contains("PM") && txt_ShiftOut.Text.Contains("AM"))
                                        {
                                            intResult = objManualEntry.CheckManualODEntry(EmployeeId, dttCurdate.ToShortDateString(), txt_ShiftIn.Text, dttCurdate.AddDays(1).ToShortDateString(), strToDate == objCommon.DateConvertion(gstrDateFormat, dttCurdate.AddDays(1).ToString(gstrDateFormat)) ? txt_ShiftOut.Text : Convert.ToString(dstShiftSettings.Tables[0].Rows[0]["Shift_EndTime"]));
                                        }
                                        else if (txt_ShiftIn.Text.Contains("AM") && txt_ShiftOut.Text.Contains("AM"))
                                        {
                                            // Here an AM-to-AM entry is checked on the next day in
                                            // every sub-case. Only for an overnight shift does its
                                            // out time follow the to-date rule above.
                                            if (Convert.ToDateTime(dstShiftSettings.Tables[0].Rows[0]["Shift_StartTime"]).ToString("hh:mm:ss tt").Contains("PM"))
                                            {
                                                if (Convert.ToDateTime(dstShiftSettings.Tables[0].Rows[0]["Shift_EndTime"]).ToString("hh:mm:ss tt").Contains("AM"))
                                                {
                                                    intResult = objManualEntry.CheckManualODEntry(EmployeeId, dttCurdate.AddDays(1).ToShortDateString(), txt_ShiftIn.Text, dttCurdate.AddDays(1).ToShortDateString(), strToDate == objCommon.DateConvertion(gstrDateFormat, dttCurdate.AddDays(1).ToString(gstrDateFormat)) ? txt_ShiftOut.Text : Convert.ToString(dstShiftSettings.Tables[0].Rows[0]["Shift_EndTime"]));
                                                }
                                                else
                                                {
                                                    intResult = objManualEntry.CheckManualODEntry(EmployeeId, dttCurdate.AddDays(1).ToShortDateString(), txt_ShiftIn.Text, dttCurdate.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);
                                                }
                                            }
                                            else
                                            {
                                                intResult = objManualEntry.CheckManualODEntry(EmployeeId, dttCurdate.AddDays(1).ToShortDateString(), txt_ShiftIn.Text, dttCurdate.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);
                                            }
                                        }
                                        else
                                        {
                                            // Any other entry stays on the current day with the
                                            // same out-time rule.
                                            intResult = objManualEntry.CheckManualODEntry(EmployeeId, dttCurdate.ToShortDateString(), txt_ShiftIn.Text, dttCurdate.ToShortDateString(), strToDate == objCommon.DateConvertion(gstrDateFormat, dttCurdate.AddDays(1).ToString(gstrDateFormat)) ? txt_ShiftOut.Text : Convert.ToString(dstShiftSettings.Tables[0].Rows[0]["Shift_EndTime"]));
                                        }
                                    }
                                    else if (strToDate == objCommon.DateConvertion(gstrDateFormat, dttCurdate.ToString(gstrDateFormat)))
                                    {
                                        // Last day of a longer range. A PM-to-AM entry runs from
                                        // the shift start, formatted as hh:mm:ss tt, to the
                                        // entered out time on the next day. Other entries use the
                                        // entered times on the current day, or on the next day for
                                        // an AM-to-AM entry on an overnight shift.
                                        if (txt_ShiftIn.Text.Contains("PM") && txt_ShiftOut.Text.Contains("AM"))
                                        {
                                            intResult = objManualEntry.CheckManualODEntry(EmployeeId, dttCurdate.ToShortDateString(), Convert.ToDateTime(dstShiftSettings.Tables[0].Rows[0]["Shift_StartTime"]).ToString("hh:mm:ss tt"), dttCurdate.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);
                                        }
                                        else if (txt_ShiftIn.Text.Contains("AM") && txt_ShiftOut.Text.Contains("AM"))
                                        {
                                            if (Convert.ToDateTime(dstShiftSettings.Tables[0].Rows[0]["Shift_StartTime"]).ToString("hh:mm:ss tt").Contains("PM"))
                                            {
                                                if (Convert.ToDateTime(dstShiftSettings.Tables[0].Rows[0]["Shift_EndTime"]).ToString("hh:mm:ss tt").Contains("AM"))
                                                {
                                                    intResult = objManualEntry.CheckManualODEntry(EmployeeId, dttCurdate.AddDays(1).ToShortDateString(), txt_ShiftIn.Text, dttCurdate.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);
                                                }
                                                else
                                                {
                                                    intResult = objManualEntry.CheckManualODEntry(EmployeeId, dttCurdate.ToShortDateString(), txt_ShiftIn.Text, dttCurdate.ToShortDateString(), txt_ShiftOut.Text);
                                                }
                                            }
                                            else
                                            {
                                                intResult = objManualEntry.CheckManualODEntry(EmployeeId, dttCurdate.ToShortDateString(), txt_ShiftIn.Text, dttCurdate.ToShortDateString(), txt_ShiftOut.Text);
                                            }
                                        }
                                        else
                                        {
                                            intResult = objManualEntry.CheckManualODEntry(EmployeeId, dttCurdate.ToShortDateString(), txt_ShiftIn.Text, dttCurdate.ToShortDateString(), txt_ShiftOut.Text);
                                        }
                                    }
                                    else
                                    {
                                        // Middle day. A PM-to-AM entry runs from the shift start
                                        // into the next day. It ends at the entered out time when
                                        // the to-date is that next day, and at the shift end
                                        // otherwise. Other entries follow the last-day rules.
                                        if (txt_ShiftIn.Text.Contains("PM") && txt_ShiftOut.Text.Contains("AM"))
                                        {
                                            intResult = objManualEntry.CheckManualODEntry(EmployeeId, dttCurdate.ToShortDateString(), Convert.ToDateTime(dstShiftSettings.Tables[0].Rows[0]["Shift_StartTime"]).ToString("hh:mm:ss tt"), dttCurdate.AddDays(1).ToShortDateString(), strToDate == objCommon.DateConvertion(gstrDateFormat, dttCurdate.AddDays(1).ToString(gstrDateFormat)) ? txt_ShiftOut.Text : Convert.ToString(dstShiftSettings.Tables[0].Rows[0]["Shift_EndTime"]));
                                        }
                                        else if (txt_ShiftIn.Text.Contains("AM") && txt_ShiftOut.Text.Contains("AM"))
                                        {
                                            if (Convert.ToDateTime(dstShiftSettings.Tables[0].Rows[0]["Shift_StartTime"]).ToString("hh:mm:ss tt").Contains("PM"))
                                            {
                                                if (Convert.ToDateTime(dstShiftSettings.Tables[0].Rows[0]["Shift_EndTime"]).ToString("hh:mm:ss tt").Contains("AM"))
                                                {
                                                    intResult = objManualEntry.CheckManualODEntry(EmployeeId, dttCurdate.AddDays(1).ToShortDateString(), txt_ShiftIn.Text, dttCurdate.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);
                                                }
                                                else
                                                {
                                                    intResult = objManualEntry.CheckManualODEntry(EmployeeId, dttCurdate.ToShortDateString(), txt_ShiftIn.Text, dttCurdate.ToShortDateString(), txt_ShiftOut.Text);
                                                }
                                            }
                                            else
                                            {
                                                intResult = objManualEntry.CheckManualODEntry(EmployeeId, dttCurdate.ToShortDateString(), txt_ShiftIn.Text, dttCurdate.ToShortDateString(), txt_ShiftOut.Text);
                                            }
                                        }
                                        else
                                        {
                                            intResult = objManualEntry.CheckManualODEntry(EmployeeId, dttCurdate.ToShortDateString(), txt_ShiftIn.Text, dttCurdate.ToShortDateString(), txt_ShiftOut.Text);
                                        }
                                    }
                                }
                                // A duplicate does not stop the loop; it is added to
                                // gstrEmployeeIds as EmployeeId(date) and reported after the loop.
                                // intResult is declared outside the loop and keeps its value from
                                // one date to the next.
                                if (intResult != 0)
                                {

                                    if (gstrEmployeeIds == string.Empty)
                                    {
                                        gstrEmployeeIds = EmployeeId + "(" + dttCurdate.ToString(gstrDateFormat) + ")";
                                    }
                                    else
                                    {
                                        gstrEmployeeIds = gstrEmployeeIds + "," + EmployeeId + "(" + dttCurdate.ToString(gstrDateFormat) + ")";
                                    }
                                }
                            }
                            else
                            {
                                MultipleDay = 0;
                                if (gintHolidayCountData == 1)
                                {
                                    gintHolidayCountData = 0;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Leave clash (sessioncount 1 or 2): rejected at once, with the same
                        // redirect to the on-duty list when gintInsertCount is at least 1.
                        if (gintInsertCount >= 1)
                        {
                            string strMsg = "Leave entry is already availed For this Duration " + dttCurdate.ToString(gstrDateFormat);
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + strMsg + "'); location.replace('Transactions/TA_UI_Transactions_OnDutyList.aspx');", true);
                            return false;
                        }
                        else
                        {
                            string strMsg = "Leave entry is already availed For this Duration " + dttCurdate.ToString(gstrDateFormat);
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + strMsg + "');", true);
                            return false;
                        }
                    }
                }
                else
                {

                    string strMsg = "Holiday is already availed For this Duration " + dttCurdate.ToString(gstrDateFormat);
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + strMsg + "');", true);
                    return false;
                }
            }
        }

        // Collected problems are reported one at a time in a fixed order: joining date, missing
        // shift, existing entries with their EmployeeId(date) list, then the onDuty in/out
        // message. The lists are page fields, so entries from an earlier call in the same request
        // are still present.
        string strValiperiod = string.Empty;
        if (gstrDOJValidation != string.Empty)
        {
            strValiperiod = rm.GetString("Msg_MannualODDateOFJoining");
        }
        else if (gstrShiftValidation != string.Empty)
        {
            strValiperiod = rm.GetString("Manual_ShiftNotAllocated");
        }
        else if (gstrEmployeeIds != string.Empty)
        {
            strValiperiod = rm.GetString("Manual_AlreadyExists") + " " + gstrEmployeeIds;
        }
        else if (onDuty != string.Empty)
        {
            strValiperiod = rm.GetString("AlertSelectedintimeandouttime");
        }
        // Any message means failure. True is returned only when every date passed and no list or
        // message holds text.
        if (strValiperiod != "" || strValiperiod != string.Empty)
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + strValiperiod + "');", true);
            return false;
        }
        return true;
    }

    /// <summary>
    /// To display message in Javascript Alert
    /// </summary>
    /// <param name="Message"></param>
    private void DisplayMessage(string Message)
    {
        // Builds the whole script element itself, which is why false is passed for addScriptTags.
        // The Alert key and the page type are the same ones Validation registers its alerts with.
        string script = "<script language='javascript' type='text/javascript'>";
        script += "alert('" + Message + "');";
        script += " </script>";
        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", script, false);
    }

    #endregion

}
