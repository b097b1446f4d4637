/*
 * Answers a request carrying CompanyID with plain text instead of a rendered page. The text holds
 * HTML rows of editable overtime round-off rules, then a '$'-separated list of the company's shift
 * settings and the rule count. Page_Load sets up localisation and calls GenerateControls, which
 * first calls getValue. getValue appends every setting to the shared ConcatenateString and returns
 * the round-off rules; GenerateControls then appends that string and the count and ends the
 * response. If the settings lookup yields nothing, getValue writes "Fail" and ends the response
 * itself.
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
using System.Globalization;
using System.Reflection;
using System.Threading;

public partial class Organization_Settings_OTRoundoffModify_Remote : Base.BasePage
{
    /// <summary>
    /// Parsed from the query string in Page_Load and used by GenerateControls for the settings
    /// lookup.
    /// </summary>
    int CompanyID;
    /// <summary>
    /// rm and ci are set for each request from the session language and the thread culture; every
    /// alert text placed in the generated markup comes through them.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Starts empty on each page instance and is filled during getValue, so the finished string
    /// begins with '$'. GenerateControls must append it only after getValue has run.
    /// </summary>
    string ConcatenateString = string.Empty;
    protected override void Page_Load(object sender, EventArgs e)
    {
        GC.Collect();
        base.Page_Load(sender, e);
        // The base Page_Load runs first. The resource base name is the session language, and the
        // resources are loaded from the App_GlobalResources assembly.
        string li = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(li, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        // Without a non-empty CompanyID nothing is written here and the page continues its normal
        // life cycle; a non-numeric value makes Convert.ToInt32 throw.
        if (Request.QueryString["CompanyID"] != null && Request.QueryString["CompanyID"] != "")
        {
            CompanyID = Convert.ToInt32(Request.QueryString["CompanyID"].ToString());
            GenerateControls();
        }
    }

    /// <summary>
    /// Emits only the rows and the settings text: the response is cleared first and ended last, so
    /// the reply contains nothing from the page's own markup.
    /// </summary>
    private void GenerateControls()
    {
        Response.Clear();
        DataSet dsRoundOffRule = new DataSet();
        DataSet dsValue = new DataSet();
        // getValue must come first, since it fills ConcatenateString and may end the response with
        // "Fail". Its returned dataset has no tables unless round-off is enabled, which gives zero
        // rows and a count of 0.
        dsValue = getValue(CompanyID);
        int j = 1;

        string appendString = "";
        if (dsValue != null)
        {
            DataTable dt = new DataTable();

            if (dsValue.Tables.Count > 0)
            {
                string cnt = string.Empty;
                dt = dsValue.Tables[0];
                if (dt.Rows.Count > 0)
                {
                    // Session OTRowCount holds a string such as "3" when rules exist but the
                    // integer 0 otherwise, so readers should convert it rather than cast it. The
                    // hidden field is set only in the first case.
                    cnt = Convert.ToString(dt.Rows.Count);
                    Session["OTRowCount"] = cnt;
                    hdn_OTRowCount.Value = cnt;
                }
                else
                {
                    Session["OTRowCount"] = 0;
                }

                if (dt.Rows.Count > 0)
                {
                    appendString += "<div width='100%'>";
                    // Each rule becomes one row numbered from 1, with container tbl_LeavePolicy{j}
                    // and inputs txt_From{j}, txt_To{j} and txt_RoundedAs{j}; the second rule
                    // yields txt_From2. Because the markup is written raw, the runat and
                    // EnableViewState attributes are plain text to the browser and the inputs are
                    // not server controls.
                    foreach (DataRow drow in dt.Rows)
                    {
                        // A null column gives an empty string here, so the input shows an empty
                        // value. The stored value goes straight into a single-quoted value
                        // attribute.
                        string start = drow["StartTime"].ToString();
                        string end = drow["EndTime"].ToString();
                        string rounded = drow["RoundedAs"].ToString();
                        appendString += "<div class='row pull-left-button' id='tbl_LeavePolicy" + j + "'>";
                        appendString += "<div class='col-md-3'>";
                        // All three inputs call RoundoffValidation with the row number and the
                        // same thirteen localized messages, passed by position. The RoundedAs
                        // range message appears twice, as the 11th and 13th arguments. MaxLength 5
                        // allows an hh:mm value such as 08:30.
                        appendString += "<input type='text' value ='" + start + "' ID='txt_From" + j + "' style=\"margin-bottom:15px\" Class='form-control' onpaste='return false' ondrop='return false' oncut='return false' EnableViewState='true' runat='server' MaxLength='5' onblur=\"javascript:return RoundoffValidation(this," + j + ",'" + rm.GetString("Alert_EnterStartTimeTheRangeis", ci) + "','" + rm.GetString("Alert_EntervalidStartTime", ci) + "','" + rm.GetString("Alert_GivenStartTimeshouldbegreaterthanoneminuteofpreviousEndTimePleaseverify", ci) + "','" + rm.GetString("Alert_GivenStartTimeshouldbelesserthancurrentEndTimePleaseverify", ci) + "','" + rm.GetString("Alert_EnterEndTimewhichshouldbegreaterthanStartTime", ci) + "','" + rm.GetString("Alert_EntervalidEndTimehhmm", ci) + "','" + rm.GetString("Alert_EnterEndTimewhichshouldbegreaterthanStartTimeandmaximumof", ci) + "','" + rm.GetString("Alert_EndTimeshouldbegreaterthanStartTime", ci) + "','" + rm.GetString("Alert_GivenEndTimeshouldbelesserthanoneminuteofnextStartTimePleaseverify", ci) + "','" + rm.GetString("Alert_GivenEndTimeshouldbegreaterthancurrentStartTimePleaseverify", ci) + "','" + rm.GetString("Alert_EnterRoundedAsTheRangeis", ci) + "','" + rm.GetString("Alert_EntervalidRoundedAs", ci) + "','" + rm.GetString("Alert_EnterRoundedAsTheRangeis", ci) + "');\"/>";
                        appendString += "</div>";
                        appendString += "<div class='col-md-3'>";
                        // Same handler and arguments as the From input; only the value and the
                        // txt_To id differ.
                        appendString += "<input type='text' value ='" + end + "' ID='txt_To" + j + "' style=\"margin-bottom:15px\" Class='form-control' onpaste='return false' ondrop='return false' oncut='return false' EnableViewState='true' runat='server' MaxLength='5' onblur=\"javascript:return RoundoffValidation(this," + j + ",'" + rm.GetString("Alert_EnterStartTimeTheRangeis", ci) + "','" + rm.GetString("Alert_EntervalidStartTime", ci) + "','" + rm.GetString("Alert_GivenStartTimeshouldbegreaterthanoneminuteofpreviousEndTimePleaseverify", ci) + "','" + rm.GetString("Alert_GivenStartTimeshouldbelesserthancurrentEndTimePleaseverify", ci) + "','" + rm.GetString("Alert_EnterEndTimewhichshouldbegreaterthanStartTime", ci) + "','" + rm.GetString("Alert_EntervalidEndTimehhmm", ci) + "','" + rm.GetString("Alert_EnterEndTimewhichshouldbegreaterthanStartTimeandmaximumof", ci) + "','" + rm.GetString("Alert_EndTimeshouldbegreaterthanStartTime", ci) + "','" + rm.GetString("Alert_GivenEndTimeshouldbelesserthanoneminuteofnextStartTimePleaseverify", ci) + "','" + rm.GetString("Alert_GivenEndTimeshouldbegreaterthancurrentStartTimePleaseverify", ci) + "','" + rm.GetString("Alert_EnterRoundedAsTheRangeis", ci) + "','" + rm.GetString("Alert_EntervalidRoundedAs", ci) + "','" + rm.GetString("Alert_EnterRoundedAsTheRangeis", ci) + "');\"/>";
                        appendString += "</div>";
                        appendString += "<div class='col-md-3'>";
                        // The RoundedAs input shares the same handler and message list, so a
                        // change to the argument order must be made in all three inputs.
                        appendString += "<input type='text' value ='" + rounded + "' ID='txt_RoundedAs" + j + "' style=\"margin-bottom:15px\" Class='form-control' onpaste='return false' ondrop='return false' oncut='return false' EnableViewState='true' runat='server' MaxLength='5' onblur=\"javascript:return RoundoffValidation(this," + j + ",'" + rm.GetString("Alert_EnterStartTimeTheRangeis", ci) + "','" + rm.GetString("Alert_EntervalidStartTime", ci) + "','" + rm.GetString("Alert_GivenStartTimeshouldbegreaterthanoneminuteofpreviousEndTimePleaseverify", ci) + "','" + rm.GetString("Alert_GivenStartTimeshouldbelesserthancurrentEndTimePleaseverify", ci) + "','" + rm.GetString("Alert_EnterEndTimewhichshouldbegreaterthanStartTime", ci) + "','" + rm.GetString("Alert_EntervalidEndTimehhmm", ci) + "','" + rm.GetString("Alert_EnterEndTimewhichshouldbegreaterthanStartTimeandmaximumof", ci) + "','" + rm.GetString("Alert_EndTimeshouldbegreaterthanStartTime", ci) + "','" + rm.GetString("Alert_GivenEndTimeshouldbelesserthanoneminuteofnextStartTimePleaseverify", ci) + "','" + rm.GetString("Alert_GivenEndTimeshouldbegreaterthancurrentStartTimePleaseverify", ci) + "','" + rm.GetString("Alert_EnterRoundedAsTheRangeis", ci) + "','" + rm.GetString("Alert_EntervalidRoundedAs", ci) + "','" + rm.GetString("Alert_EnterRoundedAsTheRangeis", ci) + "');\"/>";
                        appendString += "</div >";
                        // The delete button passes its row number, itself and a localized message
                        // to removeRowOT.
                        appendString += "<div class='col-md-3'><button type=\"button\" style=\"margin-left:0px\" id=\"Del_Button" + j + "\" class=\"btn del-btn\" runat=\"server\" OnClick=\"javascript:return removeRowOT(" + j + ",this,'" + rm.GetString("Alert_Deleteonebyonefromlastdata", ci) + "');\"><span class=\"fa fa-trash-o\"></span> Delete</button></div></div>";
                        j = j + 1;
                    }
                    appendString += "</div>";
                }
            }
        }
        // j ends one past the last row, so j - 1 is the rule count. Three rules leave j at 4 and
        // append "$3"; no rules append "$0". The count is always the final field.
        ConcatenateString = ConcatenateString + "$" + Convert.ToString(j - 1);
        appendString += ConcatenateString;
        // Response.End stops the request after writing, so nothing further is rendered or run for
        // this page.
        Response.Write(appendString);
        Response.End();
    }

    /// <summary>
    /// Reads the company's shift settings and appends them to ConcatenateString in a fixed order.
    /// It returns the round-off rules for the settings row, or an empty DataSet when round-off is
    /// off or unset.
    /// </summary>
    protected DataSet getValue(int CompanyId)
    {
        ShiftSettingsEventData objSSEvent = new ShiftSettingsEventData();
        DataSet ds = new DataSet();
        DataSet dsRoundOffRule = new DataSet();
        ds = objSSEvent.GetShiftSettingsByComId(CompanyId);
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Each field is written as '$' plus its value, or "$0" when the column is null, so
                // a stored 0 and a null look the same to the reader. The string has no keys, so
                // the appends must stay in this order. Splitting the response on '$' gives the row
                // markup at index 0 (if it holds no '$') and maxHoursBeforeShift at 1; each later
                // append takes the next index.
                if (ds.Tables[0].Rows[0]["maxHoursBeforeShift"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["maxHoursBeforeShift"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["maxHoursAfterShift"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["maxHoursAfterShift"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                // HolidayOT and WeekOffOT follow at indexes 3 and 4, then FullDayAttendance and
                // halfdayAttendance at 5 and 6.
                if (ds.Tables[0].Rows[0]["HolidayOT"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["HolidayOT"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["WeekOffOT"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["WeekOffOT"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["FullDayAttendance"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["FullDayAttendance"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["halfdayAttendance"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["halfdayAttendance"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["DefaultMonthClosureDate"] != DBNull.Value)
                {
                    // The closure date, at index 7, is formatted with the session MDateFormat
                    // pattern; a null date is sent as "0" rather than an empty field.
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToDateTime(ds.Tables[0].Rows[0]["DefaultMonthClosureDate"].ToString()).ToString(Session["MDateFormat"].ToString()));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["IsFlexible"] != DBNull.Value)
                {
                    // IsFlexible and FlexibleFlag (indexes 8 and 9) go through Convert.ToInt32, so
                    // a true/false column value is sent as 1 or 0 rather than True or False.
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToInt32(ds.Tables[0].Rows[0]["IsFlexible"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["FlexibleFlag"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToInt32(ds.Tables[0].Rows[0]["FlexibleFlag"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }

                // otOption is sent as text at index 10.
                if (ds.Tables[0].Rows[0]["otOption"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["otOption"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }

                // Only an OTRoundoffEnable value of 1 loads rules, looked up by this row's
                // ShiftSettingId; the flag is then sent as an integer at index 11. Any other value
                // is sent as it stands and returns no rules; a null sends "$0".
                if (ds.Tables[0].Rows[0]["OTRoundoffEnable"] != DBNull.Value)
                {
                    if (Convert.ToInt32(ds.Tables[0].Rows[0]["OTRoundoffEnable"]) == 1)
                    {
                        int ShiftSettingId = Convert.ToInt32(ds.Tables[0].Rows[0]["ShiftSettingId"]);
                        dsRoundOffRule = objSSEvent.GetOTRoundoffByShiftSettingId(ShiftSettingId);
                    }

                    ConcatenateString = (ConcatenateString + "$" + Convert.ToInt32(ds.Tables[0].Rows[0]["OTRoundoffEnable"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                // WeeklyOffStartHours through NoOfSuccessiveDaysInYear take indexes 12 to 18 in
                // the order written.
                if (ds.Tables[0].Rows[0]["WeeklyOffStartHours"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["WeeklyOffStartHours"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["IgnoreDuplicatePunch"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["IgnoreDuplicatePunch"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["PunchInterval"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["PunchInterval"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["AfterShiftTime"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["AfterShiftTime"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["BeforeShiftTime"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["BeforeShiftTime"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["DefinedWorkhrs"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["DefinedWorkhrs"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["NoOfSuccessiveDaysInYear"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["NoOfSuccessiveDaysInYear"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                // RecordCount comes from the second result table and sits at index 19. The lookup
                // is expected to return that table whenever the first table has a row.
                if (ds.Tables[1].Rows[0]["RecordCount"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[1].Rows[0]["RecordCount"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                // CompensationValitityDays, at index 20, is the last null-checked field before the
                // unchecked block.
                if (ds.Tables[0].Rows[0]["CompensationValitityDays"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["CompensationValitityDays"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                // The doubled separator leaves an empty field at index 21, so HalfDayCompOff lands
                // at index 22.
                ConcatenateString = (ConcatenateString + "$$" + Convert.ToString(ds.Tables[0].Rows[0]["HalfDayCompOff"]));
                // From here to MaxLunchHours (indexes 22 to 39) columns have no null check.
                // Convert.ToString returns an empty string for DBNull, so a null arrives as an
                // empty field instead of "0".
                ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["FullDayCompOff"]));
                ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["VaildityCompOffDays"]));
                ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["LateEntry"]));
                ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["EarlyEntry"]));
                ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["EarlyExit"]));
                ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["LateExit"]));
                ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["IsLunchDeduction"]));
                ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["LunchDeductionHours"]));
                ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["Flexi_AfterShiftTime"]));
                ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["Flexi_BeforeShiftTime"]));
                ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["Flexi_DefinedWorkhrs"]));
                ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["MaxHoursBeforeShift_24HrsShift"]));
                ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["WeeklyOffStartHours_24HrsShift"]));
                ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["CumulativeWeekStartDay"]));
                ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["CumulativeWeekEndDay"]));
                ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["DefaultLunchHours"]));
                ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["MaxLunchHours"]));
                // Null checks resume with MaxWorkPlaceInHours at index 40, then
                // Carry_Forward_COff_Year at 41 and isRequestingforCompOff at 42.
                if (ds.Tables[0].Rows[0]["MaxWorkPlaceInHours"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["MaxWorkPlaceInHours"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["Carry_Forward_COff_Year"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["Carry_Forward_COff_Year"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["isRequestingforCompOff"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["isRequestingforCompOff"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["FirstAndLast"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["FirstAndLast"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["SpecialOverTime1"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["SpecialOverTime1"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["SpecialOverTime2"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["SpecialOverTime2"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                // LATEMINSPERDAY and LATEDAYSPERMONTH sit at indexes 46 and 47, and the early-exit
                // pair follows at 48 and 49.
                if (ds.Tables[0].Rows[0]["LATEMINSPERDAY"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["LATEMINSPERDAY"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["LATEDAYSPERMONTH"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["LATEDAYSPERMONTH"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }

                if (ds.Tables[0].Rows[0]["EarlyExitMinsPerDay"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["EarlyExitMinsPerDay"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["EarlyExitDaysPerMonth"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["EarlyExitDaysPerMonth"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                // EnableAbsent, isLOPDisplayed, isRemindRrd and reminderDays occupy indexes 50 to
                // 53.
                if (ds.Tables[0].Rows[0]["EnableAbsent"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["EnableAbsent"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["isLOPDisplayed"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["isLOPDisplayed"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["isRemindRrd"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["isRemindRrd"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["reminderDays"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["reminderDays"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                // The seven weekday columns, mon to sun, take indexes 54 to 60; the rule count
                // appended by GenerateControls follows at 61.
                if (ds.Tables[0].Rows[0]["mon"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["mon"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["tues"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["tues"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["wed"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["wed"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["thurs"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["thurs"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["fri"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["fri"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["satur"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["satur"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
                if (ds.Tables[0].Rows[0]["sun"] != DBNull.Value)
                {
                    ConcatenateString = (ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["sun"]));
                }
                else
                {
                    ConcatenateString += "$0";
                }
            }
            else
            {
                // With no settings row the reply is just "Fail". Response.End stops the request
                // here, so the return and GenerateControls' remaining output never run.
                Response.Clear();
                Response.Write("Fail");
                Response.End();
            }
        }
        else
        {
            // A null result from the settings lookup gets the same "Fail" reply and ends the
            // request.
            Response.Clear();
            Response.Write("Fail");
            Response.End();
        }
        // dsRoundOffRule still has no tables unless round-off was enabled with a value of 1.
        return dsRoundOffRule;
    }
}
