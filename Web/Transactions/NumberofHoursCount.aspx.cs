/*
 * Handles a request that checks one employee's permission (time off within a working day) and
 * answers in plain text: either a single status word or "hh:mm,<extra>" with the permitted
 * duration. Page_Load reads the date, the from time, the end time and the employee number from the
 * query string, and reads the date and time formats from session. It then validates them in a
 * fixed order: formats, then the year window, then the employee lookup, holiday or week off, and
 * date of joining. It finishes in TimeDifference, which checks the shift, the breaks and the
 * maximum hours. The fields carry state between these steps: Page_Load must fill EmpID,
 * gstrSwipeCardNo and strPermissionDate before CheckDays and TimeDifference read them. Every exit
 * writes one token and calls Response.End, so the caller sees exactly one answer per request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Base;

public partial class Transactions_NumberofHoursCount : BasePage
{
    #region HRPower Object

    /// <summary>
    /// Data-access helpers created once per page instance; only the permission, common,
    /// month-closure, shift-exchange and holiday helpers are called below.
    /// </summary>
    private PermissionEventData objPermissionEventData = new PermissionEventData();
    private cls_Common objClassCommon = new cls_Common();
    private MonthClosureEventData objMonthClosure = new MonthClosureEventData();
    private ShiftExchangeEventData objShiftExchangeEventData = new ShiftExchangeEventData();  // Alter Shift 
    private HolidayEventData objHolidayEventData = new HolidayEventData();
    private LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();


    #endregion

    #region variable Declaration
    string FromTime;
    string EndTime;
    /// <summary>
    /// Holds the leave-policy rows read in TimeDifference; the monthly maximum is taken from them.
    /// </summary>
    DataSet ds_MaxNoOfHours;
    /// <summary>
    /// Employee code looked up from EmpAutoID in Page_Load; CheckDays and TimeDifference pass it to
    /// the shift and holiday queries, so those must run after the lookup.
    /// </summary>
    string EmpID;
    int EmpAutoID;
    /// <summary>
    /// Flag rather than a true count: CheckDays only ever sets it to 1, so it is 0 or 1 for the
    /// request.
    /// </summary>
    int gintWeeklyOffHolidayCount;
    /// <summary>
    /// Inclusive bounds of the configured year window; both stay 0 if the year-setting table has no
    /// rows, and then every permission year is rejected as "InvalidYear".
    /// </summary>
    int StartYear = 0;
    int EndYear = 0;

    /// <summary>
    /// Set when the permission fully spans a break (with at least one strict edge); it switches the
    /// final answer to the break-deducted duration.
    /// </summary>
    bool blnCheckBreak = false;
    /// <summary>
    /// Set when an endpoint of the permission falls strictly inside a break, or the permission is
    /// exactly a break; it leads to "InBetweenBreakHours".
    /// </summary>
    bool blnBreak_NotAllow = false;
    /// <summary>
    /// Last non-empty value read from the leave policy; it is written after the comma when no break
    /// is spanned.
    /// </summary>
    string MaxPermitHours;
    string gstrDateFormat;
    #endregion

    string strFromTime;
    string strToTime;
    /// <summary>
    /// Swipe card number from the employee lookup; CheckAdditionalWeekOff uses it, not EmpID, as
    /// its employee key.
    /// </summary>
    string gstrSwipeCardNo;
    string gstrDateOfJoining;
    string gstrTimeFormat;
    /// <summary>
    /// First holds the raw query string date; after validation it is replaced by the converted form
    /// that every later DateTime.Parse call reads.
    /// </summary>
    string strPermissionDate;

    #region Page Load

    /// <summary>
    /// Each validation failure clears the response, writes one token and ends the request, so a
    /// later check never runs after an earlier one fails.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page setup runs first, before any query string or session values are read.
        base.Page_Load(sender, e);
        FromTime = Convert.ToString(Request.QueryString["FromTime"]);
        EndTime = Convert.ToString(Request.QueryString["EndTime"]);
        strPermissionDate = Convert.ToString(Request.QueryString["PermissionDate"]);
        // Convert.ToInt32 gives 0 for a missing parameter, so a request without EmpID looks up
        // employee 0.
        EmpAutoID = Convert.ToInt32(Request.QueryString["EmpID"]);
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        // Unlike the date format above, this is read with ToString, so it needs the session value
        // to be present.
        gstrTimeFormat = Session["MTimeFormat"].ToString();

        bool result = true;

        // Uses the date format alone, so the time parts default to "00" and only the day, month
        // and year must be valid.
        result = DateAndTimeConvertion(gstrDateFormat, strPermissionDate, "D");
        if (result == false)
        {
            Response.Clear();
            Response.Write("InvalidPermissionDate");
            Response.End();
            return;
        }

        result = true;

        // The from time must match the combined "date time" format both in content and in exact
        // length, so DateTimeCheck runs only after parsing succeeds.
        result = DateAndTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, FromTime, "B");
        if (result == true)
        {
            result = DateTimeCheck(gstrDateFormat + " " + gstrTimeFormat, FromTime);
        }

        if (result == false)
        {
            Response.Clear();
            Response.Write("InvalidFromDate");
            Response.End();
            return;
        }

        result = true;

        // The same two-stage check as the from time, with its own error token, so the caller can
        // tell which field failed.
        result = DateAndTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, EndTime, "B");
        if (result == true)
        {
            result = DateTimeCheck(gstrDateFormat + " " + gstrTimeFormat, EndTime);
        }

        if (result == false)
        {
            Response.Clear();
            Response.Write("InvalidToDate");
            Response.End();
            return;
        }

        // Conversion happens only after validation, because the helper is given a string already
        // known to fit the session format.
        strPermissionDate = objClassCommon.DateConvertion(gstrDateFormat, strPermissionDate);

        DataSet ds_Year = new DataSet();
        ds_Year = objClassCommon.GetYearsetting();
        if (ds_Year.Tables[0].Rows.Count > 0)
        {
            StartYear = Convert.ToInt32(ds_Year.Tables[0].Rows[0]["StartYear"]);
            EndYear = Convert.ToInt32(ds_Year.Tables[0].Rows[0]["EndYear"]);
            // Disposed only when rows were found; the empty case simply leaves the bounds at 0.
            ds_Year.Dispose();
        }
        int FromYear, ToYear;

        DataSet ds; Int32 Total;
        // Both years come from the same permission date, so the four comparisons below reduce to
        // one inclusive range test; with a window of 2020 to 2025, the year 2025 passes and 2026
        // fails.
        FromYear = DateTime.Parse(strPermissionDate).Year;
        ToYear = DateTime.Parse(strPermissionDate).Year;
        if (FromYear < StartYear || FromYear > EndYear || ToYear < StartYear || ToYear > EndYear)
        {
            Response.Clear();
            Response.Write("InvalidYear");
            Response.End();
            return;
        }

        //get EmpID by using EmpAutoID
        ds = new DataSet();
        // If no row or a null code comes back, EmpID, the swipe card number and the joining date
        // stay unset for the later steps.
        ds = objPermissionEventData.GetEmployeeCodeID(EmpAutoID);
        if (ds != null)
        {
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (ds.Tables[0].Rows[0]["Employee_code_Id"] != DBNull.Value)
                    {
                        EmpID = Convert.ToString(ds.Tables[0].Rows[0]["Employee_code_Id"]);
                        gstrSwipeCardNo = Convert.ToString(ds.Tables[0].Rows[0]["SwipeCardNo"]);
                        gstrDateOfJoining = Convert.ToString(ds.Tables[0].Rows[0]["DateOfJoining"]);
                    }
                }
            }
        }
        Total = 0;
        // The same date is passed as both ends, so CheckDays examines exactly one day and returns
        // 1 if it is a holiday or an additional week off.
        Total = CheckDays(strPermissionDate, strPermissionDate);

        if (Total > 0)
        {
            Response.Clear();
            Response.Write("WeeklyOffHoliday");
            // There is no return here; Response.End stops the request, as with the explicit
            // returns above.
            Response.End();
        }

        if (FromTime != "" && EndTime != "")
        {
            // Both times are rewritten into the form that TimeDifference parses with
            // DateTime.Parse; the raw query strings are not used after this.
            strFromTime = objClassCommon.DateTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, FromTime, "B");
            strToTime = objClassCommon.DateTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, EndTime, "B");

            // Check Date Of Joining.
            DateTime dtmDateOfJoining = DateTime.Parse(gstrDateOfJoining);

            // Round-tripping through ToShortDateString drops the time of day, so joining on the
            // permission date itself is allowed and only a later joining date is rejected.
            if (DateTime.Parse(dtmDateOfJoining.ToShortDateString()) > DateTime.Parse(DateTime.Parse(strPermissionDate).ToShortDateString()))
            {
                Response.Clear();
                Response.Write("DateOfJoining");
                Response.End();
            }

            // TimeDifference writes the final answer and ends the response on every path.
            TimeDifference(strFromTime, strToTime);
        }
        else
        {
            Response.Clear();
            Response.Write("FillBothTime");
            Response.End();
        }
    }

    #endregion

    /// <summary>
    /// Validates only the length: the input must have as many characters as the pattern. For
    /// example, "dd/MM/yyyy hh:mm tt" has 19 characters, so a 19-character input passes, while
    /// "5/3/…" with single-digit parts fails.
    /// </summary>
    public bool DateTimeCheck(string Format, string strDateTime)
    {
        if (Format.Length != strDateTime.Length)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Format and Date should be given as Parameter and ReturningValues will be true or false
    /// </summary>
    /// <param name="Format"></param>
    /// <param name="strDateTime"></param>
    /// <param name="FormatType"></param>
    /// <returns></returns>
    public bool DateAndTimeConvertion(string Format, string strDateTime, string FormatType)
    {
        bool result = true;
        try
        {
            // An empty input fails at once; this is also what rejects a missing query string
            // value, since Convert.ToString turns null into an empty string.
            if (strDateTime == "")
            {
                return false;
            }

            #region DateComponents

            Int32 MonthOccurrence = -2;
            Int32 MonthLength = 0;
            String Month = "";
            // "MMM" is searched first, because "MM" would also match inside it and would then read
            // only two of its three characters.
            Int32 Occurrence = Format.IndexOf("MMM"); //For Three Characters in Month
            if (Occurrence == -1)
            {
                Occurrence = Format.IndexOf("MM");
                if (Occurrence >= 0)
                {
                    MonthOccurrence = Occurrence;
                    MonthLength = 2;
                }
            }

            else
            {
                MonthOccurrence = Occurrence;
                MonthLength = 3;
            }

            // -2 marks "token not found"; IndexOf itself returns -1, so the sentinel keeps a real
            // -1 from being mistaken for a position.
            if (MonthOccurrence != -2)
            {
                Month = strDateTime.Substring(MonthOccurrence, MonthLength);
            }


            Int32 DayOccurrence = -2;
            Int32 DayLength = 0;
            String Day = "";
            Occurrence = Format.IndexOf("dd");
            if (Occurrence >= 0)
            {
                DayOccurrence = Occurrence;
                DayLength = 2;
            }

            if (DayOccurrence != -2)
            {
                Day = strDateTime.Substring(DayOccurrence, DayLength);
            }

            Int32 YearOccurrence = -2;
            Int32 YearLength = 0;
            String Year = "";
            // "yyyy" is checked before "yy" for the same reason as the month, so a four-digit year
            // is not cut to its first two digits.
            Occurrence = Format.IndexOf("yyyy"); //For Four Characters in Year
            if (Occurrence == -1)
            {
                Occurrence = Format.IndexOf("yy");
                if (Occurrence >= 0)
                {
                    YearOccurrence = Occurrence;
                    YearLength = 2;
                }
            }

            else
            {
                YearOccurrence = Occurrence;
                YearLength = 4;
            }

            if (YearOccurrence != -2)
            {
                Year = strDateTime.Substring(YearOccurrence, YearLength);
            }


            String NewFormat = "";
            // A three-letter month is placed after the day ("05/Mar/…") so that it parses as a
            // name; numeric months are placed first, as month/day/year under the current culture.
            if (MonthLength == 3)
            {
                NewFormat = Day + "/" + Month + "/" + Year;
            }
            else
            {
                NewFormat = Month + "/" + Day + "/" + Year;
            }

            try
            {
                DateTime.Parse(NewFormat);
            }
            catch (Exception ex)
            {
                return false;
            }

            #endregion

            #region Time Validations

            Int32 HourOccurrence = -2;
            Int32 HourLength = 0;
            // Hour, minute and second default to "00", so a date-only format still yields the
            // valid time "00:00:00".
            String Hour = "00";
            // The lower-case "hh" is tried before "HH"; either way two characters are read, so
            // only the position differs.
            Occurrence = Format.IndexOf("hh"); //For 12 Hour Format

            if (Occurrence >= 0)
            {
                HourOccurrence = Occurrence;
                HourLength = 2;
            }
            else
            {
                Occurrence = Format.IndexOf("HH"); //For 24 Hour Format
                if (Occurrence >= 0)
                {
                    HourOccurrence = Occurrence;
                    HourLength = 2;
                }
            }

            if (HourOccurrence != -2)
            {
                Hour = strDateTime.Substring(HourOccurrence, HourLength);
            }

            Int32 MinuteOccurrence = -2;
            Int32 MinuteLength = 0;
            String Minute = "00";

            // IndexOf is case-sensitive, so "mm" finds minutes and never the month token "MM".
            Occurrence = Format.IndexOf("mm"); //For Minutes

            if (Occurrence >= 0)
            {
                MinuteOccurrence = Occurrence;
                MinuteLength = 2;
            }

            if (MinuteOccurrence != -2)
            {
                Minute = strDateTime.Substring(MinuteOccurrence, MinuteLength);
            }

            Int32 SecondOccurrence = -2;
            Int32 SecondLength = 0;
            String Second = "00";
            Occurrence = Format.IndexOf("ss"); //For Seconds

            if (Occurrence >= 0)
            {
                SecondOccurrence = Occurrence;
                SecondLength = 2;
            }

            if (SecondOccurrence != -2)
            {
                Second = strDateTime.Substring(SecondOccurrence, SecondLength);
            }

            Int32 IndicatorOccurrence = -2;
            Int32 IndicatorLength = 0;
            String Indicator = "";
            Occurrence = Format.IndexOf("tt"); //For AM/PM Indicator

            if (Occurrence >= 0)
            {
                IndicatorOccurrence = Occurrence;
                IndicatorLength = 2;
            }

            if (IndicatorOccurrence != -2)
            {
                Indicator = strDateTime.Substring(IndicatorOccurrence, IndicatorLength);
            }

            String NewFormatStr = "";

            // Occurrence still holds the result of the "tt" search, so the designator is appended
            // only when the format has one; for example, "02:30:00 PM".
            if (Occurrence >= 0)
            {
                NewFormatStr = Hour + ":" + Minute + ":" + Second + " " + Indicator;
            }
            else
            {
                NewFormatStr = Hour + ":" + Minute + ":" + Second;
            }

            try
            {
                DateTime.Parse(NewFormatStr);
            }
            catch (Exception ex)
            {
                return false;
            }
            #endregion

            // Every branch sets true, so the outcome rests only on the two parse checks and the
            // outer catch.
            if (FormatType == "D")
            {
                result = true;
            }
            else if (FormatType == "T")
            {
                result = true;
            }
            else if (FormatType == "B")
            {
                result = true;
            }
            else
            {
                result = true;
            }
        }
        catch (Exception ex)
        {
            return false;
        }

        return result;
    }
    /// <summary>
    /// Computes the permission length, rejects negative spans and spans of 24 hours or more, checks
    /// the employee's shift and breaks for the permission date, and writes either an error token or
    /// "hh:mm,&lt;max hours&gt;" or "hh:mm,InBetweenBreakHours_DeductHours". The arguments are the
    /// converted from and end times from Page_Load, and the date comes from the strPermissionDate
    /// field.
    /// </summary>
    public void TimeDifference(string FromTime, string EndTime)
    {
        #region Variable Declaration

        TimeSpan result = new TimeSpan();

        // Lengths of the three configured breaks; a break that is absent, or that the permission
        // does not span, stays or becomes zero before any deduction.
        TimeSpan TSBreak1Hours = new TimeSpan();
        TimeSpan TSBreak2Hours = new TimeSpan();
        TimeSpan TSBreak3Hours = new TimeSpan();

        TimeSpan FromSHiftDate = new TimeSpan();
        TimeSpan EndSHiftDate = new TimeSpan();
        #endregion

        // Check With Shift TIme

        DateTime DTFromTime = DateTime.Parse(FromTime);
        DateTime DTEndTime = DateTime.Parse(EndTime);
        DateTime DTPErmissionDate = DateTime.Parse(strPermissionDate);

        // For example, 14:00 to 16:30 gives 02:30:00; an end before the start gives a negative
        // span.
        result = DTEndTime.Subtract(DTFromTime);

        // Any negative component means the end is earlier than the start, which is answered with
        // "Fail".
        if (result.Hours < 0 || result.Minutes < 0 || result.Milliseconds < 0 || result.TotalHours < 0)
        {
            Response.Clear();
            Response.Write("Fail");
            Response.End();
            return;
        }

        // A span with Days above zero is 24 hours or more, which no single permission may take.
        if (result.Days > 0)
        {
            Response.Clear();
            Response.Write("SelectValidHours");
            Response.End();
            return;
        }

        if (EmpID != "")
        {
            #region Variable Declaration
            DataSet ds;
            string strDate;
            string strShiftDate;
            int intMonth;
            int intDay;
            int intYear;

            string ShiftTimeFrom = "";
            string ShiftTimeEnd = "";
            DateTime Break1StartTime;
            DateTime Break1EndTime;
            DateTime Break2StartTime;
            DateTime Break2EndTime;
            DateTime Break3StartTime;
            DateTime Break3EndTime;
            string Break1StartTimeStr;
            string Break1EndTimeStr;
            string Break2StartTimeStr;
            string Break2EndTimeStr;
            string Break3StartTimeStr;
            string Break3EndTimeStr;
            Boolean blnIs24HoursShift = false;

            Int32 ShiftID = 0;
            DateTime PShiftFromDate;
            DateTime PShiftEndDate;

            Break1StartTime = new DateTime();
            Break1EndTime = new DateTime();
            Break2StartTime = new DateTime();
            Break2EndTime = new DateTime();
            Break3StartTime = new DateTime();
            Break3EndTime = new DateTime();
            Break1StartTimeStr = string.Empty;
            Break1EndTimeStr = string.Empty;
            Break2StartTimeStr = string.Empty;
            Break2EndTimeStr = string.Empty;
            Break3StartTimeStr = string.Empty;
            Break3EndTimeStr = string.Empty;

            #endregion

            // Get Shift ID
            ds = new DataSet();

            #region Date Formats
            // The short date string is the prefix that ties each break's time of day to the
            // permission date, so breaks can be compared with the full from and end times.
            strDate = DTPErmissionDate.ToShortDateString();
            intMonth = DTPErmissionDate.Month;
            intDay = DTPErmissionDate.Day;
            intYear = DTPErmissionDate.Year;
            // Built explicitly as month/day/year from the components; it is the base for the shift
            // start and end stamps further down.
            strShiftDate = Convert.ToString(intMonth) + "/" + Convert.ToString(intDay) + "/" + Convert.ToString(intYear);
            #endregion

            #region Get Shift Timings

            // The shift is looked up by calendar components; only the first column of the first
            // row is used as the shift id.
            ds = objPermissionEventData.GetShiftID(Convert.ToString(EmpID), intYear, intMonth, intDay);
            ShiftID = 0;

            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Shift ID
                        if (ds.Tables[0].Rows[0][0] != DBNull.Value)
                        {
                            // A shift id of 0 in the row is treated the same as a missing shift
                            // allocation.
                            ShiftID = Convert.ToInt16(ds.Tables[0].Rows[0][0]);
                            if (ShiftID == 0)
                            {
                                Response.Clear();
                                Response.Write("ShiftNotAllocated");
                                Response.End();
                                return;
                            }

                            DataSet dsShift = new DataSet();
                            dsShift = objPermissionEventData.GetShiftTime(ShiftID);
                            if (dsShift != null)
                            {
                                if (dsShift.Tables.Count > 0)
                                {
                                    if (dsShift.Tables[0].Rows.Count > 0)
                                    {
                                        // Shift Start Time and End Time

                                        if (dsShift.Tables[0].Rows[0]["shift_StartTime"] != DBNull.Value)
                                        {
                                            ShiftTimeFrom = Convert.ToString(dsShift.Tables[0].Rows[0]["shift_StartTime"]);
                                        }
                                        if (dsShift.Tables[0].Rows[0]["shift_EndTime"] != DBNull.Value)
                                        {
                                            ShiftTimeEnd = Convert.ToString(dsShift.Tables[0].Rows[0]["shift_EndTime"]);
                                        }

                                        // Break 1

                                        if (dsShift.Tables[0].Rows[0]["Shift_BreakStartTime1"] != DBNull.Value && dsShift.Tables[0].Rows[0]["Shift_BreakStartTime1"].ToString() != string.Empty)
                                        {
                                            // The parsed stamp is used for comparisons, and the
                                            // raw string is kept so later code can test whether
                                            // the break exists and read its hour.
                                            Break1StartTime = DateTime.Parse(strDate + " " + Convert.ToString(dsShift.Tables[0].Rows[0]["Shift_BreakStartTime1"]));
                                            Break1StartTimeStr = Convert.ToString(dsShift.Tables[0].Rows[0]["Shift_BreakStartTime1"]);
                                        }
                                        if (dsShift.Tables[0].Rows[0]["Shift_BreakEndTime1"] != DBNull.Value && dsShift.Tables[0].Rows[0]["Shift_BreakEndTime1"].ToString() != string.Empty)
                                        {
                                            Break1EndTime = DateTime.Parse(strDate + " " + Convert.ToString(dsShift.Tables[0].Rows[0]["Shift_BreakEndTime1"]));
                                            Break1EndTimeStr = Convert.ToString(dsShift.Tables[0].Rows[0]["Shift_BreakEndTime1"]);
                                        }

                                        // Break 2


                                        if (dsShift.Tables[0].Rows[0]["Shift_BreakStartTime2"] != DBNull.Value && dsShift.Tables[0].Rows[0]["Shift_BreakStartTime2"].ToString() != string.Empty)
                                        {
                                            Break2StartTime = DateTime.Parse(strDate + " " + Convert.ToString(dsShift.Tables[0].Rows[0]["Shift_BreakStartTime2"]));
                                            Break2StartTimeStr = Convert.ToString(dsShift.Tables[0].Rows[0]["Shift_BreakStartTime2"]);
                                        }
                                        if (dsShift.Tables[0].Rows[0]["Shift_BreakEndTime2"] != DBNull.Value && dsShift.Tables[0].Rows[0]["Shift_BreakEndTime2"].ToString() != string.Empty)
                                        {
                                            Break2EndTime = DateTime.Parse(strDate + " " + Convert.ToString(dsShift.Tables[0].Rows[0]["Shift_BreakEndTime2"]));
                                            Break2EndTimeStr = Convert.ToString(dsShift.Tables[0].Rows[0]["Shift_BreakEndTime2"]);
                                        }

                                        // Break 3

                                        if (dsShift.Tables[0].Rows[0]["Shift_BreakStartTime3"] != DBNull.Value && dsShift.Tables[0].Rows[0]["Shift_BreakStartTime3"].ToString() != string.Empty)
                                        {
                                            Break3StartTime = DateTime.Parse(strDate + " " + Convert.ToString(dsShift.Tables[0].Rows[0]["Shift_BreakStartTime3"]));
                                            Break3StartTimeStr = Convert.ToString(dsShift.Tables[0].Rows[0]["Shift_BreakStartTime3"]);
                                        }
                                        if (dsShift.Tables[0].Rows[0]["Shift_BreakEndTime3"] != DBNull.Value && dsShift.Tables[0].Rows[0]["Shift_BreakEndTime3"].ToString() != string.Empty)
                                        {
                                            Break3EndTime = DateTime.Parse(strDate + " " + Convert.ToString(dsShift.Tables[0].Rows[0]["Shift_BreakEndTime3"]));
                                            Break3EndTimeStr = Convert.ToString(dsShift.Tables[0].Rows[0]["Shift_BreakEndTime3"]);
                                        }

                                        //24 Hrs Shift

                                        if (dsShift.Tables[0].Rows[0]["24HrsShift"] != DBNull.Value && dsShift.Tables[0].Rows[0]["24HrsShift"].ToString() != string.Empty)
                                        {
                                            // Marks a shift that runs a full day; its end stamp is
                                            // pushed one extra day later below.
                                            blnIs24HoursShift = Convert.ToBoolean(dsShift.Tables[0].Rows[0]["24HrsShift"]);
                                        }

                                        // Break lengths use time of day only, so 13:00 to 13:45
                                        // gives 00:45 whatever the date.
                                        if (dsShift.Tables[0].Rows[0]["Shift_BreakStartTime1"] != DBNull.Value && dsShift.Tables[0].Rows[0]["Shift_BreakStartTime1"].ToString() != string.Empty
                                            && dsShift.Tables[0].Rows[0]["Shift_BreakEndTime1"] != DBNull.Value && dsShift.Tables[0].Rows[0]["Shift_BreakEndTime1"].ToString() != string.Empty)
                                        {
                                            FromSHiftDate = (Convert.ToDateTime(dsShift.Tables[0].Rows[0]["Shift_BreakStartTime1"].ToString())).TimeOfDay;
                                            EndSHiftDate = (Convert.ToDateTime(dsShift.Tables[0].Rows[0]["Shift_BreakEndTime1"].ToString())).TimeOfDay;
                                            TSBreak1Hours = EndSHiftDate.Subtract(FromSHiftDate);

                                        }

                                        if (dsShift.Tables[0].Rows[0]["Shift_BreakStartTime2"] != DBNull.Value && dsShift.Tables[0].Rows[0]["Shift_BreakStartTime2"].ToString() != string.Empty
                                            && dsShift.Tables[0].Rows[0]["Shift_BreakEndTime2"] != DBNull.Value && dsShift.Tables[0].Rows[0]["Shift_BreakEndTime2"].ToString() != string.Empty)
                                        {
                                            FromSHiftDate = (Convert.ToDateTime(dsShift.Tables[0].Rows[0]["Shift_BreakStartTime2"].ToString())).TimeOfDay;
                                            EndSHiftDate = (Convert.ToDateTime(dsShift.Tables[0].Rows[0]["Shift_BreakEndTime2"].ToString())).TimeOfDay;
                                            TSBreak2Hours = EndSHiftDate.Subtract(FromSHiftDate);

                                        }

                                        if (dsShift.Tables[0].Rows[0]["Shift_BreakStartTime3"] != DBNull.Value && dsShift.Tables[0].Rows[0]["Shift_BreakStartTime3"].ToString() != string.Empty
                                            && dsShift.Tables[0].Rows[0]["Shift_BreakEndTime3"] != DBNull.Value && dsShift.Tables[0].Rows[0]["Shift_BreakEndTime3"].ToString() != string.Empty)
                                        {
                                            FromSHiftDate = (Convert.ToDateTime(dsShift.Tables[0].Rows[0]["Shift_BreakStartTime3"].ToString())).TimeOfDay;
                                            EndSHiftDate = (Convert.ToDateTime(dsShift.Tables[0].Rows[0]["Shift_BreakEndTime3"].ToString())).TimeOfDay;
                                            TSBreak3Hours = EndSHiftDate.Subtract(FromSHiftDate);
                                        }


                                        // If Shift Belongs to Two Different Dates, then apply Logic

                                        if (DateTime.Parse(ShiftTimeFrom).Hour >= 12 && DateTime.Parse(ShiftTimeEnd).Hour < 12)
                                        {
                                            if (Break1StartTimeStr != string.Empty && DateTime.Parse(Break1StartTimeStr).Hour < 12)
                                            {
                                                Break1StartTime = Break1StartTime.AddDays(1);
                                            }

                                            if (Break2StartTimeStr != string.Empty && DateTime.Parse(Break2StartTimeStr).Hour < 12)
                                            {
                                                Break2StartTime = Break2StartTime.AddDays(1);
                                            }

                                            if (Break3StartTimeStr != string.Empty && DateTime.Parse(Break3StartTimeStr).Hour < 12)
                                            {
                                                Break3StartTime = Break3StartTime.AddDays(1);
                                            }

                                            if (Break1EndTimeStr != string.Empty && DateTime.Parse(Break1EndTimeStr).Hour < 12)
                                            {
                                                Break1EndTime = Break1EndTime.AddDays(1);
                                            }

                                            if (Break2EndTimeStr != string.Empty && DateTime.Parse(Break2EndTimeStr).Hour < 12)
                                            {
                                                Break2EndTime = Break2EndTime.AddDays(1);
                                            }

                                            if (Break3EndTimeStr != string.Empty && DateTime.Parse(Break3EndTimeStr).Hour < 12)
                                            {
                                                Break3EndTime = Break3EndTime.AddDays(1);
                                            }
                                        }

                                        // For each break, three patterns count as spanning it:
                                        // strictly around it, starting before it and ending at its
                                        // end, or starting at its start and ending after it. For
                                        // example, 13:00 to 16:00 spans a 14:00 to 14:30 break.
                                        if (Break1StartTimeStr != string.Empty && Break1EndTimeStr != string.Empty)
                                        {
                                            if (DateTime.Parse(FromTime) < Break1StartTime && DateTime.Parse(EndTime) > Break1EndTime)
                                            {
                                                blnCheckBreak = true;
                                            }
                                            if (DateTime.Parse(FromTime) < Break1StartTime && DateTime.Parse(EndTime) == Break1EndTime)
                                            {
                                                blnCheckBreak = true;
                                            }
                                            if (DateTime.Parse(FromTime) == Break1StartTime && DateTime.Parse(EndTime) > Break1EndTime)
                                            {
                                                blnCheckBreak = true;
                                            }

                                            // blnCheckBreak is shared by all three blocks, so once
                                            // an earlier break is spanned, the inside-break tests
                                            // for this and later breaks are skipped.
                                            if (blnCheckBreak == false)
                                            {
                                                // An endpoint strictly inside the break, such as
                                                // starting at 14:10 for a 14:00 to 14:30 break,
                                                // marks the permission as not allowed.
                                                if (DateTime.Parse(FromTime) > Break1StartTime && DateTime.Parse(FromTime) < Break1EndTime)
                                                {
                                                    blnBreak_NotAllow = true;
                                                }
                                                if (DateTime.Parse(EndTime) > Break1StartTime && DateTime.Parse(EndTime) < Break1EndTime)
                                                {
                                                    blnBreak_NotAllow = true;
                                                }
                                                // A permission equal to the break itself falls under
                                                // no spanning pattern and is rejected as well.
                                                if (DateTime.Parse(FromTime) == Break1StartTime && DateTime.Parse(EndTime) == Break1EndTime)
                                                {
                                                    blnBreak_NotAllow = true;
                                                }
                                            }
                                        }

                                        // Same spanning and inside-break rules as break 1, applied
                                        // to break 2.
                                        if (Break2StartTimeStr != string.Empty && Break2EndTimeStr != string.Empty)
                                        {
                                            if (DateTime.Parse(FromTime) < Break2StartTime && DateTime.Parse(EndTime) > Break2EndTime)
                                            {
                                                blnCheckBreak = true;
                                            }
                                            if (DateTime.Parse(FromTime) < Break2StartTime && DateTime.Parse(EndTime) == Break2EndTime)
                                            {
                                                blnCheckBreak = true;
                                            }
                                            if (DateTime.Parse(FromTime) == Break2StartTime && DateTime.Parse(EndTime) > Break2EndTime)
                                            {
                                                blnCheckBreak = true;
                                            }

                                            if (blnCheckBreak == false)
                                            {
                                                if (DateTime.Parse(FromTime) > Break2StartTime && DateTime.Parse(FromTime) < Break2EndTime)
                                                {
                                                    blnBreak_NotAllow = true;
                                                }
                                                if (DateTime.Parse(EndTime) > Break2StartTime && DateTime.Parse(EndTime) < Break2EndTime)
                                                {
                                                    blnBreak_NotAllow = true;
                                                }
                                                if (DateTime.Parse(FromTime) == Break2StartTime && DateTime.Parse(EndTime) == Break2EndTime)
                                                {
                                                    blnBreak_NotAllow = true;
                                                }
                                            }
                                        }


                                        // Same rules again for break 3.
                                        if (Break3StartTimeStr != string.Empty && Break3EndTimeStr != string.Empty)
                                        {
                                            if (DateTime.Parse(FromTime) < Break3StartTime && DateTime.Parse(EndTime) > Break3EndTime)
                                            {
                                                blnCheckBreak = true;
                                            }
                                            if (DateTime.Parse(FromTime) < Break3StartTime && DateTime.Parse(EndTime) == Break3EndTime)
                                            {
                                                blnCheckBreak = true;
                                            }
                                            if (DateTime.Parse(FromTime) == Break3StartTime && DateTime.Parse(EndTime) > Break3EndTime)
                                            {
                                                blnCheckBreak = true;
                                            }

                                            if (blnCheckBreak == false)
                                            {
                                                if (DateTime.Parse(FromTime) > Break3StartTime && DateTime.Parse(FromTime) < Break3EndTime)
                                                {
                                                    blnBreak_NotAllow = true;
                                                }

                                                if (DateTime.Parse(EndTime) > Break3StartTime && DateTime.Parse(EndTime) < Break3EndTime)
                                                {
                                                    blnBreak_NotAllow = true;
                                                }

                                                if (DateTime.Parse(FromTime) == Break3StartTime && DateTime.Parse(EndTime) == Break3EndTime)
                                                {
                                                    blnBreak_NotAllow = true;
                                                }
                                            }
                                        }

                                        // Only the breaks that the permission spans are deducted.
                                        if (!(DateTime.Parse(FromTime) <= Break1StartTime && DateTime.Parse(EndTime) >= Break1EndTime)) TSBreak1Hours = TimeSpan.Zero;
                                        // An unset break keeps the default DateTime minimum as its
                                        // start, so the condition fails and its length is zeroed
                                        // as well.
                                        if (!(DateTime.Parse(FromTime) <= Break2StartTime && DateTime.Parse(EndTime) >= Break2EndTime)) TSBreak2Hours = TimeSpan.Zero;
                                        if (!(DateTime.Parse(FromTime) <= Break3StartTime && DateTime.Parse(EndTime) >= Break3EndTime)) TSBreak3Hours = TimeSpan.Zero;

                                        // This check comes after all three breaks have been
                                        // examined, so any one break touched by an endpoint
                                        // rejects the whole permission.
                                        if (blnBreak_NotAllow == true)
                                        {
                                            Response.Clear();
                                            Response.Write("InBetweenBreakHours");
                                            Response.End();
                                            return;
                                        }

                                        String UseFromDate = string.Empty;
                                        // A five-character shift time is read as "HH:mm" and given
                                        // a designator: "00:15" becomes "12:15 AM", "09:00"
                                        // becomes "09:00 AM", and "14:30" becomes "14:30 PM".
                                        if (ShiftTimeFrom.Length == 5)
                                        {
                                            UseFromDate = ShiftTimeFrom.Substring(0, 2);
                                            if (Convert.ToInt32(UseFromDate) < 12)
                                            {
                                                if (Convert.ToInt32(UseFromDate) == 0)
                                                {
                                                    ShiftTimeFrom = "12:" + ShiftTimeFrom.Substring(3, 2) + " " + "AM";
                                                }
                                                else
                                                {
                                                    ShiftTimeFrom = ShiftTimeFrom + " " + "AM";
                                                }
                                            }
                                            else
                                            {
                                                ShiftTimeFrom = ShiftTimeFrom + " " + "PM";
                                            }
                                        }

                                        String UseEndDate = string.Empty;
                                        // The shift end gets the same designator treatment, so
                                        // both ends can be compared by their AM or PM suffix.
                                        if (ShiftTimeEnd.Length == 5)
                                        {
                                            UseEndDate = ShiftTimeEnd.Substring(0, 2);
                                            if (Convert.ToInt32(UseEndDate) < 12)
                                            {
                                                if (Convert.ToInt32(UseEndDate) == 0)
                                                {
                                                    ShiftTimeEnd = "12:" + ShiftTimeEnd.Substring(3, 2) + " " + "AM";
                                                }
                                                else
                                                {
                                                    ShiftTimeEnd = ShiftTimeEnd + " " + "AM";
                                                }
                                            }
                                            else
                                            {
                                                ShiftTimeEnd = ShiftTimeEnd + " " + "PM";
                                            }
                                        }

                                        String ShiftDateFrom = Convert.ToString(strShiftDate) + " " + ShiftTimeFrom;
                                        String ShiftDateEnd = string.Empty;

                                        String ShiftTimeFrom12HrStr = "";
                                        String ShiftTimeEnd12HrStr = "";

                                        // Characters 6 and 7 are the designator only in the "hh:mm
                                        // tt" shape produced above, which the Substring calls rely
                                        // on.
                                        ShiftTimeFrom12HrStr = ShiftTimeFrom.Substring(6, 2);
                                        ShiftTimeEnd12HrStr = ShiftTimeEnd.Substring(6, 2);

                                        // A shift going from PM to AM ends on the next day; for
                                        // example, 22:00 to 06:00 ends at 06:00 on the day after
                                        // the permission date.
                                        if (ShiftTimeFrom12HrStr == "PM" && ShiftTimeEnd12HrStr == "AM")
                                        {
                                            DateTime DT = DateTime.Parse(strShiftDate).AddDays(1);
                                            ShiftDateEnd = Convert.ToString(DT.ToShortDateString()) + " " + ShiftTimeEnd;
                                        }

                                        else
                                        {
                                            ShiftDateEnd = Convert.ToString(strShiftDate) + " " + ShiftTimeEnd;
                                        }

                                        PShiftFromDate = DateTime.Parse(ShiftDateFrom);

                                        // A full-day shift extends the allowed window by one more
                                        // day beyond the computed end.
                                        if (blnIs24HoursShift == true)
                                        {
                                            DateTime DTShiftDateEnd = DateTime.Parse(ShiftDateEnd);
                                            PShiftEndDate = DTShiftDateEnd.AddDays(1);

                                        }
                                        else
                                        {
                                            PShiftEndDate = DateTime.Parse(ShiftDateEnd);

                                        }

                                        // Both ends of the permission must lie within the shift
                                        // window, inclusive of its bounds; either one outside
                                        // gives "InValidHours".
                                        if (DTFromTime < PShiftFromDate || DTFromTime > PShiftEndDate)
                                        {
                                            Response.Clear();
                                            Response.Write("InValidHours");
                                            Response.End();
                                            return;
                                        }

                                        if (DTEndTime < PShiftFromDate || DTEndTime > PShiftEndDate)
                                        {
                                            Response.Clear();
                                            Response.Write("InValidHours");
                                            Response.End();
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            Response.Clear();
                            Response.Write("ShiftNotAllocated");
                            Response.End();
                            return;
                        }
                    }
                }
            }
            #endregion
        }

        // Maximum No.of Hours
        string gstrHours = result.ToString();
        // The span is under a day here, so ToString gives "hh:mm:ss", and cutting at the last
        // colon leaves "hh:mm"; for example, 02:30:00 becomes "02:30".
        Int32 i = gstrHours.LastIndexOf(':');
        String FinalRes = gstrHours.Remove(i);

        // The policy is read for the employee id held in session, not for the EmpID taken from the
        // query string.
        ds_MaxNoOfHours = objPermissionEventData.GetMaxNoOfHours_ByLeavePolicy(Convert.ToInt32(Session.Contents["EmpAutoId"]));

        if (ds_MaxNoOfHours.Tables[0].Rows.Count != 0)
        {
            // Each row overwrites MaxPermitHours, so the last row's value is the one returned.
            foreach (DataRow dr in ds_MaxNoOfHours.Tables[0].Rows)
            {
                if (dr["Permission_MaxHrs_Month"] != null)
                {
                    MaxPermitHours = Convert.ToString(dr["Permission_MaxHrs_Month"]);
                }
            }
        }
        // Clears anything buffered before the single result line is written.
        Response.Clear();

        if (blnCheckBreak == true)
        {

            // Only the breaks left non-zero above are subtracted; for example, 03:00:00 minus a
            // 00:30:00 break gives 02:30:00, written as "02:30,InBetweenBreakHours_DeductHours".
            result = result.Subtract(TSBreak1Hours + TSBreak2Hours + TSBreak3Hours);

            String strRes = result.ToString();
            Int32 RI = strRes.LastIndexOf(':');
            String RFinalRes = strRes.Remove(RI);

            Response.Write(RFinalRes + "," + "InBetweenBreakHours_DeductHours");
        }
        else
        {
            // Without a spanned break, the raw span is returned with the policy maximum; for
            // example, "02:30,<max hours>".
            Response.Write(FinalRes + "," + MaxPermitHours);
        }

        Response.End();
    }

    /// <summary>
    /// Walks each day from the first date to the second, inclusive, and sets the shared flag when
    /// any day is a holiday or an additional week off. It depends on EmpID and gstrSwipeCardNo
    /// having been filled by Page_Load, and returns the flag, which is 0 or 1.
    /// </summary>
    public Int32 CheckDays(string FromTime, string EndTime)
    {
        // Reloaded from session, although nothing in this method reads it afterwards.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        DateTime Date1 = DateTime.Parse(FromTime);
        DateTime Date2 = DateTime.Parse(EndTime);
        for (DateTime date = Date1; date <= Date2; date = date.AddDays(1))
        {
            Int32 intShiftId = 0;

            DataTable dtbl = new DataTable();
            // The temporary shift is taken first; the permanent shift is consulted only when no
            // temporary id was found.
            dtbl = objShiftExchangeEventData.SelectTemporaryShiftId(EmpID, date.Year.ToString(), date.Month.ToString(), date.Day.ToString());
            DataTable dtblPermanent = new DataTable();
            dtblPermanent = objShiftExchangeEventData.SelectPermanentShiftId(EmpID, date.Year.ToString(), date.Month.ToString(), date.Day.ToString());
            if (dtbl.Rows.Count > 0 && dtbl.Rows[0][0] != DBNull.Value)
            {
                intShiftId = int.Parse(dtbl.Rows[0][0].ToString());
            }
            if (intShiftId == 0 && dtblPermanent.Rows.Count > 0 && dtblPermanent.Rows[0][0] != DBNull.Value)
            {
                intShiftId = int.Parse(dtblPermanent.Rows[0][0].ToString());
            }

            Int32 intGetHourNoOfDays = 0;
            // An additional week off on this day overrides the shift id with -1, which counts the
            // same as a holiday below.
            intGetHourNoOfDays = CheckAdditionalWeekOff(date, gstrSwipeCardNo);
            if (intGetHourNoOfDays == 1)
            {
                intShiftId = -1;
            }
            DataTable dt = new DataTable();
            dt = objHolidayEventData.CheckDateForHoliday(date.ToShortDateString(), EmpID);
            // Any holiday row or the -1 marker sets the flag; it is never reset, so one matching
            // day is enough.
            if (dt.Rows.Count > 0 || intShiftId == -1)
            {
                gintWeeklyOffHolidayCount = 1;
            }
        }
        // Returns the field, so the result also reflects any earlier call in the same request.
        return gintWeeklyOffHolidayCount;
    }

    /// <summary>
    /// Returns 1 when the date matches one of the employee's configured additional week offs, given
    /// as a weekday and a week of the month, and 0 otherwise. Each row is tested independently, so
    /// any one match is enough.
    /// </summary>
    public Int32 CheckAdditionalWeekOff(DateTime dtmDate, String EmployeeId)
    {
        int result = 0;
        try
        {
            int intDay = 0;
            int intWeek = 0;
            String strVal = "NE";
            DataTable dt = new DataTable();
            dt = objMonthClosure.GetAdditionalWeekOff(EmployeeId, dtmDate.ToShortDateString());

            // If Additional WeekOff for Employee 
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // The weekday is numbered by GetWeekDay, with Sunday as 1 through Saturday as
                    // 7; an unknown name gives 0, and that row is skipped.
                    if (dr["Addl_WeekOff_Day"] != DBNull.Value && dr["Addl_WeekOff_Day"].ToString() != string.Empty)
                        intDay = GetWeekDay(dr["Addl_WeekOff_Day"].ToString());
                    if (dr["Addl_WeekOff_Week"] != DBNull.Value && dr["Addl_WeekOff_Week"].ToString() != string.Empty)
                    {
                        String str = dr["Addl_WeekOff_Week"].ToString();
                        // Only these exact phrases set a week from 1 to 5; any other text leaves
                        // intWeek unchanged from an earlier row, or at 0.
                        if (str == "First Week")
                            intWeek = 1;
                        else if (str == "Second Week")
                            intWeek = 2;
                        else if (str == "Third Week")
                            intWeek = 3;
                        else if (str == "Fourth Week")
                            intWeek = 4;
                        else if (str == "Fifth Week")
                            intWeek = 5;
                    }
                    if (intWeek != 0 && intDay != 0)
                    {
                        // The first day of the date's month, written month first and parsed under
                        // the current culture.
                        string strDate = dtmDate.Month + "/01" + "/" + dtmDate.Year;
                        DateTime dtmFDate = DateTime.Parse(strDate);
                        string WeekDayStr = dtmFDate.DayOfWeek.ToString();
                        int WeekDay = GetWeekDay(WeekDayStr);
                        // Days from the 1st to the first occurrence of the target weekday. If the
                        // 1st is a Wednesday (4) and the target is Friday (6): (4 + 1) % 7 = 5,
                        // then (7 - 5) % 7 = 2, so the first Friday is the 3rd; "Second Week" adds
                        // 7 to give the 10th.
                        int AStep1 = (7 - ((WeekDay + (7 - intDay)) % 7)) % 7;
                        // A fifth-week result can run past the end of the month; it then never
                        // equals a date in that month, so no match is recorded.
                        DateTime dtmGetdate = dtmFDate.AddDays(AStep1 + (intWeek - 1) * 7);
                        if (dtmGetdate == dtmDate)
                            strVal = "E";
                    }
                }
            }
            if (strVal == "E")
                result = 1;
            else
                result = 0;
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return result;
    }

    /// <summary>
    /// Maps English day names to 1 for Sunday through 7 for Saturday; any other text, including
    /// different casing, returns 0. The names match DayOfWeek.ToString() output, which
    /// CheckAdditionalWeekOff relies on when it numbers the first day of the month.
    /// </summary>
    public Int32 GetWeekDay(string WeekDayName)
    {
        Int32 WeekDay = 0;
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
}
