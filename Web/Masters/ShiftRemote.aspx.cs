/*
 * Computes worked time for a shift from clock times passed in the query string, and answers with
 * plain text instead of a rendered page. On the first (non-postback) load, Page_Load puts every
 * time into the "hh:mm tt" form. The first-half calculator, and for a split shift the second-half
 * calculator, then fill the shared minute totals in totalFHHours and totalSHHours. The break
 * checks subtract each break lying inside a half from that half's total, or stop with the text
 * InvalidBreakTime. FindWorkingHours runs last and writes the halves and their sum as HH:MM
 * values; the methods share state only through instance fields, so this call order matters.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Masters_ShiftRemote : Base.BasePage
{    
    ShiftEvenData objShift = new ShiftEvenData();
    
    /// <summary>
    /// Parsed start and end of whichever half is being measured; the first-half and second-half
    /// calculators both overwrite these, so they hold meaningful values only during one of those
    /// calls.
    /// </summary>
    DateTime dt_ShiftIn, dt_Shiftout;
    DateTime dt_ShitBin1, dt_ShiftBout1;
    DateTime dt_ShiftBin2, dt_ShiftBout2;
    DateTime dt_ShiftBin3, dt_ShiftBout3;

    /// <summary>
    /// Hour (0–23, from DateTime.Hour) and minute parts of the half being measured; in the
    /// overnight case the calculators shift the hour fields by 12 before turning them into minutes.
    /// </summary>
    int Shiftinhr;
    int shiftinmin;
    int Shiftouthr;
    int shiftoutmin;
    int totalHorus;
    /// <summary>
    /// Whole-hour gap between the adjusted end and start hours, used only to choose how minutes are
    /// computed: positive means full minute subtraction, zero means both times share an hour,
    /// negative leaves the half's total untouched.
    /// </summary>
    int diff;
    int TotalBreakHrs;
    int BrkTime1inhr;
    int BrkTime1inmin;
    int BrkTime1outhr;
    int BrkTime1outmin;
    int BrkTime2inhr;
    int BrkTime2inmin;
    int BrkTime2outhr;
    int BrkTime2outmin;
    int BrkTime3inhr;
    int BrkTime3inmin;
    int BrkTime3outhr;
    int BrkTime3outmin;

    /// <summary>
    /// Worked minutes for the first half (or the whole shift when straight), reduced by each break
    /// inside it; FindWorkingHours treats 0 as no value for this half.
    /// </summary>
    int totalFHHours;
    /// <summary>
    /// Worked minutes for the second half of a split shift, reduced the same way; stays 0 for a
    /// straight shift.
    /// </summary>
    int totalSHHours;

    string Shiftin;
    string Shiftout;
    string BreakHrs;
    /// <summary>
    /// Break times as "hh:mm tt" strings; one left null because its parameter was empty is skipped
    /// by FindTotalBreakTime, which tests only for null.
    /// </summary>
    string BStartTime1;
    string BEndTime1;
    string BStartTime2;
    string BEndTime2;
    string BStartTime3;
    string BEndTime3;
    /// <summary>
    /// Two-letter AM/PM designators read from index 6 of a "hh:mm tt" string; shared scratch for
    /// the half calculators and FindEndTimeDate.
    /// </summary>
    string TempOutTime;
    string TempInTime;
    
    /// <summary>
    /// Half boundaries as "hh:mm tt"; for a straight shift FHStart/FHEnd are copied from
    /// Shiftin/Shiftout and the second-half pair stays null.
    /// </summary>
    string FHStart;
    string SHStart;
    string FHEnd;
    string SHEnd;

    TimeSpan tsBreak1;
    TimeSpan tsBreak2;
    TimeSpan tsBreak3;
    /// <summary>
    /// Lump-sum break in minutes for a straight shift, e.g. BreakHrs "1:30" becomes 90.
    /// </summary>
    int intbreakhrsMins = 0;
    /// <summary>
    /// True when the query string marks the shift as one continuous block with a lump-sum break,
    /// rather than two halves with individual break times.
    /// </summary>
    bool ckbStaightShift = false;
    

    /// <summary>
    /// The calculation runs only on the first request, not on postbacks, and ends in
    /// FindWorkingHours or InvalidBreakTimeErrorMsg, both of which write plain text and end the
    /// response.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        if (!Page.IsPostBack)
        {
            if (Convert.ToString(Request.QueryString["ckbStaightShift"]) != "")
            {
                // Must be read before the branches below, which choose between split-shift and
                // straight-shift handling; Convert.ToBoolean accepts "true" or "false" in any case
                // and throws FormatException for other text.
                ckbStaightShift = Convert.ToBoolean(Request.QueryString["ckbStaightShift"]);
            }
            if (Convert.ToString(Request.QueryString["BreakHrs"]) != "")
            {
                BreakHrs = Convert.ToString(Request.QueryString["BreakHrs"]);
                // Only the first two colon-separated parts count, so "1:30" gives 1*60 + 30 = 90
                // minutes, while a value without a colon leaves the total at 0.
                string[] bhrs = BreakHrs.Split(':');
                if (bhrs.Length > 1 && bhrs[0] != null && bhrs[1] != null)
                {
                    intbreakhrsMins = (Convert.ToInt16(bhrs[0]) * 60) + (Convert.ToInt16(bhrs[1]));
                }
            }
            if (Convert.ToString(Request.QueryString["Shiftin"]) != "")
            {
                // Reformatting fixes the layout the later code relies on: two-digit hour, colon,
                // two-digit minute, space, then the AM/PM designator at index 6, so "21:05"
                // becomes "09:05 PM".
                Shiftin = Convert.ToDateTime(Request.QueryString["Shiftin"]).ToString("hh:mm tt");
            }
            if (Request.QueryString["Shiftout"].ToString() != "")
            {
                Shiftout = Convert.ToDateTime(Request.QueryString["Shiftout"]).ToString("hh:mm tt");                
            }
            // A split shift reads up to three breaks and both halves separately; a straight shift
            // skips them and measures the whole shift as the first half.
            if (!ckbStaightShift)
            {
                if (Convert.ToString(Request.QueryString["BStartTime1"]) != "") 
                {
                    BStartTime1 = Convert.ToDateTime(Request.QueryString["BStartTime1"]).ToString("hh:mm tt");
                }
                if (Convert.ToString(Request.QueryString["BEndTime1"]) != "")
                {
                    BEndTime1 = Convert.ToDateTime(Request.QueryString["BEndTime1"]).ToString("hh:mm tt");                
                }
                if (Convert.ToString(Request.QueryString["BStartTime2"]) != "")
                {
                    BStartTime2 = Convert.ToDateTime(Request.QueryString["BStartTime2"]).ToString("hh:mm tt");
                }
                if (Convert.ToString(Request.QueryString["BEndTime2"]) != "")
                {
                    BEndTime2 = Convert.ToDateTime(Request.QueryString["BEndTime2"]).ToString("hh:mm tt");
                }
                if (Convert.ToString(Request.QueryString["BStartTime3"]) != "")
                {
                    BStartTime3 = Convert.ToDateTime(Request.QueryString["BStartTime3"]).ToString("hh:mm tt");
                }
                if (Convert.ToString(Request.QueryString["BEndTime3"]) != "")
                {
                    BEndTime3 = Convert.ToDateTime(Request.QueryString["BEndTime3"]).ToString("hh:mm tt");
                }
                    
                //First Half
                if (Convert.ToString(Request.QueryString["FHStart"]) != "")
                {
                    FHStart = Convert.ToDateTime(Request.QueryString["FHStart"]).ToString("hh:mm tt");
                }
                if (Convert.ToString(Request.QueryString["FHEnd"]) != "")
                {
                    FHEnd = Convert.ToDateTime(Request.QueryString["FHEnd"]).ToString("hh:mm tt");
                }
                
                //Second Half
                if (Convert.ToString(Request.QueryString["SHStart"]) != "")
                {
                    SHStart = Convert.ToDateTime(Request.QueryString["SHStart"]).ToString("hh:mm tt");
                }
                if (Convert.ToString(Request.QueryString["SHEnd"]) != "")
                {
                    SHEnd = Convert.ToDateTime(Request.QueryString["SHEnd"]).ToString("hh:mm tt");
                }                
            }
            else
            {
                // Straight shift: the shift bounds become the first half, which is the only path
                // where Shiftin and Shiftout feed the calculation.
                FHStart = Shiftin;
                FHEnd = Shiftout;
            }

            // Must run before the break checks, because they subtract break minutes from
            // totalFHHours.
            FindFirstHalfWorkHrs();

            if (!ckbStaightShift)
            {
                // The second-half total is computed before the breaks so CheckBreakTimeSecondHalf
                // has a total to reduce.
                FindSecondHalfWorkHrs();
                // An invalid break ends the response here, before FindWorkingHours can write any
                // hours.
                FindTotalBreakTime();
            }
            else
            {
                // Deducts the lump-sum break, e.g. 09:00 AM to 06:00 PM gives 540 minutes and
                // BreakHrs "1:00" leaves 480; a non-positive span is reported as 0 instead of
                // being reduced.
                totalFHHours = (totalFHHours > 0 ? totalFHHours - intbreakhrsMins : 0);
            }

            //After FirstHalfHours and SecondHalfHours finded calculate total hours worked
            FindWorkingHours();
        }
    }

    /// <summary>
    /// Turns the first half's bounds into worked minutes in totalFHHours, doing nothing when either
    /// bound is null or empty; the AM/PM designators decide whether the span crosses midnight.
    /// </summary>
    private void FindFirstHalfWorkHrs()
    {
        //Find FirstHalf Time Hours and Minutes        
        if (FHStart != null && FHEnd != null && FHStart != "" && FHEnd != "")
        {
            dt_ShiftIn = Convert.ToDateTime(FHStart);
            dt_Shiftout = Convert.ToDateTime(FHEnd);

            Shiftinhr = dt_ShiftIn.Hour;
            shiftinmin = dt_ShiftIn.Minute;
            Shiftouthr = dt_Shiftout.Hour;
            shiftoutmin = dt_Shiftout.Minute;

            // The comparisons below assume the current culture's designators are "AM" and "PM", as
            // written by the "tt" format in Page_Load.
            TempOutTime = FHEnd.Substring(6, 2);
            TempInTime = FHStart.Substring(6, 2);

            if ((TempOutTime == "AM") && (TempInTime == "PM"))
            {
                //To get diff for time ending with AM and time ending with PM                
                diff = ((Shiftouthr + 12) - (Shiftinhr - 12));

                // Moving the end forward and the start back by 12 hours keeps their gap and
                // removes the midnight wrap; e.g. 11:30 PM to 12:15 AM turns hours 23 and 0 into
                // 11 and 12, giving 735 - 690 = 45 minutes.
                Shiftouthr = Shiftouthr + 12;
                Shiftinhr = Shiftinhr - 12;
            }
            else if ((TempOutTime == "PM") && (TempInTime == "AM"))
            {
                //To get diff for time ending with AM and time ending with PM
                diff = (Shiftouthr - Shiftinhr);
            }
            else if ((TempOutTime == "AM") && (TempInTime == "AM"))
            {
                //To get diff for time ending with AM and time ending with AM
                diff = Shiftouthr - Shiftinhr;
            }
            else if ((TempOutTime == "PM") && (TempInTime == "PM"))
            {
                //To get diff for time ending with PM and time ending with PM
                diff = Shiftouthr - Shiftinhr;
            }

            // A positive gap uses full minute arithmetic, e.g. 09:00 AM to 05:30 PM gives 17*60+30
            // - 9*60 = 510; equal hours use only the minute parts, so 09:10 to 09:50 gives 40; a
            // negative gap leaves totalFHHours unchanged.
            if (diff > 0)
            {
                totalFHHours = ((Shiftouthr * 60 + shiftoutmin) - (Shiftinhr * 60 + shiftinmin));
            }
            else if (diff == 0)
            {
                totalFHHours = (shiftoutmin - shiftinmin);                
            }
        }
    }

    /// <summary>
    /// Same calculation applied to SHStart/SHEnd and stored in totalSHHours; it reuses the shared
    /// hour, minute, designator and diff fields, overwriting what the first half left there.
    /// </summary>
    private void FindSecondHalfWorkHrs()
    {
        //Find SecondHalf Time Hours and Minutes        
        if(SHStart != null && SHEnd != null && SHStart != "" && SHEnd != "")
        {
            dt_ShiftIn = Convert.ToDateTime(SHStart);
            dt_Shiftout = Convert.ToDateTime(SHEnd);

            Shiftinhr = dt_ShiftIn.Hour;
            shiftinmin = dt_ShiftIn.Minute;
            Shiftouthr = dt_Shiftout.Hour;
            shiftoutmin = dt_Shiftout.Minute;

            TempOutTime = SHEnd.Substring(6, 2);
            TempInTime = SHStart.Substring(6, 2);

            if ((TempOutTime == "AM") && (TempInTime == "PM"))
            {
                //To get diff for time ending with AM and time ending with PM                
                diff = ((Shiftouthr + 12) - (Shiftinhr - 12));

                Shiftouthr = Shiftouthr + 12;
                Shiftinhr = Shiftinhr - 12;
            }
            else if ((TempOutTime == "PM") && (TempInTime == "AM"))
            {
                //To get diff for time ending with AM and time ending with PM
                diff = (Shiftouthr - Shiftinhr);
            }
            else if ((TempOutTime == "AM") && (TempInTime == "AM"))
            {
                //To get diff for time ending with AM and time ending with AM
                diff = Shiftouthr - Shiftinhr;
            }
            else if ((TempOutTime == "PM") && (TempInTime == "PM"))
            {
                //To get diff for time ending with PM and time ending with PM
                diff = Shiftouthr - Shiftinhr;
            }

            if (diff > 0)
            {
                totalSHHours = ((Shiftouthr * 60 + shiftoutmin) - (Shiftinhr * 60 + shiftinmin));
            }
            else if (diff == 0)
            {
                totalSHHours = (shiftoutmin - shiftinmin);
            }
        }
    }

    private void FindTotalhours(bool ckbStaightShift, int breakhrsMins)
    {
        if (!ckbStaightShift)
        {
            if (totalFHHours != 0 && totalSHHours != 0)
            {
                totalHorus = (totalFHHours + totalSHHours);
            }
        }
        else
        {
            totalFHHours = (totalFHHours - breakhrsMins);
        }
    }

    /// <summary>
    /// Sends every complete break (start and end both set) through both half checks; each check
    /// deducts only a break lying inside its own half. The cases run from three breaks down to one
    /// and together cover every combination, so a break with only one end set is ignored.
    /// </summary>
    private void FindTotalBreakTime()
    {
        //Three  Break is available
        if (BStartTime1 != null && BEndTime1 != null && BStartTime2 != null && BEndTime2 != null && BStartTime3 != null && BEndTime3 != null)                   
        {
            // For each break the first-half check runs before the second-half one, and whichever
            // rejects first ends the response.
            CheckBreakTimeFirstHalf(BStartTime1, BEndTime1);
            CheckBreakTimeSecondHalf(BStartTime1, BEndTime1);
            CheckBreakTimeFirstHalf(BStartTime2, BEndTime2);
            CheckBreakTimeSecondHalf(BStartTime2, BEndTime2);
            CheckBreakTimeFirstHalf(BStartTime3, BEndTime3);
            CheckBreakTimeSecondHalf(BStartTime3, BEndTime3);
        }
        //Two  Break is available
        else if (BStartTime1 != null && BEndTime1 != null && BStartTime2 != null && BEndTime2 != null)
        {
            CheckBreakTimeFirstHalf(BStartTime1, BEndTime1);
            CheckBreakTimeSecondHalf(BStartTime1, BEndTime1);
            CheckBreakTimeFirstHalf(BStartTime2, BEndTime2);
            CheckBreakTimeSecondHalf(BStartTime2, BEndTime2);
        }
        //Another  Two Break is available
        else if (BStartTime1 != null && BEndTime1 != null && BStartTime3 != null && BEndTime3 != null)
        {
            CheckBreakTimeFirstHalf(BStartTime1, BEndTime1);
            CheckBreakTimeSecondHalf(BStartTime1, BEndTime1);
            CheckBreakTimeFirstHalf(BStartTime3, BEndTime3);
            CheckBreakTimeSecondHalf(BStartTime3, BEndTime3);
        }
        //Another  Two Break is available
        else if (BStartTime2 != null && BEndTime2 != null && BStartTime3 != null && BEndTime3 != null)
        {
            CheckBreakTimeFirstHalf(BStartTime2, BEndTime2);
            CheckBreakTimeSecondHalf(BStartTime2, BEndTime2);
            CheckBreakTimeFirstHalf(BStartTime3, BEndTime3);
            CheckBreakTimeSecondHalf(BStartTime3, BEndTime3);
        }
        //One  Break is available
        else if (BStartTime1 != null && BEndTime1 != null)
        {
            CheckBreakTimeFirstHalf(BStartTime1, BEndTime1);
            CheckBreakTimeSecondHalf(BStartTime1, BEndTime1);
        }
        else if (BStartTime2 != null && BEndTime2 != null)
        {
            CheckBreakTimeFirstHalf(BStartTime2, BEndTime2);
            CheckBreakTimeSecondHalf(BStartTime2, BEndTime2);
        }
        else if (BStartTime3 != null && BEndTime3 != null)
        {
            CheckBreakTimeFirstHalf(BStartTime3, BEndTime3);
            CheckBreakTimeSecondHalf(BStartTime3, BEndTime3);
        }
        else
        {
            //Break not availbale
            TotalBreakHrs = 0;
        }
    }

    public void CheckBreakAvailable()
    {
        if ((BStartTime1 != null && BEndTime1 != null) || (BStartTime2 != null && BEndTime2 != null) || (BStartTime3 != null && BEndTime3 != null))
        {
            DateTime fhEndTime = DateTime.Parse(FHEnd);
            
            if (DateTime.Parse(SHStart).Subtract(fhEndTime).TotalMinutes <= 0)
            {
                InvalidBreakTimeErrorMsg();
            }
        }
    }

    /// <summary>
    /// All Calculation done in Here for FisrtHalf Break.
    /// </summary>
    private void CheckBreakTimeFirstHalf(string strBIn, string strBOut)    
    {
        int minTotal = 0;

        string stndEndTime = string.Empty;
        string ActEndTime = string.Empty;
        // Both the half and the break become DateTime values on today's date; FindEndTimeDate
        // moves an AM end after a PM start to the next day, so an overnight half or break gets a
        // positive length.
        DateTime StdDtStartTime = Convert.ToDateTime(FHStart);//shiftStartTime
        stndEndTime = FindEndTimeDate(FHStart, FHEnd);        
        DateTime StdDtEndTime = Convert.ToDateTime(stndEndTime);//shiftEndTime   
 
        DateTime ActDtStartTime = Convert.ToDateTime(strBIn);//breakIn
        ActEndTime = FindEndTimeDate(strBIn, strBOut);
        DateTime ActDtEndTime = Convert.ToDateTime(ActEndTime);//breakOut        
        
        TimeSpan ActBreakTime = ActDtEndTime.Subtract(ActDtStartTime);        

        // A break that ends at or before its start, e.g. 02:00 PM to 01:00 PM, is rejected. Every
        // branch below then applies two tests: a break covering the half's end (starting before
        // it, ending at or after it) is rejected, e.g. 12:30–01:30 PM against a half ending 01:00
        // PM; a break wholly inside the half is subtracted.
        if (ActBreakTime.TotalMinutes > 0)
        {
            //Break from shift actual start break time in minutes.
            minTotal = (ActBreakTime.Hours * 60 + ActBreakTime.Minutes);
            if (minTotal >= 0)
            {
                // In a half running from PM into the next morning, a break wholly in the AM
                // belongs to the next day, so it is moved forward to line up with the half's moved
                // end, e.g. half 10:00 PM–06:00 AM with break 02:00–02:30 AM.
                if ((FHStart.Substring(6) == "PM") && (FHEnd.Substring(6) == "AM"))
                {
                    if ((strBIn.Substring(6) == "AM") && (strBOut.Substring(6) == "AM"))
                    {
                        ActDtStartTime = ActDtStartTime.AddDays(1);
                        ActDtEndTime = ActDtEndTime.AddDays(1);

                        //Not break Time between ShiftTime
                        if ((StdDtEndTime > ActDtStartTime) && (StdDtEndTime <= ActDtEndTime))
                        {
                            //Break EndTime is Greater than the StdEndTime
                            InvalidBreakTimeErrorMsg();
                        }
                        // The break must start strictly after the half starts and before it ends,
                        // and must end strictly before the half ends; a break starting exactly at
                        // the half's start, or lying outside the half, is neither deducted nor
                        // rejected by this test.
                        if ((ActDtStartTime > StdDtStartTime) && (ActDtStartTime < StdDtEndTime) && (ActDtEndTime > StdDtStartTime))
                        {
                            if (ActDtEndTime < StdDtEndTime)
                            {
                                totalFHHours = (totalFHHours - (minTotal));
                            }
                            
                        }
                    }
                    else if ((strBIn.Substring(6) == "PM") && (strBOut.Substring(6) == "AM"))
                    {
                        //Not break Time between ShiftTime
                        if ((StdDtEndTime > ActDtStartTime) && (StdDtEndTime <= ActDtEndTime))
                        {
                            //Break EndTime is Greater than the StdEndTime
                            InvalidBreakTimeErrorMsg();
                        }
                        // A PM-to-AM break already had its end moved to the next day by
                        // FindEndTimeDate, so only the two tests are applied.
                        if ((ActDtStartTime > StdDtStartTime) && (ActDtStartTime < StdDtEndTime) && (ActDtEndTime > StdDtStartTime))
                        {
                            if (ActDtEndTime < StdDtEndTime)
                            {
                                totalFHHours = (totalFHHours - (minTotal));
                            }
                        }
                    }
                    else
                    {
                        //Not break Time between ShiftTime
                        if ((StdDtEndTime > ActDtStartTime) && (StdDtEndTime <= ActDtEndTime))
                        {
                            //Break EndTime is Greater than the StdEndTime
                            InvalidBreakTimeErrorMsg();
                        }
                        // Any other break in an overnight half, such as PM to PM, is compared on
                        // today's date without shifting.
                        if ((ActDtStartTime > StdDtStartTime) && (ActDtStartTime < StdDtEndTime) && (ActDtEndTime > StdDtStartTime))
                        {
                            if (ActDtEndTime < StdDtEndTime)
                            {
                                totalFHHours = (totalFHHours - (minTotal));
                            }
                        }
                    }
                }
                else
                {
                    //Not break Time between ShiftTime
                    if ((StdDtEndTime > ActDtStartTime) && (StdDtEndTime <= ActDtEndTime))
                    {
                        //Break EndTime is Greater than the StdEndTime
                        InvalidBreakTimeErrorMsg();
                    }
                    // A half that does not cross from PM to AM compares every time on today's
                    // date.
                    if ((ActDtStartTime > StdDtStartTime) && (ActDtStartTime < StdDtEndTime) && (ActDtEndTime > StdDtStartTime))
                    {
                        if (ActDtEndTime < StdDtEndTime)
                        {
                            // e.g. half 09:00 AM–01:00 PM (240 minutes) with break 11:00–11:15 AM
                            // leaves 225.
                            totalFHHours = (totalFHHours - (minTotal));
                        }
                    }
                }
            }
            else
            {
                InvalidBreakTimeErrorMsg();
            }
        }
        else
        {
            //Invalid Break Time
            InvalidBreakTimeErrorMsg();
        }
    }

    /// <summary>
    /// Mirrors the first-half check for SHStart/SHEnd and totalSHHours, but rejects a break that
    /// covers the second half's start (starting at or before it and ending after it) instead of one
    /// covering the half's end. A break exactly filling the gap between halves, e.g. first half
    /// ending 01:00 PM, second starting 02:00 PM, break 01:00–02:00 PM, passes both checks and is
    /// deducted from neither half.
    /// </summary>
    private void CheckBreakTimeSecondHalf(string strBIn, string strBOut)
    {
        int minTotal = 0;

        string stndEndTime = string.Empty;
        string ActEndTime = string.Empty;
        DateTime StdDtStartTime = Convert.ToDateTime(SHStart);
        stndEndTime = FindEndTimeDate(SHStart, SHEnd);        
        DateTime StdDtEndTime = Convert.ToDateTime(stndEndTime);//shiftEndTime

        DateTime ActDtStartTime = Convert.ToDateTime(strBIn);//breakIn
        ActEndTime = FindEndTimeDate(strBIn, strBOut);
        DateTime ActDtEndTime = Convert.ToDateTime(ActEndTime);//breakOut        

        TimeSpan ActBreakTime = ActDtEndTime.Subtract(ActDtStartTime);

        if (ActBreakTime.TotalMinutes > 0)
        {
            //Break from shift actual start break time in minutes.
            minTotal = (ActBreakTime.Hours * 60 + ActBreakTime.Minutes);
            if (minTotal >= 0)
            {
                if ((SHStart.Substring(6) == "PM") && (SHEnd.Substring(6) == "AM"))
                {
                    if ((strBIn.Substring(6) == "AM") && (strBOut.Substring(6) == "AM"))
                    {
                        // Same next-day shift as in the first-half check, for a second half
                        // running from PM into AM.
                        ActDtStartTime = ActDtStartTime.AddDays(1);
                        ActDtEndTime = ActDtEndTime.AddDays(1);

                        //Break always Starting after second shift started.
                        if (StdDtStartTime >= ActDtStartTime && StdDtStartTime < ActDtEndTime)
                        {
                            InvalidBreakTimeErrorMsg();                            
                        }
                        // Deducted only when the break lies strictly inside the second half, e.g.
                        // half 02:00–06:00 PM with break 04:00–04:30 PM reduces 240 minutes to
                        // 210.
                        if ((ActDtStartTime > StdDtStartTime) && (ActDtStartTime < StdDtEndTime) && (ActDtEndTime > StdDtStartTime))
                        {
                            if (ActDtEndTime < StdDtEndTime)
                            {
                                totalSHHours = (totalSHHours - (minTotal));
                            }

                        }
                    }
                    else if ((strBIn.Substring(6) == "PM") && (strBOut.Substring(6) == "AM"))
                    {
                        //Break always Starting after second shift started.
                        if (StdDtStartTime >= ActDtStartTime && StdDtStartTime < ActDtEndTime)
                        {
                            InvalidBreakTimeErrorMsg();
                        }
                        if ((ActDtStartTime > StdDtStartTime) && (ActDtStartTime < StdDtEndTime) && (ActDtEndTime > StdDtStartTime))
                        {
                            if (ActDtEndTime < StdDtEndTime)
                            {
                                totalSHHours = (totalSHHours - (minTotal));
                            }
                        }
                    }
                    else
                    {
                        //Break always Starting after second shift started.
                        if (StdDtStartTime >= ActDtStartTime && StdDtStartTime < ActDtEndTime)
                        {
                            InvalidBreakTimeErrorMsg();
                        }
                        if ((ActDtStartTime > StdDtStartTime) && (ActDtStartTime < StdDtEndTime) && (ActDtEndTime > StdDtStartTime))
                        {
                            if (ActDtEndTime < StdDtEndTime)
                            {
                                totalSHHours = (totalSHHours - (minTotal));
                            }
                        }
                    }
                }
                else
                {
                    //Break always Starting after second shift started.
                    if (StdDtStartTime >= ActDtStartTime && StdDtStartTime < ActDtEndTime)
                    {
                        InvalidBreakTimeErrorMsg();
                    }
                    if ((ActDtStartTime > StdDtStartTime) && (ActDtStartTime < StdDtEndTime) && (ActDtEndTime > StdDtStartTime))
                    {
                        if (ActDtEndTime < StdDtEndTime)
                        {
                            totalSHHours = (totalSHHours - (minTotal));
                        }
                    }
                }                
            }
            else
            {
                InvalidBreakTimeErrorMsg();
            }
        }
        else
        {
            //Invalid Break Time
            InvalidBreakTimeErrorMsg();            
        }
    }

    /// <summary>
    /// Invalid Break Time
    /// </summary>
    private void InvalidBreakTimeErrorMsg()
    {
        // Clearing drops buffered output so the client receives only the marker; Response.End then
        // stops the request in System.Web, so no later break check or hours output runs.
        Response.Clear();
        Response.Write("InvalidBreakTime");
        Response.End();
    }

    /// <summary>
    /// Formats each half's minutes and their sum as zero-padded HH:MM and writes them joined by
    /// "*"; a half with 0 minutes gives an empty field, so a straight shift of 480 minutes writes
    /// "08:00**08:00".
    /// </summary>
    private void FindWorkingHours()
    {
        string TotworkHrs = "";
        string TotworkHrsFH = "";
        string TotworkHrsSH = "";
        string TotworkHrs1 = "";

        //FirstHalf
        if (totalFHHours != 0)
        {            
            int j;
            int FirsthalfHours = totalFHHours;
            int FirsthalfTotHrs;
            int FirsthalfTotMin;
            string hrs;
            string mins;

            j = FirsthalfHours;
            // e.g. 225 minutes gives 3 and 45, written "03:45"; parts of 10 or more are not
            // padded, so 600 minutes gives "10:00".
            FirsthalfTotHrs = j / 60;
            FirsthalfTotMin = j % 60;
            if (FirsthalfTotHrs >= 10)
            {
                hrs = FirsthalfTotHrs.ToString();
            }
            else
            {
                hrs = "0" + FirsthalfTotHrs.ToString();
            }
            if (FirsthalfTotMin >= 10)
            {
                mins = ":" + FirsthalfTotMin.ToString();
            }
            else
            {
                mins = ":0" + FirsthalfTotMin.ToString();
            }

            TotworkHrsFH = hrs + mins;
        }

        //SecondHalf
        if (totalSHHours != 0)
        {
            int j1;
            int SecondhalfHours = totalSHHours;
            int SecondhalfTotHrs;
            int SecondhalfTotMin;
            string hrs;
            string mins;

            j1 = SecondhalfHours;
            SecondhalfTotHrs = j1 / 60;
            SecondhalfTotMin = j1 % 60;
            if (SecondhalfTotHrs >= 10)
            {
                hrs = SecondhalfTotHrs.ToString();
            }
            else
            {
                hrs = "0" + SecondhalfTotHrs.ToString();
            }
            if (SecondhalfTotMin >= 10)
            {
                mins = ":" + SecondhalfTotMin.ToString();
            }
            else
            {
                mins = ":0" + SecondhalfTotMin.ToString();
            }

            TotworkHrsSH = hrs + mins;
        }

        int TotalHitsTotHrs;
        int TotalHitsTotMin;
        // The total is summed from the already deducted halves, e.g. 225 + 240 = 465 minutes,
        // giving "07:45" and the response "03:45*04:00*07:45".
        int TotalHits = (totalFHHours + totalSHHours);
        TotalHitsTotHrs = TotalHits / 60;
        TotalHitsTotMin = TotalHits % 60;

        // Only a total whose hour part is exactly 24 (1440 to 1499 minutes) is rejected as
        // InvalidShiftTime; larger totals are formatted with as many hour digits as needed.
        if (TotalHitsTotHrs != 24)
        {
            string hrs;
            string mins;

            if (TotalHitsTotHrs >= 10)
            {
                hrs = TotalHitsTotHrs.ToString();
            }
            else
            {
                hrs = "0" + TotalHitsTotHrs.ToString();
            }
            if (TotalHitsTotMin >= 10)
            {
                mins = ":" + TotalHitsTotMin.ToString();
            }
            else
            {
                mins = ":0" + TotalHitsTotMin.ToString();
            }

            TotworkHrs1 = hrs + mins;

            // Clearing before writing makes the client receive only this text, not the page
            // markup.
            Response.Clear();
            TotworkHrs = TotworkHrsFH + "*" + TotworkHrsSH + "*" + TotworkHrs1;
            Response.Write(TotworkHrs);
            Response.End();
        }
        else
        {
            Response.Clear();
            Response.Write("InvalidShiftTime");
            Response.End();
        }
    }

    /// <summary>
    /// Returns the end unchanged unless it is AM after a PM start; then it is moved one day
    /// forward, e.g. start 10:00 PM and end 06:00 AM gives tomorrow at 06:00. The moved value comes
    /// back in the current culture's default DateTime.ToString() format, which the callers parse
    /// again with Convert.ToDateTime. It also overwrites the shared TempOutTime and TempInTime
    /// fields.
    /// </summary>
    private string FindEndTimeDate(string StartTime, string EndTime)
    {
        TempOutTime = EndTime.Substring(6, 2);
        TempInTime = StartTime.Substring(6, 2);

        if ((TempOutTime == "AM") && (TempInTime == "PM"))
        {
            //To get diff for time ending with AM and time ending with PM                
            DateTime stndate = DateTime.Parse(EndTime);
            EndTime = stndate.AddDays(1).ToString();
        }

        return EndTime;
    }
}
