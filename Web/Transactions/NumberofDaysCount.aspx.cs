/*
 * Answers a leave-application request with a short plain-text result. Page_Load reads dates,
 * half-day sessions, leave type and employee from the query string and runs a chain of
 * validations; the first one that fails writes a code such as "InvalidDate" or "ShiftNotAllocated"
 * and ends the request. When every check passes, CalculateNumberOfDaysApplied counts the inclusive
 * days, adjusts them for half-day sessions and, following the leave policy flags, adds or deducts
 * adjoining and intervening weekly offs and holidays before writing "days,flag,offcount". The
 * day-level helpers take a temporary shift before a permanent one and treat shift -1 or an
 * additional week-off match as a weekly off. Page_Load must run first, because it fills the shared
 * fields (dates, sessions, employee code and swipe card number) that every helper reads.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Transactions_NumberofDaysCount : Base.BasePage
{
    /// <summary>
    /// Set only when the query string carries a non-empty selLeaveType. Together with the session
    /// package id, it decides whether a leave that starts or ends on a weekly off is rejected.
    /// </summary>
    string selLeaveType = string.Empty;
    /// <summary>
    /// FromDate and ToDate hold the query dates after DateConvertion has applied the session date
    /// format. They are kept as strings and parsed again with DateTime.Parse wherever they are
    /// used.
    /// </summary>
    string FromDate;
    string ToDate;
    string Fromsession;
    string Tosession;
    string LeaveTypeId;
    string EmployeeId;
    string EmployeeCodeId;
    string gstrDateFormat;
    /// <summary>
    /// Used for additional week-off lookups by WeeklyOffChecking and by the calculation, so
    /// Page_Load must fill it before either runs.
    /// </summary>
    string gstrSwipeCardNo;
    string gstrDateOfJoining;
    /// <summary>
    /// Bounds of the configured leave year. Page_Load extends the upper bound by the session's
    /// successive-days allowance.
    /// </summary>
    DateTime YearSettingFromDate;
    DateTime YearSettingToDate;
    string gstrleavetypename;
    DataSet ds_LeavePolicyDetails = new DataSet();
    DataSet ds_EmployeeDetails = new DataSet();
    DataSet ds_WeeklyOff = new DataSet();

    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    ShiftExchangeEventData objShiftExchangeEventData = new ShiftExchangeEventData();
    HolidayEventData objHolidayEventData = new HolidayEventData();
    cls_Common objcls_Common = new cls_Common();
    MonthClosureEventData objMonthClosure = new MonthClosureEventData();
    PermissionEventData objPermissionEventData = new PermissionEventData();
    /// <summary>
    /// Second field of the success response. 1 and 2 mean a day was added on the start or end side
    /// for a weekly off, 5 and 6 the same for a holiday, 4 that intervening offs were counted and 3
    /// that offs were deducted. Later steps overwrite earlier values.
    /// </summary>
    int testvalue;
    /// <summary>
    /// Running count of weekly offs and holidays found inside the range, in days, and it can
    /// include half days. It starts at 0 for each request and becomes the third field of the
    /// success response.
    /// </summary>
    double gintWeeklyOffHoliday;
    int StartYear;
    int EndYear;
    int SuccessiveDays;
    int intlevelid;
    /// <summary>
    /// Stays 0 when the ApplicationYear query value is missing or empty, and then the
    /// application-year date check is skipped. The value 1 selects the "InvalidYear" code for the
    /// year-range test.
    /// </summary>
    int intApplicationYear;
    /// <summary>
    /// The validations run in a fixed order, and the first one that fails decides the code written.
    /// Each failure branch clears the response, writes its code and calls Response.End, which
    /// aborts the rest of the request, so later checks and the day count do not run.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The parent level from the session is passed only to the leave-policy date check below;
        // without it the level stays 0.
        if (Session["parentLevelId"] != null)
        {
            intlevelid = Convert.ToInt32(Session["parentLevelId"].ToString());
        }
        if (Request.QueryString["ApplicationYear"] != string.Empty && Request.QueryString["ApplicationYear"] != null)
        {
            intApplicationYear = Convert.ToInt32(Request.QueryString["ApplicationYear"].ToString());

        }

        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        FromDate = objcls_Common.DateConvertion(gstrDateFormat, Convert.ToString(Request.QueryString["FromDate"]));
        ToDate = objcls_Common.DateConvertion(gstrDateFormat, Convert.ToString(Request.QueryString["ToDate"]));

        // DateDifference is negative only when ToDate is before FromDate: the 5th to the 3rd gives
        // -2 and ends the request with "FromToDates". A single day gives 1 and passes.
        if (DateDifference(DateTime.Parse(FromDate), DateTime.Parse(ToDate)) < 0)
        {
            Response.Clear();
            Response.Write("FromToDates");
            Response.End();
            return;
        }

        DataSet dsSettings = new DataSet();
        cls_Common ob_cls = new cls_Common();
        dsSettings = ob_cls.GetYearsetting();
        // If the year settings table has no rows, the year dates stay at DateTime.MinValue. The
        // range test below then fails for any real date.
        if (dsSettings.Tables[0].Rows.Count > 0)
        {
            StartYear = Convert.ToInt32(dsSettings.Tables[0].Rows[0]["StartYear"]);
            EndYear = Convert.ToInt32(dsSettings.Tables[0].Rows[0]["EndYear"]);
            YearSettingFromDate = Convert.ToDateTime(dsSettings.Tables[0].Rows[0]["YearSettingFromDate"]);
            YearSettingToDate = Convert.ToDateTime(dsSettings.Tables[0].Rows[0]["YearSettingToDate"]);
            dsSettings.Dispose();
        }
        if (Session["DaysForSuccessive"] != null)
        {
            SuccessiveDays = Convert.ToInt32(Session["DaysForSuccessive"]);
            // Lets a leave run past the end of the year by the successive-days allowance. For
            // example, a year ending 31 March with an allowance of 5 accepts a ToDate up to 5
            // April.
            YearSettingToDate = YearSettingToDate.AddDays(SuccessiveDays);

        }
        DataSet dsCheckPolicyDate;
        DataSet ds_LeavePolicyDatesCount;
        
        // Both branches apply the same inclusive range test and differ only in the code written:
        // "InvalidYear" when ApplicationYear is 1, and "InvalidDate" otherwise.
        if (intApplicationYear == 1)//new applicaion screen
        {
            if (Convert.ToDateTime(FromDate) >= YearSettingFromDate && Convert.ToDateTime(ToDate) <= YearSettingToDate)
            {
            }
            else
            {   
                Response.Clear();
                Response.Write("InvalidYear");
                Response.End();
                return;
            }
          
        }
        else
        {
            if (Convert.ToDateTime(FromDate) >= YearSettingFromDate && Convert.ToDateTime(ToDate) <= YearSettingToDate)
            {
                
            }
            else
            {
                Response.Clear();
                Response.Write("InvalidDate");
                Response.End();
                return;
            }
        }
        
               
        Fromsession = Convert.ToString(Request.QueryString["Fromsession"]);
        Tosession = Convert.ToString(Request.QueryString["Tosession"]);
        LeaveTypeId = Convert.ToString(Request.QueryString["LeaveTypeId"]);
        EmployeeId = Convert.ToString(Request.QueryString["EmployeeId"]);
        gstrleavetypename = Convert.ToString(Request.QueryString["leavetypename"]);
        // EmployeeId must be numeric and must match an employee, because row 0 of the details
        // table is read directly. An unknown id throws an exception instead of writing a code.
        ds_EmployeeDetails = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(EmployeeId));
        gstrDateOfJoining = ds_EmployeeDetails.Tables[0].Rows[0]["DateOfJoining"].ToString();
        EmployeeCodeId = ds_EmployeeDetails.Tables[0].Rows[0]["Employee_Code_Id"].ToString();
        gstrSwipeCardNo = ds_EmployeeDetails.Tables[0].Rows[0]["SwipeCardNo"].ToString();


        if (Convert.ToString(Request.QueryString["selLeaveType"]) != "")
        {
            selLeaveType = Convert.ToString(Request.QueryString["selLeaveType"]);
        }
        //-----Check date of joining with leave application date

        if (DateTime.Parse(gstrDateOfJoining) <= DateTime.Parse(FromDate))
        {
            ds_LeavePolicyDatesCount = new DataSet();
            //gstrleavetypename=Others and also ESI & COMP OFF & Restricted Holiday
            if (LeaveTypeId != "" && LeaveTypeId != "Others" && (gstrleavetypename != "ESI" && gstrleavetypename != "Comp Off" && gstrleavetypename != "Restricted Holiday") && (gstrleavetypename != "Restricted Holiday" && gstrleavetypename != "LOP"))
            {

                // The applicable-after-days rule applies only to a numeric leave type id. An empty
                // id, "Others", and the type names ESI, Comp Off, Restricted Holiday and LOP skip
                // it.
                ds_LeavePolicyDatesCount = objLeaveApplicationEventData.GetApplicableAfterDays(Convert.ToInt32(EmployeeId), Convert.ToInt32(LeaveTypeId), FromDate);
                if (ds_LeavePolicyDatesCount.Tables.Count > 0)
                {
                    ds_LeavePolicyDatesCount.Tables[0].TableName = "Details";
                    // The result is assumed to have a row. Any value other than "Y" in
                    // RemainingNoOfLeaves ends the request with "ApplicableAfterDays".
                    if (ds_LeavePolicyDatesCount.Tables[0].Rows[0]["RemainingNoOfLeaves"].ToString() != "Y")
                    {
                        Response.Clear();
                        Response.Write("ApplicableAfterDays");
                        Response.End();

                    }
                }
            }
        }
        else
        {
            // Reached when the leave would start before the date of joining. Both dates are parsed
            // with the current culture before they are compared.
            Response.Clear();
            Response.Write("DateOfJoining");
            Response.End();
        }

        // An empty LeaveTypeId is rejected here, after the joining-date test. The rest of the page
        // needs either "Others" or a numeric id.
        if (LeaveTypeId == "")
        {
           
            Response.Clear();
            Response.Write("NoLeaveTypeId");
            Response.End();
        }

        dsCheckPolicyDate = new DataSet();
        // Runs only when an ApplicationYear was supplied. A first cell of "wrong" from the stored
        // check ends the request with "InvalidApplicationDate".
        if (intApplicationYear != 0)
        {
            dsCheckPolicyDate = objLeaveApplicationEventData.GetGivenDatesExistsYearsettings(FromDate, ToDate, intApplicationYear);
            if (dsCheckPolicyDate.Tables.Count > 0)
            {
                if (dsCheckPolicyDate.Tables[0].Rows.Count > 0)
                {
                    if (dsCheckPolicyDate.Tables[0].Rows[0][0].ToString() == "wrong")
                    {
                        Response.Clear();
                        Response.Write("InvalidApplicationDate");
                        Response.End();
                        return;
                    }
                }

            }
        }
        
        // Applies only to the leave type name "Leave". PolicyCount 0 means no policy covers the
        // dates and 2 means the successive-days limit is exceeded. Any other count, or an empty
        // result, lets the request continue.
        if (gstrleavetypename == "Leave")
        {
            ds_LeavePolicyDatesCount = new DataSet();
            ds_LeavePolicyDatesCount = objLeaveApplicationEventData.GetLeavePolicyDatesExists(int.Parse(EmployeeId), FromDate, ToDate,intlevelid);
            if (ds_LeavePolicyDatesCount.Tables.Count > 0)
            {
                if (ds_LeavePolicyDatesCount.Tables[0].Rows.Count > 0)
                {
                    if (Convert.ToInt32(ds_LeavePolicyDatesCount.Tables[0].Rows[0]["PolicyCount"]) == 0)
                    {
                        Response.Clear();
                        Response.Write("NoLeavePolicyDates");
                        Response.End();
                        return;
                    }
                    else if (Convert.ToInt32(ds_LeavePolicyDatesCount.Tables[0].Rows[0]["PolicyCount"]) == 2)
                    {
                        Response.Clear();
                        Response.Write("ExceedSuccessiveDays");
                        Response.End();
                        return;
                    }
                }
            }
        }
        //------------------------------------------------------------
        int Result;
        // CheckShift returns 0 when some day in the range has a shift row whose id is 0 or null.
        // Days with no shift row at all do not fail this check.
        Result = CheckShift();

        if (Result == 0)
        {
            Response.Clear();
            Response.Write("ShiftNotAllocated");
            Response.End();
        }
        // Reset so that the returned flag reflects only what CalculateNumberOfDaysApplied sets.
        testvalue = 0;
        
      
        CalculateNumberOfDaysApplied();
    }
    /// <summary>
    /// Writes the final response and assumes Page_Load has filled the shared fields and passed
    /// every check. It starts from the inclusive day count, removes half days for the sessions and
    /// rejects boundary weekly offs. It then takes one of three paths: Others with ESI, other
    /// Others, or a count driven by the leave policy. Every path ends the response itself.
    /// </summary>
    public void CalculateNumberOfDaysApplied()
    {
        double AppliedcountNumberOfDays = 0;
        double NumberOfDays = 0;
        Int32 diff = DateDifference(DateTime.Parse(FromDate), DateTime.Parse(ToDate));
        DataSet dslevel = new DataSet();
        int intemplevel = 0;
        // Uses the employee's level, or 0 when none is recorded, to find the parent organisation
        // levels. LevelID from the first parent row picks the shift settings lookup and stays 0
        // when that list is empty.
        dslevel = objLeaveApplicationEventData.GetEmployeeLevel(Convert.ToInt32(EmployeeId));
        if (dslevel != null && dslevel.Tables.Count != 0 && dslevel.Tables[0].Rows.Count != 0 && dslevel.Tables[0].Rows[0]["levelID"] != DBNull.Value)
        intemplevel = Convert.ToInt32(dslevel.Tables[0].Rows[0]["levelID"]);
        org_levelsEventData blORGLevelsData = new org_levelsEventData();
        blORGLevelsData.GetOrgParentLevels_FromID(intemplevel);
         DataSet dsOrgLevels = new DataSet();
         dsOrgLevels = blORGLevelsData.GetOrgParentLevels();
        int levelidnew = 0;
       if (dsOrgLevels != null && dsOrgLevels.Tables[0].Rows.Count > 0)
        {
           levelidnew = Convert.ToInt32(dsOrgLevels.Tables[0].Rows[0]["LevelID"].ToString());
        }
       ShiftSettingsEventData objShiftsettingsEventdata = new ShiftSettingsEventData();
       DataSet dsShiftSettings = new DataSet();
       dsShiftSettings = objShiftsettingsEventdata.GetShiftSettingsByComId(levelidnew);
        // Page_Load has already rejected a reversed range, so on that path diff is at least 1 and
        // the else branch only copies it.
        if (diff > 0)
        {
            AppliedcountNumberOfDays = double.Parse(diff.ToString());
            // Each session pair listed here takes half a day off the inclusive count. For example,
            // the 1st to the 3rd as Full day to First half gives 3 - 0.5 = 2.5. Pairs not listed,
            // such as Full day to Full day, keep the full count.
            if (Fromsession == "Full day" && Tosession == "First half")
            {
                AppliedcountNumberOfDays = AppliedcountNumberOfDays - (0.5);
            }
            else if (Fromsession == "First half" && Tosession == "First half")
            {
                AppliedcountNumberOfDays = AppliedcountNumberOfDays - (0.5);
            }
            else if (Fromsession == "First half" && Tosession == "-Select-")
            {
                AppliedcountNumberOfDays = AppliedcountNumberOfDays - (0.5);
            }
            else if (Fromsession == "Second half" && Tosession == "Full day")
            {
                AppliedcountNumberOfDays = AppliedcountNumberOfDays - (0.5);
            }
            else if (Fromsession == "Second half" && Tosession == "-Select-")
            {
                AppliedcountNumberOfDays = AppliedcountNumberOfDays - (0.5);
            }
            else if (Fromsession == "Second half" && Tosession == "First half")
            {
                // Second half to First half loses half a day at each end, so the 1st to the 3rd
                // gives 3 - 1 = 2. On a single day the two date strings are equal, so only 0.5 is
                // removed and the result is 0.5.
                if (FromDate != ToDate)
                {
                    AppliedcountNumberOfDays = AppliedcountNumberOfDays - (1.0);
                }
                else
                {
                    AppliedcountNumberOfDays = AppliedcountNumberOfDays - (0.5);
                }
            }
            else if (Fromsession == "Second half" && Tosession == "Second half")
            {
                AppliedcountNumberOfDays = AppliedcountNumberOfDays - (0.5);
            }
        }
        else
        {
            AppliedcountNumberOfDays = double.Parse(diff.ToString());
        }
        // NumberOfDays is the value adjusted below. AppliedcountNumberOfDays keeps the
        // session-adjusted count for the final comparison with the off days found.
        NumberOfDays = AppliedcountNumberOfDays;
        //-------Checking Weekly Off For From Date and To Date while Leave Type Id=Others------
        int Result1 = 0;
        int ResultToDate = 0;
        // Each call checks a one-day range, so Result1 and ResultToDate say whether the start date
        // or the end date is itself a weekly off.
        Result1 = WeeklyOffChecking(DateTime.Parse(FromDate), DateTime.Parse(FromDate), EmployeeCodeId);
        ResultToDate = WeeklyOffChecking(DateTime.Parse(ToDate), DateTime.Parse(ToDate), EmployeeCodeId);


        // With a package id in the session, a leave that starts or ends on a weekly off is
        // rejected, except for the one combination of package 169 with selLeaveType "ML". Without
        // a package id there is no boundary check. Response.End after the first code stops the
        // second.
        if (Convert.ToString(Session["packageID"]) != "")
        {
            if (Convert.ToInt32(Session["packageID"]) != 169 || selLeaveType != "ML")
            {
                if (Result1 > 0)
                {
                    Response.Clear();
                    Response.Write("WeeklyOffFromDate");
                    Response.End();
                }
                if (ResultToDate > 0)
                {
                    Response.Clear();
                    Response.Write("WeeklyOffToDate");
                    Response.End();
                }
            }
        }

        
        // For Others with ESI the adjusted count is returned as it is, with -1 in place of the
        // flag and no off-day count.
        if (LeaveTypeId == "Others" && gstrleavetypename=="ESI")
        {
            Response.Clear();
            Response.Write(NumberOfDays + "," + (-1));
            Response.End();
        }
        else if (LeaveTypeId == "Others" && gstrleavetypename !="ESI")
        {
            int Result;
            // Other Others leaves may not touch any holiday or weekly off anywhere in the range.
            // The count is returned with -1 as the flag only when both scans find nothing.
            Result = HolidayChecking(DateTime.Parse(FromDate), DateTime.Parse(ToDate), EmployeeCodeId);
            if (Result > 0)
            {
                Response.Clear();
                Response.Write("Holiday");
                Response.End();
            }
            int Result3;
            Result3 = WeeklyOffChecking(DateTime.Parse(FromDate), DateTime.Parse(ToDate), EmployeeCodeId);
            if (Result3 > 0)
            {
                Response.Clear();
                Response.Write("WeeklyOff");
                Response.End();
            }
            Response.Clear();
            Response.Write(NumberOfDays + "," + (-1));
            Response.End();
        }
        else
        {
            // The policy row for this employee, leave type and range sets the flags that decide
            // how adjoining and intervening offs are counted. Table 0 must exist. When it has no
            // rows, NumberOfDays goes unchanged to the final comparison.
            ds_LeavePolicyDetails = objLeaveApplicationEventData.GetLeavePolicyDetailsLeaveApplication(Convert.ToInt32(EmployeeId), Convert.ToInt32(LeaveTypeId), DateTime.Parse(FromDate), DateTime.Parse(ToDate));
            if (ds_LeavePolicyDetails.Tables[0].Rows.Count > 0)
            {
                string BeforeAfterWeekOff;
                //-----------Taking Counting count Data Based On the Leave Type
                if (ds_LeavePolicyDetails.Tables[0].Rows[0]["Count_AfterWeeklyOff"].ToString() == "True")
                {
                    // Start side: a day is added when the "A" lookup returns ShiftId -1, or when
                    // the day before FromDate is an additional week off, and the leave starts in
                    // the first half. Once testvalue is 1, the same side cannot add a second day.
                    BeforeAfterWeekOff = "A";
                    ds_WeeklyOff = objLeaveApplicationEventData.GetShiftIdBeforeAfterWeekOff(Convert.ToInt32(EmployeeId), DateTime.Parse(FromDate), DateTime.Parse(ToDate), BeforeAfterWeekOff);
                    if (ds_WeeklyOff.Tables[0].Rows.Count > 0 && ds_WeeklyOff.Tables[0].Rows[0]["ShiftId"] != DBNull.Value && Convert.ToString(ds_WeeklyOff.Tables[0].Rows[0]["ShiftId"]) == "-1")
                    {
                        if (Fromsession == "First half")
                        {
                            NumberOfDays = NumberOfDays + 1;
                            testvalue = 1;
                        }
                    }
                    int Result2;
                    Result2 = 0;
                    Result2 = CheckAdditionalWeekOff(DateTime.Parse(FromDate).AddDays(-1), gstrSwipeCardNo);
                    if (Result2 == 1)
                    {
                        if (testvalue != 1)
                        {
                            if (Fromsession == "First half")
                            {
                                NumberOfDays = NumberOfDays + 1;
                                testvalue = 1;
                            }
                        }

                    }
                    DataTable dtbl = new DataTable();
                    // A holiday on the day before FromDate adds a day whatever the Fromsession,
                    // unless a weekly-off addition already set testvalue to 1. For example, a
                    // 2-day leave right after a holiday returns 3 with flag 5.
                    dtbl = objHolidayEventData.CheckDateForHoliday(DateTime.Parse(FromDate).AddDays(-1).ToShortDateString(), EmployeeCodeId);
                    if (dtbl.Rows.Count > 0)
                    {
                        if (testvalue != 1)
                        {
                            NumberOfDays = NumberOfDays + 1;
                            testvalue = 5;
                        }
                    }
                }

                // The end side mirrors the start side. It uses the "B" lookup, the day after
                // ToDate and Tosession "Second half", and testvalue 2 stops a second addition.
                if (ds_LeavePolicyDetails.Tables[0].Rows[0]["Count_BeforeWeeklyOff"].ToString() == "True")
                {
                    BeforeAfterWeekOff = "B";
                    ds_WeeklyOff = objLeaveApplicationEventData.GetShiftIdBeforeAfterWeekOff(Convert.ToInt32(EmployeeId), DateTime.Parse(FromDate), DateTime.Parse(ToDate), BeforeAfterWeekOff);
                    if (ds_WeeklyOff.Tables[0].Rows.Count > 0 && ds_WeeklyOff.Tables[0].Rows[0]["ShiftId"] != DBNull.Value && Convert.ToString(ds_WeeklyOff.Tables[0].Rows[0]["ShiftId"]) == "-1")
                    {
                        if (Tosession == "Second half")
                        {
                            NumberOfDays = NumberOfDays + 1;
                            testvalue = 2;
                        }
                    }
                    int Result4;
                    Result4 = 0;
                    Result4 = CheckAdditionalWeekOff(DateTime.Parse(ToDate).AddDays(1), gstrSwipeCardNo);
                    if (Result4 == 1)
                    {
                        if (testvalue != 2)
                        {
                            if (Tosession == "Second half")
                            {
                                NumberOfDays = NumberOfDays + 1;
                                testvalue = 2;
                            }
                        }

                    }
                    DataTable dtbl1 = new DataTable();
                    // A holiday on the day after ToDate adds a day with flag 6, unless the
                    // end-side weekly-off addition has already added one.
                    dtbl1 = objHolidayEventData.CheckDateForHoliday(DateTime.Parse(ToDate).AddDays(1).ToShortDateString(), EmployeeCodeId);
                    if (dtbl1.Rows.Count > 0)
                    {
                        if (testvalue != 2)
                        {
                            NumberOfDays = NumberOfDays + 1;
                            testvalue = 6;
                        }
                    }
                }

                // When intervening offs count as leave, NumberOfDays is left alone. Each holiday
                // or weekly off inside the range is only tallied in gintWeeklyOffHoliday, with
                // flag 4.
                if (ds_LeavePolicyDetails.Tables[0].Rows[0]["Count_Intervening"].ToString() == "True")
                {
                    DateTime dtmFromDate = DateTime.Parse(FromDate);
                    DateTime dtmToDate = DateTime.Parse(ToDate);
                    for (DateTime dtmDate = dtmFromDate; dtmDate <= dtmToDate; dtmDate = dtmDate.AddDays(1))
                    {
                        int Result;
                        Result = 0;
                        DataTable dtblTemp = new DataTable();
                        // The day's temporary shift wins. The permanent shift is used only when
                        // the temporary lookup gives no id, or an id of 0.
                        dtblTemp = objShiftExchangeEventData.SelectTemporaryShiftId(EmployeeCodeId, dtmDate.Year.ToString(), dtmDate.Month.ToString(), dtmDate.Day.ToString());
                        DataTable dtblPer = new DataTable();
                        dtblPer = objShiftExchangeEventData.SelectPermanentShiftId(EmployeeCodeId, dtmDate.Year.ToString(), dtmDate.Month.ToString(), dtmDate.Day.ToString());
                        //-------Checking is there any Temporary Shift Id
                        if (dtblTemp.Rows.Count > 0 && dtblTemp.Rows[0][0] != DBNull.Value)
                        {
                            Result = int.Parse(dtblTemp.Rows[0][0].ToString());
                        }
                        //-------if there is no Temporary Shift Id then Checking is there any Permanent Shift Id
                        if (Result == 0)
                        {
                            if (dtblPer.Rows.Count > 0 && dtblPer.Rows[0][0] != DBNull.Value)
                            {
                                Result = int.Parse(dtblPer.Rows[0][0].ToString());
                            }
                        }
                        //--------------For checking the Week off from Additional Week off Master
                        int Result2;
                        Result2 = 0;
                        // A match in the additional week-off settings overrides both shift lookups
                        // and marks the day as a weekly off (-1).
                        Result2 = CheckAdditionalWeekOff(dtmDate, gstrSwipeCardNo);
                        if (Result2 == 1)
                        {
                            Result = -1;
                        }
                        DataTable dtbl = new DataTable();
                        dtbl = objHolidayEventData.CheckDateForHoliday(dtmDate.ToShortDateString(), EmployeeCodeId);
                        if (dtbl.Rows.Count > 0 || Result == -1)
                        {
                            testvalue = 4;
                            gintWeeklyOffHoliday = gintWeeklyOffHoliday + 1;
                        }
                    }
                }
                else
                {
                    // Otherwise offs inside the range are deducted from the count. A weekly off
                    // that is not a holiday always removes a full day. How much a holiday removes
                    // depends on where it falls and on the sessions.
                    DateTime dtmFromDate = DateTime.Parse(FromDate);
                    DateTime dtmToDate = DateTime.Parse(ToDate);
                    Boolean blnSameday = false;
                    if (dtmFromDate == dtmToDate)
                    {
                        blnSameday = true;

                    }
                    // datecount is 1 only on the first date, which separates the start day from
                    // the middle days.
                    int datecount = 1;
                    for (DateTime dtmDate = dtmFromDate; dtmDate <= dtmToDate; dtmDate = dtmDate.AddDays(1))
                    {
                        int Result;
                        Result = 0;
                        DataTable dtblTemp = new DataTable();
                        dtblTemp = objShiftExchangeEventData.SelectTemporaryShiftId(EmployeeCodeId, dtmDate.Year.ToString(), dtmDate.Month.ToString(), dtmDate.Day.ToString());
                        DataTable dtblPer = new DataTable();
                        dtblPer = objShiftExchangeEventData.SelectPermanentShiftId(EmployeeCodeId, dtmDate.Year.ToString(), dtmDate.Month.ToString(), dtmDate.Day.ToString());
                        //-------Checking is there any Temporary Shift Id
                        if (dtblTemp.Rows.Count > 0 && dtblTemp.Rows[0][0] != DBNull.Value)
                        {
                            Result = int.Parse(dtblTemp.Rows[0][0].ToString());
                        }
                        //-------if there is no Temporary Shift Id then Checking is there any Permanent Shift Id
                        if (Result == 0)
                        {
                            if (dtblPer.Rows.Count > 0 && dtblPer.Rows[0][0] != DBNull.Value)
                            {
                                Result = int.Parse(dtblPer.Rows[0][0].ToString());
                            }
                        }
                        //--------------For checking the Week off from Additional Week off Master
                        int Result2;
                        Result2 = 0;
                        Result2 = CheckAdditionalWeekOff(dtmDate, gstrSwipeCardNo);
                        if (Result2 == 1)
                        {
                            Result = -1;
                        }
                        DataTable dtbl = new DataTable();
                        dtbl = objHolidayEventData.CheckDateForHoliday(dtmDate.ToShortDateString(), EmployeeCodeId);
                        if (dtbl.Rows.Count > 0 || Result == -1)
                        {
                            if (dtbl.Rows.Count > 0)
                            {
                                // On a single-day leave a holiday removes a full day and adds a
                                // full off day. Since the applied count is at most 1, such a leave
                                // always ends as "HolidayWeeklyOff".
                                if (blnSameday == true)
                                {
                                    NumberOfDays = NumberOfDays - 1;
                                    gintWeeklyOffHoliday = gintWeeklyOffHoliday + 1;
                                    testvalue = 3;
                                }
                                else
                                {
                                    // A holiday on the start date is deducted only when the leave
                                    // starts in the first half. With a Second half or Full day
                                    // start, that day stays in the count.
                                    if (datecount == 1)
                                    {
                                        if (Fromsession == "First half")
                                        {
                                            NumberOfDays = NumberOfDays - 1;
                                            gintWeeklyOffHoliday = gintWeeklyOffHoliday + 1;
                                            testvalue = 3;
                                        }
                                    }
                                    else if (dtmDate == dtmToDate)
                                    {
                                        // A holiday on the last date removes a full day for First
                                        // half to Second half and half a day for any other
                                        // half-day Tosession. It removes nothing when Tosession is
                                        // Full day or "-Select-".
                                        if (Fromsession == "First half" && Tosession == "Second half")
                                        {
                                            NumberOfDays = NumberOfDays - 1;
                                            gintWeeklyOffHoliday = gintWeeklyOffHoliday + 1;
                                            testvalue = 3;
                                        }
                                        else if (Tosession == "First half" || Tosession == "Second half")
                                        {
                                            NumberOfDays = NumberOfDays - 0.5;
                                            gintWeeklyOffHoliday = gintWeeklyOffHoliday + 0.5;
                                            testvalue = 3;
                                        }
                                    }
                                    else
                                    {
                                        // A holiday on a middle date removes a full day. For
                                        // example, the 1st to the 3rd, Full day to Full day, with
                                        // a holiday on the 2nd gives 3 - 1 = 2 and an off count of
                                        // 1.
                                        NumberOfDays = NumberOfDays - 1;
                                        gintWeeklyOffHoliday = gintWeeklyOffHoliday + 1;
                                        testvalue = 3;
                                    }
                                }
                            }
                            else
                            {
                                // For example, the 1st Full day to the 3rd First half with a
                                // weekly off on the 2nd gives 2.5 - 1 = 1.5, wherever the weekly
                                // off falls.
                                NumberOfDays = NumberOfDays - 1;
                                gintWeeklyOffHoliday = gintWeeklyOffHoliday + 1;
                                testvalue = 3;
                            }
                        }
                        datecount++;
                    }
                }
            }
        }
        // The request succeeds only when the offs found are fewer than the session-adjusted days
        // applied. Three applied days with one deducted holiday write "2,3,1", while a range made
        // entirely of offs writes "HolidayWeeklyOff".
        if (gintWeeklyOffHoliday < AppliedcountNumberOfDays)
        {
            Response.Clear();
            Response.Write(NumberOfDays + "," + testvalue + "," + gintWeeklyOffHoliday);
            Response.End();
        }
        else
        {
            Response.Clear();
            Response.Write("HolidayWeeklyOff");
            Response.End();
        }
    }

    //----------Method for Finding Difference between Two dates

    public int DateDifference(DateTime d1, DateTime d2)
    {
        // Counts days inclusively when d2 is on or after d1: the same day gives 1 and the 1st to
        // the 3rd gives 3. Otherwise it returns the plain negative difference, so the 3rd to the
        // 1st gives -2 and any negative result means the dates are reversed. Only whole days
        // count, through TimeSpan.Days.
        Int32 DateDifference;
        System.TimeSpan diffDateValue = d2.Subtract(d1);
        if (diffDateValue.Days >= 0)
        {
            DateDifference = diffDateValue.Days + 1;
        }
        else
        {
            DateDifference = diffDateValue.Days;
        }
        return DateDifference;
    }

    //-----------Method For Checking Holiday

    public int HolidayChecking(DateTime Fromdate, DateTime ToDate, string EmployeeCodeId)
    {
        // Returns 1 when any date in the inclusive range has a holiday row for the employee, and 0
        // otherwise, including when Fromdate is after ToDate. It scans every day even after a
        // match.
        DataTable dtblResult = new DataTable();
        int Result = 0;
        for (DateTime dtmDate = Fromdate; dtmDate <= ToDate; dtmDate = dtmDate.AddDays(1))
        {
            dtblResult = objHolidayEventData.CheckDateForHoliday(dtmDate.ToShortDateString(), EmployeeCodeId);
            if (dtblResult.Rows.Count > 0)
            {
                Result = 1;
            }
            dtblResult.Clear();
        }
        return Result;

    }

    //----------Method For Checking Weekly Off

    public int WeeklyOffChecking(DateTime Fromdate, DateTime ToDate, string EmployeeCodeId)
    {
        // Returns 1 when any day in the inclusive range resolves to shift -1, from the temporary
        // shift, else the permanent shift, or from an additional week-off match. The additional
        // week-off check uses the gstrSwipeCardNo field, not the EmployeeCodeId parameter.
        DateTime dtmFromDate = Fromdate;
        DateTime dtmToDate = ToDate;
        DataTable dtblTemp;
        dtblTemp = new DataTable();
        DataTable dtblPer;
        dtblPer = new DataTable();
        int Result = 0;
        for (DateTime dtmDate = dtmFromDate; dtmDate <= dtmToDate; dtmDate = dtmDate.AddDays(1))
        {
            int dtblShift = 0;
            // Lookup failures are swallowed. Because both tables are declared outside the loop, a
            // failed lookup leaves the previous day's table, or the empty initial one, in use.
            try
            {
                dtblTemp = objShiftExchangeEventData.SelectTemporaryShiftId(EmployeeCodeId, dtmDate.Year.ToString(), dtmDate.Month.ToString(), dtmDate.Day.ToString());
            }
            catch
            {
            }
            try
            {
                dtblPer = objShiftExchangeEventData.SelectPermanentShiftId(EmployeeCodeId, dtmDate.Year.ToString(), dtmDate.Month.ToString(), dtmDate.Day.ToString());
            }
            catch
            {
            }
            //-------Checking is there any Temporary Shift Id
            if (dtblTemp.Rows.Count > 0 && dtblTemp.Rows[0][0] != DBNull.Value)
            {
                dtblShift = int.Parse(dtblTemp.Rows[0][0].ToString());
            }
            //-------if there is no Temporary Shift Id then Checking is there any Permanent Shift Id
            if (dtblShift == 0)
            {
                if (dtblPer.Rows.Count > 0 && dtblPer.Rows[0][0] != DBNull.Value)
                {
                    dtblShift = int.Parse(dtblPer.Rows[0][0].ToString());
                }
            }
            //--------------For checking the Week off from Additional Week off Master
            int Result2;
            Result2 = 0;
            Result2 = CheckAdditionalWeekOff(dtmDate, gstrSwipeCardNo);
            if (Result2 == 1)
            {
                dtblShift = -1;
            }
            if (dtblShift == -1)
            {
                Result = 1;
            }
        }
        return Result;
    }
    //------------------Checking for Additional WeekOff-------------
    public int CheckAdditionalWeekOff(DateTime dtmDate, string EmployeeId)
    {
        // Returns 1 when dtmDate is the configured Nth weekday of its month for any row returned
        // for the given identifier, which callers pass as the swipe card number. Any exception is
        // rethrown to the caller.
        DataTable dtblAdditionalWeekOff;
        DateTime dtm1ststday;
        string sdate;
        int intWeekNumber = 0;
        int DaysToAdd = 0;
        string flag = "NE";
        int WeekDay1 = 0;
        try
        {
            dtblAdditionalWeekOff = new DataTable();
            dtblAdditionalWeekOff = objMonthClosure.GetAdditionalWeekOff(EmployeeId, dtmDate.ToShortDateString());
            if (dtblAdditionalWeekOff.Rows.Count > 0)
            {
                foreach (DataRow dr in dtblAdditionalWeekOff.Rows)
                {
                    if (dr["Addl_WeekOff_Day"] != DBNull.Value && dr["Addl_WeekOff_Day"].ToString() != string.Empty)
                    {
                        // WeekDay1 and intWeekNumber are not reset for each row, so a row with an
                        // empty field reuses the previous row's value. Week text other than First
                        // to Fifth Week leaves the number unchanged.
                        WeekDay1 = GetWeekDay(dr["Addl_WeekOff_Day"].ToString());
                    }
                    if (dr["Addl_WeekOff_Week"] != DBNull.Value && dr["Addl_WeekOff_Week"].ToString() != string.Empty)
                    {
                        string strWeeknumber;
                        strWeeknumber = (dr["Addl_WeekOff_Week"]).ToString();
                        
                        if (strWeeknumber == "First Week")
                            intWeekNumber = 1;
                        else if (strWeeknumber == "Second Week")
                            intWeekNumber = 2;
                        else if (strWeeknumber == "Third Week")
                            intWeekNumber = 3;
                        else if (strWeeknumber == "Fourth Week")
                            intWeekNumber = 4;
                        else if (strWeeknumber == "Fifth Week")
                            intWeekNumber = 5;
                    }
                    if (intWeekNumber != 0 && WeekDay1 != 0)
                    {
                        //-----------Retreiving First Day from Selected Date
                        sdate = dtmDate.Month + "/01/" + dtmDate.Year;
                        // The first of the month is built as month/01/year text and parsed with
                        // the current culture.
                        dtm1ststday = DateTime.Parse(sdate);
                        string DayofDate;
                        DayofDate = dtm1ststday.DayOfWeek.ToString();
                        int Temp12 = GetWeekDay(DayofDate);
                        //---------countiong day out accoriding to need----------------
                        DaysToAdd = (7 - ((Temp12 + (7 - WeekDay1)) % 7)) % 7;
                        DateTime Addweekdate;
                        Addweekdate = dtm1ststday.AddDays(DaysToAdd + ((intWeekNumber-1) * 7));
                        // Only an exact date match sets the flag. A Fifth Week date that falls
                        // past the end of the month lands in the next month, so it never matches a
                        // date in this month.
                        if (Addweekdate == dtmDate)
                        {
                            flag = "E";
                        }
                    }
                }
            }
            if (flag == "E")
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        catch (Exception Ex)
        {
            throw Ex;
        }


    }
    //---------------For get the Week Day from WeekDayName
    public int GetWeekDay(string WeekDayName)
    {
        // Maps day names to 1 for Sunday through 7 for Saturday, the numbering the week-off
        // arithmetic depends on. DayOfWeek.ToString always gives these English names. Any other
        // text gives 0, which makes CheckAdditionalWeekOff skip the row.
        int DayNumber = 0;
        switch (WeekDayName)
        {
            case "Sunday": DayNumber = 1;
                break;
            case "Monday": DayNumber = 2;
                break;
            case "Tuesday": DayNumber = 3;
                break;
            case "Wednesday": DayNumber = 4;
                break;
            case "Thursday": DayNumber = 5;
                break;
            case "Friday": DayNumber = 6;
                break;
            case "Saturday": DayNumber = 7;
                break;
        }
        return DayNumber;
    }
    /// <summary>
    /// Starts at 1 and drops to 0 for any day whose first shift row has a null or 0 id. Days with
    /// no row leave it unchanged, and a reversed range returns 1. It reads the FromDate, ToDate and
    /// EmployeeCodeId fields, so Page_Load must set them first.
    /// </summary>
    public int CheckShift()
    {
        DataSet DsPermShiftId = new DataSet();
        DateTime Fromdate = DateTime.Parse(FromDate);
        DateTime Todate = DateTime.Parse(ToDate);
        int Result = 1;
        for (DateTime dtmDate = Fromdate; dtmDate <= Todate; dtmDate = dtmDate.AddDays(1))
        {
            int intMonth = dtmDate.Month;
            int intDay = dtmDate.Day;
            int intYear = dtmDate.Year;
            DsPermShiftId = objPermissionEventData.GetShiftID(Convert.ToString(EmployeeCodeId), intYear, intMonth, intDay);

            if (DsPermShiftId != null && DsPermShiftId.Tables.Count > 0 && DsPermShiftId.Tables[0].Rows.Count > 0)
            {
                if (DsPermShiftId.Tables[0].Rows[0][0] != DBNull.Value)
                {
                    if (Convert.ToInt16(DsPermShiftId.Tables[0].Rows[0][0]) == 0)
                        Result = 0;
                }
                else
                    Result = 0;
            }
        }
        return Result;
    }
}
