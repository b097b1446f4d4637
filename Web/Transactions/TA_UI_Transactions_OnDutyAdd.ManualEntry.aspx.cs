/*
 * Records an on-duty entry for one employee across a chosen date range. After a validation gate,
 * one header row is written with an approval status taken from the company's approval settings.
 * Its returned id is then stamped on each per-day row. The day loop resolves each day's shift,
 * following weekly offs back to a working shift when they are included, and trims the typed times
 * around half-day leave. It then checks permissions, holidays and existing on-duty entries before
 * inserting. Shared page fields such as gintInsertCount, IntOndutyID and the validation strings
 * carry state between days and calls.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using DatabaseHelperFunction;
using DevExpress.Web;
using System.Resources;

public partial class Transactions_TA_UI_Transactions_OnDutyAdd : Base.BasePage
{
    /// <summary>
    /// Works on one employee per call. EmployeeId is the code used in every lookup and insert.
    /// EmployeeAutoId only feeds Validation and the company lookup, and Type only reaches
    /// Validation. Nothing is returned: results show up as inserted rows, the shared field lists
    /// and registered alert scripts. If a later day fails the timing check and the method returns
    /// early, days already inserted stay inserted, and so does the header row.
    /// </summary>
    public void AddManualEntryDetails_ODEntry(string EmployeeId, string Type, int EmployeeAutoId)
    {
        DataSet userRightsData = new DataSet();

        // Terminal ids for the in and out punches. They are filled from hidden fields just before
        // each day insert, and become 0 when the field is blank.
        int intinpunchterminalid = 0;
        int intoutpunchterminalid = 0;
        // Passed as the time-loss type on every day insert and never reassigned in this method, so
        // it is always 0 here.
        int intTimeLossType = 0;
        // Shift id of the day being processed. 0 means no shift is assigned. -1 means a weekly off
        // or an additional week off. Any other value is a real shift, whose details are loaded
        // into shiftDS.
        int intShiftId = 0;
        // Set to 1 when a weekly-off day is met with weekly offs excluded. The final gate then
        // keeps the day at -1 so it is reported as a weekly off, and the flag is cleared once
        // used.
        int intJ = 0;

        // Range bounds in the converted form that ToConvertProperFormat produces. The loop
        // compares each day, converted the same way through DateConvertion, against these strings
        // as text to tell the first and last day apart.
        string strFormatFromDate = string.Empty;
        string strFormatToDate = string.Empty;
        string GetApprovalStatusNew = string.Empty;
        string strMsg = string.Empty;

        // The session date format is used for every date written into alerts and validation lists,
        // and for every conversion compared against the range bounds.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        bool flag = false;
        // Validation decides whether anything happens at all. On false the method returns before
        // any insert, and the shared fields are left untouched.
        flag = Validation(EmployeeId, Type, EmployeeAutoId);
        if (flag == true)
        {

            // When the range is a single day and holiday on-duty is flagged, both branches skip
            // the header insert. IntOndutyID then keeps whatever value it already had, and the day
            // loop below still runs and stamps that value on its rows.
            if (rbExcludingWeeklyOff.Checked && (daysCount == 1) && (chkHolidayOnduty == true))
            {

            }
            else
            {
                if (daysCount == 1 && (chkHolidayOnduty == true))
                {

                }
                else
                {
                    // Fills both range strings by reference. The same call runs again after this
                    // block, so the loop bounds also exist on the paths that skip the header.
                    ToConvertProperFormat(ref strFormatFromDate, ref strFormatToDate);

                    // Country-local current time held in ViewState. Formatting it with the session
                    // format and passing it through DateConvertion gives the header's entry date
                    // in the same form as the other converted dates.
                    DateTime CountryGetTime = Convert.ToDateTime(ViewState["CountryGetDateTime"]);

                    string strCmpDate = CountryGetTime.ToString(Convert.ToString(Session["MDateFormat"]));

                    string strTimeEntryDate = objCommon.DateConvertion(gstrDateFormat, strCmpDate);

                    // manual entry status  changes
                    int iNoOfWeekoff = 1;
                    // Week-off mode sent with the header: 1 when weekly offs are included, 2
                    // otherwise. The starting value of 1 is always overwritten here.
                    iNoOfWeekoff = (rbIncludingWeeklyOff.Checked == true) ? 1 : 2;
                    // Status resolution. With manual entry enabled and the approval settings page
                    // present, the company's ODEntry flag decides the status. With manual entry
                    // disabled the entry is approved outright. If approvalSettingsPageExists is
                    // not 1, or the settings come back null or with no tables,
                    // strManualTimeEntryStatus keeps its previous value.
                    if (manualEntryExists == 1)
                    {
                        if (approvalSettingsPageExists == 1)
                        {
                            // The company is found from the employee's auto id, so the settings of
                            // that employee's own company apply.
                            int CompanyId = base.GetCompanyId(EmployeeAutoId);
                            DataSet ApprovalSettings = new DataSet();

                            ApprovalSettings = objShift.SelectApprovalSettings(CompanyId);

                            if (ApprovalSettings != null && ApprovalSettings.Tables.Count > 0)
                            {
                                if (ApprovalSettings.Tables[0].Rows.Count > 0)
                                {
                                    // ODEntry false means on-duty entries need no approval step,
                                    // so the status is fixed at Approved without asking
                                    // GetApprovalStatus.
                                    if (Convert.ToBoolean(ApprovalSettings.Tables[0].Rows[0]["ODEntry"]) == false)
                                    {
                                        strManualTimeEntryStatus = "Approved";
                                    }
                                    else
                                    {
                                        // The status is worked out from the session's EmpAutoID,
                                        // the employee code held in hdnEmployeeId and the session
                                        // ReportsBasedOn flag. An empty or null answer leaves the
                                        // earlier status in place instead of clearing it.
                                        GetApprovalStatusNew = objShift.GetApprovalStatus(
                                                                Convert.ToInt32(Session["EmpAutoID"]),
                                                                Convert.ToString(hdnEmployeeId.Value),
                                                                                Convert.ToBoolean(Session["ReportsBasedOn"]));

                                        if (GetApprovalStatusNew != string.Empty && GetApprovalStatusNew != null)
                                        {
                                            strManualTimeEntryStatus = GetApprovalStatusNew;
                                        }
                                    }
                                }
                                else
                                {
                                    // A settings table with no rows stops the whole method. It
                                    // shows the localized Msg_ApprovalSettings text as an alert,
                                    // and neither the header nor any day row is written.
                                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_ApprovalSettings", ci) + "');", true);
                                    return;

                                }
                            }
                        }
                    }
                    else
                    {
                        strManualTimeEntryStatus = "Approved";
                    }

                    // The resolved status is also put in session. The same
                    // strManualTimeEntryStatus value is reused unchanged for every day row
                    // inserted below.
                    Session["OndutyStatus"] = strManualTimeEntryStatus;


                    DataSet InsertOndutyForTable = new DataSet();
                    // The typed in and out times are copied to hidden fields here because the day
                    // loop below may overwrite txt_ShiftIn and txt_ShiftOut with half-shift times.
                    hdfStartTime.Value = txt_ShiftIn.Text;
                    hdfStartEnd.Value = txt_ShiftOut.Text;
                    // Inserts the header record with action "I" and id 0, covering the whole
                    // range, sessions, reason and status. The day type comes from
                    // ViewState["DayType"], and apostrophes in the reason are doubled before the
                    // call.
                    InsertOndutyForTable = objManualEntry.InsertOnDutyEntryForTable
                                                ("I", 0, EmployeeId,
                                                DateTime.Parse(strTimeEntryDate),
                                                Convert.ToInt32(ViewState["DayType"]),
                                                iNoOfWeekoff,
                                                strFormatFromDate,
                                                txt_ShiftIn.Text,
                                                strFormatToDate,
                                                txt_ShiftOut.Text,
                                                txt_Reason.Text.Trim().Replace("'", "''"),
                                                strManualTimeEntryStatus,
                                                gintUserId, ddl_SessionFrom.SelectedValue.ToString(),
                                                ddl_SessionTo.SelectedValue.ToString());
                    // The first cell of the first returned row becomes IntOndutyID, which every
                    // per-day insert passes as its last argument to link it to this header. An
                    // empty result leaves IntOndutyID unchanged.
                    if (InsertOndutyForTable.Tables[0].Rows.Count > 0)
                    {
                        IntOndutyID = Convert.ToInt32(InsertOndutyForTable.Tables[0].Rows[0][0]);
                    }
                }
            }
        }
        else
        {
            return;
        }

        // Recomputed on every path, so the loop bounds exist even when the header block above was
        // skipped for the one-day holiday case.
        ToConvertProperFormat(ref strFormatFromDate, ref strFormatToDate);

        string dateOfJoining = string.Empty;
        DataSet doj = new DataSet();
        // The joining date is read once per call. A DBNull value leaves dateOfJoining empty, which
        // turns off the joining check inside the loop.
        doj = objEmployee.GetEmployeeDateOfJoining(EmployeeId, "", "", "S");
        if (doj.Tables[0].Rows.Count > 0)
        {
            if (doj.Tables[0].Rows[0]["DateOfJoining"] != System.DBNull.Value)
            {
                dateOfJoining = doj.Tables[0].Rows[0]["DateOfJoining"].ToString();
            }
        }
        // Declared outside the loop, so a day that loads no shift (unassigned, or a weekly off
        // with weekly offs excluded) keeps the previous day's shift data in shiftDS.
        DataSet shiftDS = new DataSet();
        // Walks every calendar day from the from date to the to date inclusive, so a one-day range
        // runs once. Days are judged one by one, but txt_ShiftIn, txt_ShiftOut, intJ, shiftDS and
        // the shared counters carry over from one day to the next.
        for (DateTime StartDate = Convert.ToDateTime(strFormatFromDate); StartDate <= Convert.ToDateTime(strFormatToDate); StartDate = StartDate.AddDays(1))
        {
            #region temp
                // DOJStatus gates the final insert. A day before joining, or with no shift, is
                // marked N and is not inserted, but it is still listed in the matching validation
                // string.
                string DOJStatus = "Y";
                if (dateOfJoining != string.Empty)
                {
                    DateTime dDateofJoin = DateTime.Parse(dateOfJoining);

                    // Example: with joining on the 10th and a range from the 8th, employee E7 gets
                    // "E7(8th),E7(9th)" appended to gstrDOJValidation, each date written in the
                    // session format and comma-separated. Those two days still go through the
                    // checks but are never inserted.
                    if (StartDate < dDateofJoin)
                    {
                        DOJStatus = "N";
                        if (gstrDOJValidation == string.Empty)
                        {
                            gstrDOJValidation = EmployeeId + "(" + StartDate.ToString(gstrDateFormat) + ")";
                        }
                        else
                        {
                            gstrDOJValidation = gstrDOJValidation + "," + EmployeeId + "(" + StartDate.ToString(gstrDateFormat) + ")";
                        }
                    }
                }

                //Get ShiftId from ShiftExchange
                intShiftId = objShiftExchange.SelectShiftId(EmployeeId, StartDate.Year.ToString(), StartDate.Month.ToString(), StartDate.Day.ToString());
                int intAdditionalWeekOff = 0;
                // CheckAdditionalWeekOff returning 1 overrides whatever shift the roster gave for
                // this day and treats the day as a weekly off (-1).
                intAdditionalWeekOff = CheckAdditionalWeekOff(StartDate, EmployeeId);
                if (intAdditionalWeekOff == 1) intShiftId = -1;

                //For Shift should be unassigned
                if (intShiftId == 0)
                {
                    // No shift is assigned. The day is listed in gstrShiftValidation, and because
                    // intShiftId stays 0, the final gate skips it without any alert.
                    DOJStatus = "N";
                    if (gstrShiftValidation == string.Empty)
                    {
                        gstrShiftValidation = EmployeeId + "(" + StartDate.ToString(gstrDateFormat) + ")";
                    }
                    else
                    {
                        gstrShiftValidation = gstrShiftValidation + "," + EmployeeId + "(" + StartDate.ToString(gstrDateFormat) + ")";
                    }
                }

                else if (intShiftId == -1)
                {
                    //Enabling Including weekoff
                    if (rbIncludingWeeklyOff.Checked == true)
                    {
                        // With weekly offs included, a weekly-off day borrows the shift of the
                        // nearest earlier day that is not a weekly off.
                        DateTime tempdate = new DateTime();
                        tempdate = StartDate;

                        //  displaying the shift for the previous working day for weekoffs
                        do
                        {
                            // On the first pass an additional week off is kept at -1 without a
                            // lookup, and the flag is cleared. A roster lookup for that same day
                            // could return its regular shift and end the walk on the off day
                            // itself. Example: Sunday is off, Saturday is off and Friday has shift
                            // 4. The walk reads Sunday, then Saturday, then Friday, and loads
                            // shift 4.
                            if (intAdditionalWeekOff == 1)
                            {
                                intShiftId = -1;
                                intAdditionalWeekOff = 0;
                            }
                            else
                            {
                                intShiftId = objShiftExchange.SelectShiftId(EmployeeId, tempdate.Year.ToString(), tempdate.Month.ToString(), tempdate.Day.ToString());
                            }
                            // Steps back one day after each read. The loop continues only while
                            // the value read is -1, so a day that returns 0 (unassigned) also ends
                            // the walk.
                            tempdate = tempdate.AddDays(-1);
                        } while (intShiftId == -1);

                        // shiftDS now holds the borrowed shift and intShiftId is no longer -1, so
                        // the weekly-off day is processed and inserted like a working day.
                        shiftDS = objShift.SelectShiftById(intShiftId);

                    }
                    //disabling Inclucing weekoff
                    else
                    {
                        // Weekly offs are excluded. The day keeps -1, shiftDS is not reloaded, and
                        // intJ marks the day so the final gate reports it as a weekly off.
                        intJ = 1;
                    }
                }
                else //Shift Id should not be zero
                {
                    //For Shift DataSet
                    shiftDS = objShift.SelectShiftById(intShiftId);
                }
                // Grades a clash with leave: 0 none, 1 partial overlap, 2 blocking. Only 2 stops
                // the insert, because the final gate tests leaveorholiday < 2.
                int leaveorholiday = 0;
                //Checking is available with Manual Time Entry
                if (rbSingleDayNo.Checked == true)
                {
                    //This condition to verify whether Leave is availed for these dates or not
                    if (intShiftId != -1 && intShiftId != 0)
                    {
                        shiftDS = objShift.SelectShiftById(intShiftId);

                        // Looks up leave for this day. The lookup reports no leave with "NoLeave"
                        // in its first two columns. An empty table matches none of the branches
                        // below and leaves the typed times as they are.
                        DataTable ds = objManualEntry.CheckLeaveForOnDuty(StartDate.ToShortDateString(), Convert.ToString( EmployeeId));

                        // Four positional cases follow: a one-day range, the first day of a longer
                        // range, a middle day and the last day. Each maps the leave session and
                        // the chosen sessions to new in and out times. Sessions are matched on the
                        // visible dropdown texts "First half" and "Second half", so renaming those
                        // list texts changes every branch here.
                        if (strFormatFromDate == strFormatToDate)
                        {
                            if (ds.Rows.Count > 0)
                            {
                                if (ds.Rows[0][0].ToString() != "NoLeave" && ds.Rows[0][1].ToString() != "NoLeave")
                                {
                                    // One-day range with first-half leave. Choosing the first half
                                    // only clashes fully (2). Second half only, or first to second
                                    // half, narrows the entry to second-half start through shift
                                    // end.
                                    if (ds.Rows[0]["Leave_SessionFrom"].ToString() == "First half" && ds.Rows[0]["Leave_SessionTo"].ToString() == "First half")
                                    {
                                        if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                        {
                                            leaveorholiday = 2;
                                        }
                                        else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                        {
                                            txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                            txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                        }
                                        if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                        {
                                            txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                            txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                        }
                                    }
                                    else if (ds.Rows[0]["Leave_SessionFrom"].ToString() == "Second half" && ds.Rows[0]["Leave_SessionTo"].ToString() == "Second half")
                                    {
                                        // Second-half leave. First half only, or first to second
                                        // half, narrows the entry to shift start through
                                        // first-half end. Second half only clashes fully.
                                        if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                        {
                                            txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                            txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                        }
                                        else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                        {
                                            leaveorholiday = 2;
                                        }
                                        if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                        {
                                            txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                            txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                        }


                                    }
                                    else
                                    {
                                        // Any other leave shape, such as one covering both halves,
                                        // blocks the day.
                                        leaveorholiday = 2;
                                    }
                                }
                                else
                                {
                                    // No leave on a one-day range. First half only maps to shift
                                    // start through first-half end. Second half only maps to
                                    // second-half start through shift end. First to second half
                                    // takes the full shift.
                                    if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                    {
                                        txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                        txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                    }
                                    else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                    {
                                        txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                        txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                    }
                                    if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                    {
                                        txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                        txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                    }
                                }
                            }
                        }
                        else if (StartDate < Convert.ToDateTime(strFormatToDate))
                        {
                            // First day of a multi-day range. With first-half leave, every session
                            // choice sets the entry to second-half start through shift end.
                            if (StartDate == Convert.ToDateTime(strFormatFromDate))
                            {
                                if (ds.Rows.Count > 0)
                                {
                                    if (ds.Rows[0][0].ToString() != "NoLeave" && ds.Rows[0][1].ToString() != "NoLeave")
                                    {
                                        if (ds.Rows[0]["Leave_SessionFrom"].ToString() == "First half" && ds.Rows[0]["Leave_SessionTo"].ToString() == "First half")
                                        {
                                            if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                            {
                                                txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                                txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                            }
                                            else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                            {
                                                txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                                txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                            }
                                            else if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                            {
                                                txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                                txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                            }
                                            else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                            {
                                                txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                                txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                            }

                                        }
                                        else if (ds.Rows[0]["Leave_SessionFrom"].ToString() == "Second half" && ds.Rows[0]["Leave_SessionTo"].ToString() == "Second half")
                                        {
                                            // Second-half leave on the first day. A first-half
                                            // start is cut to shift start through first-half end.
                                            // A second-half start clashes fully (2).
                                            if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                            {
                                                txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                                txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                            }
                                            else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                            {
                                                leaveorholiday = 2;
                                            }
                                            else if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                            {
                                                txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                                txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                            }
                                            else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                            {
                                                leaveorholiday = 2;
                                            }
                                        }
                                        else
                                        {
                                            leaveorholiday = 2;
                                        }
                                    }
                                    else
                                    {
                                        // No leave on the first day. A first-half start runs from
                                        // shift start to shift end, even for first half only. A
                                        // second-half start begins at the second-half start time
                                        // and runs to shift end.
                                        if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                        {
                                            txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                            txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                        }
                                        else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                        {
                                            txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                            txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                        }
                                        if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                        {
                                            txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                            txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                        }
                                        if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                        {
                                            txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                            txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Middle day of the range. Leave trims the day exactly as on the
                                // first day. With no leave, the full shift from start to end is
                                // used whatever sessions were chosen.
                                if (ds.Rows.Count > 0)
                                {
                                    if (ds.Rows[0][0].ToString() != "NoLeave" && ds.Rows[0][1].ToString() != "NoLeave")
                                    {
                                        if (ds.Rows[0]["Leave_SessionFrom"].ToString() == "First half" && ds.Rows[0]["Leave_SessionTo"].ToString() == "First half")
                                        {
                                            if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                            {
                                                txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                                txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                            }
                                            else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                            {
                                                txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                                txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                            }
                                            else if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                            {
                                                txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                                txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                            }
                                            else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                            {
                                                txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                                txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                            }
                                        }
                                        else if (ds.Rows[0]["Leave_SessionFrom"].ToString() == "Second half" && ds.Rows[0]["Leave_SessionTo"].ToString() == "Second half")
                                        {
                                            if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                            {
                                                txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                                txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                            }
                                            else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                            {
                                                leaveorholiday = 2;
                                            }
                                            else if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                            {
                                                txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                                txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                            }
                                            else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                            {
                                                leaveorholiday = 2;
                                            }
                                        }
                                        else
                                        {
                                            leaveorholiday = 2;
                                        }
                                    }
                                    else
                                    {
                                        txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                        txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Last day of the range. With first-half leave, first half only
                            // clashes fully (2). Second half only, or first to second half, runs
                            // from second-half start to shift end. Second to first half leaves the
                            // times unchanged.
                            if (ds.Rows.Count > 0)
                            {
                                if (ds.Rows[0][0].ToString() != "NoLeave" && ds.Rows[0][1].ToString() != "NoLeave")
                                {
                                    if (ds.Rows[0]["Leave_SessionFrom"].ToString() == "First half" && ds.Rows[0]["Leave_SessionTo"].ToString() == "First half")
                                    {
                                        if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                        {
                                            leaveorholiday = 2;
                                        }
                                        else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                        {
                                            txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                            txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                        }
                                        if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                        {
                                            txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                            txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                        }
                                    }
                                    else if (ds.Rows[0]["Leave_SessionFrom"].ToString() == "Second half" && ds.Rows[0]["Leave_SessionTo"].ToString() == "Second half")
                                    {
                                        // Second-half leave on the last day. Any choice ending in
                                        // the first half, and first to second half, is cut to
                                        // shift start through first-half end. Second half only
                                        // clashes fully.
                                        if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                        {
                                            txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                            txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                        }
                                        else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                        {
                                            leaveorholiday = 2;
                                        }
                                        if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                        {
                                            txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                            txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                        }
                                        if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                        {
                                            txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                            txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                        }
                                    }
                                    else
                                    {
                                        leaveorholiday = 2;
                                    }
                                }
                                else
                                {
                                    // No leave on the last day. Choices that end in the first half
                                    // stop at first-half end. Choices that end in the second half
                                    // run from shift start to shift end.
                                    if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                    {
                                        txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                        txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                    }
                                    else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                    {
                                        txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                        txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                    }
                                    if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                    {
                                        txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                        txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                    }
                                    if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                    {
                                        txt_ShiftIn.Text = shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                        txt_ShiftOut.Text = shiftDS.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                    }

                                }
                            }
                        }
                    }
                    //This checking is available for Checking whether Permission availed or not
                }
                // Holds the permission overlap result, and is later reused for the on-duty overlap
                // result. Non-zero means an existing entry overlaps. It stays 0 for weekly-off and
                // unassigned days, so those days skip both checks.
                int intCheckTimeEntry = 0;
                if (intShiftId != 0 && intShiftId != -1)
                {
                //check whether shift crosses two dates otherwise simple
                if (shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString().Contains("PM") && shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString().Contains("AM"))
                {
                    // Night shift, where the start contains PM and the end contains AM. On the
                    // range's first day the typed times are used. PM to AM spans this day into the
                    // next, AM to AM lies wholly on the next day, and anything else stays on this
                    // day. Example: for a 10 PM–6 AM shift, an entry of 11 PM–2 AM checks 11 PM on
                    // this day to 2 AM on the next.
                    if (strFormatFromDate == objCommon.DateConvertion(gstrDateFormat, StartDate.ToString(gstrDateFormat)))
                    {
                        if (txt_ShiftIn.Text.Contains("PM") && txt_ShiftOut.Text.Contains("AM"))
                        {
                            intCheckTimeEntry = objManualEntry.CheckPermissionForOnDuty(EmployeeId, StartDate.ToShortDateString(), txt_ShiftIn.Text, StartDate.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);

                        }
                        else if (txt_ShiftIn.Text.Contains("AM") && txt_ShiftOut.Text.Contains("AM"))
                        {
                            intCheckTimeEntry = objManualEntry.CheckPermissionForOnDuty(EmployeeId, StartDate.AddDays(1).ToShortDateString(), txt_ShiftIn.Text, StartDate.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);
                        }
                        else
                        {
                            intCheckTimeEntry = objManualEntry.CheckPermissionForOnDuty(EmployeeId, StartDate.ToShortDateString(), txt_ShiftIn.Text, StartDate.ToShortDateString(), txt_ShiftOut.Text);
                        }

                    }
                    else if (strFormatToDate == objCommon.DateConvertion(gstrDateFormat, StartDate.ToString(gstrDateFormat)))
                    {
                        if (txt_ShiftIn.Text.Contains("PM") && txt_ShiftOut.Text.Contains("AM"))
                        {
                            intCheckTimeEntry = objManualEntry.CheckPermissionForOnDuty(EmployeeId, StartDate.ToShortDateString(), shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString(), StartDate.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);
                        }
                        else if (txt_ShiftIn.Text.Contains("AM") && txt_ShiftOut.Text.Contains("AM"))
                        {
                            intCheckTimeEntry = objManualEntry.CheckPermissionForOnDuty(EmployeeId, StartDate.AddDays(1).ToShortDateString(), shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString(), StartDate.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);
                        }
                        else
                        {
                            intCheckTimeEntry = objManualEntry.CheckPermissionForOnDuty(EmployeeId, StartDate.ToShortDateString(), shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString(), StartDate.ToShortDateString(), txt_ShiftOut.Text);
                        }
                    }
                    else
                    {
                        // On middle days the check covers the whole shift from start to end, with
                        // the same next-day rules.
                        if (txt_ShiftIn.Text.Contains("PM") && txt_ShiftOut.Text.Contains("AM"))
                        {
                            intCheckTimeEntry = objManualEntry.CheckPermissionForOnDuty(EmployeeId, StartDate.ToShortDateString(), shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString(), StartDate.AddDays(1).ToShortDateString(), shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString());
                        }
                        else if (txt_ShiftIn.Text.Contains("AM") && txt_ShiftOut.Text.Contains("AM"))
                        {
                            intCheckTimeEntry = objManualEntry.CheckPermissionForOnDuty(EmployeeId, StartDate.AddDays(1).ToShortDateString(), shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString(), StartDate.AddDays(1).ToShortDateString(), shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString());
                        }
                        else
                        {
                            intCheckTimeEntry = objManualEntry.CheckPermissionForOnDuty(EmployeeId, StartDate.ToShortDateString(), shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString(), StartDate.ToShortDateString(), shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString());
                        }
                    }
                }
                else
                {
                    // Day shift: everything stays on one date. The first day checks the typed
                    // times, the last day checks shift start to the typed out time, and middle
                    // days check the full shift.
                    if (strFormatFromDate == objCommon.DateConvertion(gstrDateFormat, StartDate.ToString(gstrDateFormat)))
                    {
                        intCheckTimeEntry = objManualEntry.CheckPermissionForOnDuty(EmployeeId, StartDate.ToShortDateString(), txt_ShiftIn.Text, StartDate.ToShortDateString(), txt_ShiftOut.Text);
                    }
                    else if (strFormatToDate == objCommon.DateConvertion(gstrDateFormat, StartDate.ToString(gstrDateFormat)))
                    {
                        intCheckTimeEntry = objManualEntry.CheckPermissionForOnDuty(EmployeeId, StartDate.ToShortDateString(), shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString(), StartDate.ToShortDateString(), txt_ShiftOut.Text);
                    }
                    else
                    {
                        intCheckTimeEntry = objManualEntry.CheckPermissionForOnDuty(EmployeeId, StartDate.ToShortDateString(), shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString(), StartDate.ToShortDateString(), shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString());
                    }
                }
                }


                int intholidayvalidation = 0;
                // Holiday lookup. A holiday counts only when weekly offs are excluded, so with
                // weekly offs included an on-duty entry can still go on a holiday.
                DataTable dtholidaydate = objHolidayEventData.CheckDateForHoliday(StartDate.ToShortDateString(), EmployeeId);
                if (dtholidaydate.Rows.Count > 0 && rbExcludingWeeklyOff.Checked)
                {
                    intholidayvalidation = 1;
                }

                // Single-day mode compares the typed times with the shift halves instead of
                // rewriting them. DateTime.Parse on a time-only string gives that time on today's
                // date, so these are time-of-day comparisons.
                if (rbSingleDayYes.Checked == true)
                {
                    if (intShiftId != -1 && intShiftId != 0)
                    {
                        DataTable dt = objManualEntry.CheckLeaveForOnDuty(StartDate.ToShortDateString(), Convert.ToString(EmployeeId));
                        if (dt.Rows.Count > 0)
                        {
                            // First-half leave. For a night shift, any in time at or after shift
                            // start overlaps. Otherwise, an in time between shift start and
                            // first-half end overlaps. Both cases grade 1, which the < 2 gate
                            // still lets through.
                            if (dt.Rows[0]["Leave_SessionFrom"].ToString() == "First half" && dt.Rows[0]["Leave_SessionTo"].ToString() == "First half")
                            {
                                if (shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString().Contains("PM") && shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString().Contains("AM"))
                                {
                                    if (DateTime.Parse(txt_ShiftIn.Text.ToString()) >= DateTime.Parse(shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString()))
                                    {
                                        leaveorholiday = 1;
                                    }

                                }
                                else if (DateTime.Parse(txt_ShiftIn.Text.ToString()) >= DateTime.Parse(shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString()) && DateTime.Parse(txt_ShiftIn.Text.ToString()) <= DateTime.Parse(shiftDS.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString()))
                                {
                                    leaveorholiday = 1;
                                }
                            }
                            else if (dt.Rows[0]["Leave_SessionFrom"].ToString() == "Second half" && dt.Rows[0]["Leave_SessionTo"].ToString() == "Second half")
                            {
                                // Second-half leave. For a night shift, an in time at or before
                                // shift end overlaps. For a day shift, an entry ending at or after
                                // second-half start and starting by shift end overlaps. Example:
                                // shift 9 AM–6 PM with the second half from 1:30 PM, an entry of 2
                                // PM–4 PM gives 1.
                                if (shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString().Contains("PM") && shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString().Contains("AM"))
                                {
                                    if (DateTime.Parse(txt_ShiftIn.Text.ToString()) <= DateTime.Parse(shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString()))
                                    {
                                        leaveorholiday = 1;
                                    }
                                }
                                else if (DateTime.Parse(txt_ShiftOut.Text.ToString()) >= DateTime.Parse(shiftDS.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString()) && DateTime.Parse(txt_ShiftIn.Text.ToString()) <= DateTime.Parse(shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString()))
                                {
                                    leaveorholiday = 1;
                                }
                            }
                            else if (dt.Rows[0]["Leave_SessionFrom"].ToString() == "First half" && dt.Rows[0]["Leave_SessionTo"].ToString() == "Second half")
                            {
                                // Leave that spans both halves blocks the day.
                                leaveorholiday = 2;
                            }
                        }
                    }
                }
                // Puts back -1 for a day flagged as an excluded weekly off, so it reaches the
                // weekly-off branch of the final gate. intJ is then cleared for the next day.
                if (intJ == 1)
                {
                    intShiftId = -1;
                    intJ = 0;
                }
                // Final gate, checked in this order. An unassigned shift does nothing more. A
                // counted holiday reports a holiday. A blocking leave reports a leave. A
                // permission overlap reports a permission. A weekly off reports a weekly off. Only
                // a working shift goes on to the on-duty overlap check, the timing check and the
                // insert.
                if (intShiftId != 0)
                {
                    if (intholidayvalidation == 0)
                    {
                        if (leaveorholiday < 2)
                        {
                            if (intCheckTimeEntry != 0)
                            {
                                // Once at least one day has been inserted, the alert also sends
                                // the browser to the on-duty list. Otherwise the user stays on the
                                // page. Every alert uses the same type and the key "Alert", and
                                // ScriptManager ignores a later registration with the same type
                                // and key in a request.
                                if (gintInsertCount >= 1)
                                {
                                    strMsg = "Permission entry is already availed For this Duration " + StartDate.ToString(gstrDateFormat);
                                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + strMsg + "'); location.replace('TA_UI_Transactions_OnDutyList.aspx');", true);
                                }
                                else
                                {
                                    strMsg = "Permission entry is already availed For this Duration " + StartDate.ToString(gstrDateFormat);
                                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + strMsg + "');", true);
                                }
                            }
                            else
                            {
                                if (intShiftId != -1)
                                {
                                    if (intShiftId != 0)
                                    {
                                        // On-duty overlap check against existing entries, using
                                        // the same date rules as the permission check. Here the
                                        // night-shift test formats the stored shift times as
                                        // hh:mm:ss tt before looking for PM and AM.
                                        if (strFormatFromDate == objCommon.DateConvertion(gstrDateFormat, StartDate.ToString(gstrDateFormat)) && strFormatToDate == objCommon.DateConvertion(gstrDateFormat, StartDate.ToString(gstrDateFormat)))
                                        {
                                            if (txt_ShiftIn.Text.Contains("PM") && txt_ShiftOut.Text.Contains("AM"))
                                            {
                                                intCheckTimeEntry = objManualEntry.CheckManualODEntry(EmployeeId, StartDate.ToShortDateString(), txt_ShiftIn.Text, StartDate.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);
                                            }
                                            else if (txt_ShiftIn.Text.Contains("AM") && txt_ShiftOut.Text.Contains("AM"))
                                            {
                                                if (Convert.ToDateTime(shiftDS.Tables[0].Rows[0]["Shift_StartTime"]).ToString("hh:mm:ss tt").Contains("PM") && Convert.ToDateTime(shiftDS.Tables[0].Rows[0]["Shift_EndTime"]).ToString("hh:mm:ss tt").Contains("AM"))
                                                {
                                                    intCheckTimeEntry = objManualEntry.CheckManualODEntry(EmployeeId, StartDate.AddDays(1).ToShortDateString(), txt_ShiftIn.Text, StartDate.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);
                                                }
                                                else
                                                {
                                                    intCheckTimeEntry = objManualEntry.CheckManualODEntry(EmployeeId, StartDate.ToShortDateString(), txt_ShiftIn.Text, StartDate.ToShortDateString(), txt_ShiftOut.Text);
                                                }
                                            }
                                            else
                                            {
                                                intCheckTimeEntry = objManualEntry.CheckManualODEntry(EmployeeId, StartDate.ToShortDateString(), txt_ShiftIn.Text, StartDate.ToShortDateString(), txt_ShiftOut.Text);
                                            }
                                        }
                                        else if (strFormatFromDate == objCommon.DateConvertion(gstrDateFormat, StartDate.ToString(gstrDateFormat)))
                                        {
                                            // First day of a longer range. The end time is the
                                            // typed out time only when the next day is the range
                                            // end; otherwise the shift end is used.
                                            if (txt_ShiftIn.Text.Contains("PM") && txt_ShiftOut.Text.Contains("AM"))
                                            {
                                                intCheckTimeEntry = objManualEntry.CheckManualODEntry(EmployeeId, StartDate.ToShortDateString(), txt_ShiftIn.Text, StartDate.AddDays(1).ToShortDateString(), strFormatToDate == objCommon.DateConvertion(gstrDateFormat, StartDate.AddDays(1).ToString(gstrDateFormat)) ? txt_ShiftOut.Text : Convert.ToString(shiftDS.Tables[0].Rows[0]["Shift_EndTime"]));
                                            }
                                            else if (txt_ShiftIn.Text.Contains("AM") && txt_ShiftOut.Text.Contains("AM"))
                                            {
                                                if (Convert.ToDateTime(shiftDS.Tables[0].Rows[0]["Shift_StartTime"]).ToString("hh:mm:ss tt").Contains("PM") && Convert.ToDateTime(shiftDS.Tables[0].Rows[0]["Shift_EndTime"]).ToString("hh:mm:ss tt").Contains("AM"))
                                                {
                                                    intCheckTimeEntry = objManualEntry.CheckManualODEntry(EmployeeId, StartDate.AddDays(1).ToShortDateString(), txt_ShiftIn.Text, StartDate.AddDays(1).ToShortDateString(), strFormatToDate == objCommon.DateConvertion(gstrDateFormat, StartDate.AddDays(1).ToString(gstrDateFormat)) ? txt_ShiftOut.Text : Convert.ToString(shiftDS.Tables[0].Rows[0]["Shift_EndTime"]));
                                                }
                                                else
                                                {
                                                    intCheckTimeEntry = objManualEntry.CheckManualODEntry(EmployeeId, StartDate.ToShortDateString(), txt_ShiftIn.Text, StartDate.ToShortDateString(), txt_ShiftOut.Text);
                                                }
                                            }
                                            else
                                            {
                                                intCheckTimeEntry = objManualEntry.CheckManualODEntry(EmployeeId, StartDate.ToShortDateString(), txt_ShiftIn.Text, StartDate.ToShortDateString(), strFormatToDate == objCommon.DateConvertion(gstrDateFormat, StartDate.AddDays(1).ToString(gstrDateFormat)) ? txt_ShiftOut.Text : Convert.ToString(shiftDS.Tables[0].Rows[0]["Shift_EndTime"]));
                                            }
                                        }
                                        else if (strFormatToDate == objCommon.DateConvertion(gstrDateFormat, StartDate.ToString(gstrDateFormat)))
                                        {
                                            // Last day. The check starts at the shift start
                                            // formatted as hh:mm:ss tt and ends at the typed out
                                            // time. AM to AM on a night shift moves to the next
                                            // day.
                                            if (txt_ShiftIn.Text.Contains("PM") && txt_ShiftOut.Text.Contains("AM"))
                                            {
                                                intCheckTimeEntry = objManualEntry.CheckManualODEntry(EmployeeId, StartDate.ToShortDateString(),
                                                      Convert.ToDateTime(shiftDS.Tables[0].Rows[0]["Shift_StartTime"]).ToString("hh:mm:ss tt"), StartDate.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);
                                            }
                                            else if (txt_ShiftIn.Text.Contains("AM") && txt_ShiftOut.Text.Contains("AM"))
                                            {
                                                if (Convert.ToDateTime(shiftDS.Tables[0].Rows[0]["Shift_StartTime"]).ToString("hh:mm:ss tt").Contains("PM") && Convert.ToDateTime(shiftDS.Tables[0].Rows[0]["Shift_EndTime"]).ToString("hh:mm:ss tt").Contains("AM"))
                                                {
                                                    intCheckTimeEntry = objManualEntry.CheckManualODEntry(EmployeeId, StartDate.AddDays(1).ToShortDateString(),
                                                               txt_ShiftIn.Text, StartDate.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);
                                                }
                                                else
                                                {
                                                    intCheckTimeEntry = objManualEntry.CheckManualODEntry(EmployeeId, StartDate.ToShortDateString(),
                                                        txt_ShiftIn.Text, StartDate.ToShortDateString(), txt_ShiftOut.Text);
                                                }

                                            }
                                            else
                                            {
                                                intCheckTimeEntry = objManualEntry.CheckManualODEntry(EmployeeId, StartDate.ToShortDateString(),
                                                   txt_ShiftIn.Text, StartDate.ToShortDateString(), txt_ShiftOut.Text);
                                            }
                                        }
                                        else if (txt_ShiftIn.Text.Contains("PM") && txt_ShiftOut.Text.Contains("AM"))
                                        {
                                            // Middle day with a PM to AM entry. The check runs
                                            // from the shift start into the next day. It ends at
                                            // the typed out time only if that next day is the
                                            // range end, otherwise at the shift end.
                                            intCheckTimeEntry = objManualEntry.CheckManualODEntry(EmployeeId, StartDate.ToShortDateString(),
                                                Convert.ToDateTime(shiftDS.Tables[0].Rows[0]["Shift_StartTime"]).ToString("hh:mm:ss tt"), StartDate.AddDays(1).ToShortDateString(), strFormatToDate == objCommon.DateConvertion(gstrDateFormat, StartDate.AddDays(1).ToString(gstrDateFormat)) ? txt_ShiftOut.Text : Convert.ToString(shiftDS.Tables[0].Rows[0]["Shift_EndTime"]));
                                        }
                                        else if (txt_ShiftIn.Text.Contains("AM") && txt_ShiftOut.Text.Contains("AM"))
                                        {
                                            // Middle day with an AM to AM entry. It falls wholly
                                            // on the next day for a night shift, and on this day
                                            // otherwise.
                                            if (Convert.ToDateTime(shiftDS.Tables[0].Rows[0]["Shift_StartTime"]).ToString("hh:mm:ss tt").Contains("PM") && Convert.ToDateTime(shiftDS.Tables[0].Rows[0]["Shift_EndTime"]).ToString("hh:mm:ss tt").Contains("AM"))
                                            {
                                                intCheckTimeEntry = objManualEntry.CheckManualODEntry(EmployeeId, StartDate.AddDays(1).ToShortDateString(),
                                                    txt_ShiftIn.Text, StartDate.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);
                                            }
                                            else
                                            {
                                                intCheckTimeEntry = objManualEntry.CheckManualODEntry(EmployeeId, StartDate.ToShortDateString(),
                                                    txt_ShiftIn.Text, StartDate.ToShortDateString(), txt_ShiftOut.Text);
                                            }
                                        }
                                        else
                                        {
                                            intCheckTimeEntry = objManualEntry.CheckManualODEntry(EmployeeId, StartDate.ToShortDateString(),
                                                        txt_ShiftIn.Text, StartDate.ToShortDateString(), txt_ShiftOut.Text);
                                        }
                                    }

                                //This Is To Check Whether ShiftTiming is notoverlapping to other days or not
                                string strShiftIn = shiftDS.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                string strShiftOut = shiftDS.Tables[0].Rows[0]["Shift_EndTime"].ToString();

                                // Window test. DateTime.Parse puts each time on today's date, so
                                // shift and entry times are shifted by whole days to line up.
                                // Example: for a 10 PM–6 AM shift, the end moves to the next day.
                                // An entry of 11 PM–5 AM gets only its out time moved, while 1
                                // AM–4 AM has both ends moved.
                                DateTime dtShiftIn = DateTime.Parse(strShiftIn);
                                DateTime dtShiftOut = DateTime.Parse(strShiftOut);

                                DateTime dtOnDuty_In = DateTime.Parse(txt_ShiftIn.Text);
                                DateTime dtOnDuty_Out = DateTime.Parse(txt_ShiftOut.Text);

                                if ((Convert.ToString(shiftDS.Tables[0].Rows[0]["Shift_StartTime"])).Contains("PM") && (Convert.ToString(shiftDS.Tables[0].Rows[0]["Shift_EndTime"])).Contains("AM"))
                                {
                                    dtShiftOut = dtShiftOut.AddDays(1);

                                    if (txt_ShiftIn.Text.Contains("AM"))
                                    {
                                        dtOnDuty_In = dtOnDuty_In.AddDays(1);
                                        dtOnDuty_Out = dtOnDuty_Out.AddDays(1);
                                    }
                                    else if (txt_ShiftOut.Text.Contains("AM"))
                                    {
                                        dtOnDuty_Out = dtOnDuty_Out.AddDays(1);
                                    }
                                }
                                // hdnAllowMax widens the end of the window by that many hours, or
                                // by 2 when its value is null. Example: a 9 AM–6 PM shift with 2
                                // gives a window of 9 AM–8 PM, so an entry of 8 AM–10 AM fails
                                // because it starts before 9 AM.
                                if (hdnAllowMax != null)
                                {
                                    if (hdnAllowMax.Value != null)
                                        dtShiftOut = dtShiftOut.AddHours(Convert.ToInt32(hdnAllowMax.Value));
                                    else
                                        dtShiftOut = dtShiftOut.AddHours(2);
                                }

                                // Outside the window, a day shift fails at once. A night-shift AM
                                // to AM entry is retested with the window start a day earlier, and
                                // is then also rejected if out is before in. A PM to AM entry is
                                // retested. Each failure shows AlertSelectedintimeandouttime
                                // through DisplayShiftTimingMessage and returns, so later days are
                                // never processed.
                                if (!(dtOnDuty_In >= dtShiftIn && dtOnDuty_Out <= dtShiftOut))
                                {
                                    if (Convert.ToDateTime(shiftDS.Tables[0].Rows[0]["Shift_StartTime"]).ToString("hh:mm:ss tt").Contains("PM") && Convert.ToDateTime(shiftDS.Tables[0].Rows[0]["Shift_EndTime"]).ToString("hh:mm:ss tt").Contains("AM"))
                                    {
                                        if (txt_ShiftIn.Text.Contains("AM") && txt_ShiftOut.Text.Contains("AM"))
                                        {
                                            if (!(dtOnDuty_In >= dtShiftIn.AddDays(-1) && dtOnDuty_Out <= dtShiftOut))
                                            {
                                                strMsg = rm.GetString("AlertSelectedintimeandouttime");
                                                DisplayShiftTimingMessage(strMsg);
                                                return;

                                            }
                                            else if (dtOnDuty_Out < dtOnDuty_In)
                                            {
                                                strMsg = rm.GetString("AlertSelectedintimeandouttime");
                                                DisplayShiftTimingMessage(strMsg);
                                                return;
                                            }
                                        }
                                        else if (txt_ShiftIn.Text.Contains("PM") && txt_ShiftOut.Text.Contains("AM"))
                                        {
                                            if (!(dtOnDuty_In >= dtShiftIn && dtOnDuty_Out.AddDays(1) <= dtShiftOut))
                                            {
                                                strMsg = rm.GetString("AlertSelectedintimeandouttime");
                                                DisplayShiftTimingMessage(strMsg);
                                                return;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        strMsg = rm.GetString("AlertSelectedintimeandouttime");
                                        DisplayShiftTimingMessage(strMsg);
                                        return;
                                    }
                                }
                                else if (txt_ShiftIn.Text.Contains("AM") && txt_ShiftOut.Text.Contains("AM") && dtOnDuty_Out < dtOnDuty_In)
                                {
                                    strMsg = rm.GetString("AlertSelectedintimeandouttime");
                                    DisplayShiftTimingMessage(strMsg);
                                    return;
                                }

                                // Zero means neither a permission nor an on-duty overlap. A day
                                // marked N, before joining, passes this test but is still not
                                // inserted.
                                if (intCheckTimeEntry == 0) //Timings were not already availed
                                {
                                    if (DOJStatus == "Y")
                                    {
                                        // Punch types and terminal ids come from hidden fields. A
                                        // blank terminal field becomes 0.
                                        string strinpunch = hdn_InPunchType.Value;
                                        string stroutpunch = hdn_OutPunchType.Value;

                                        if (hdn_InTerminal.Value != "")
                                        {
                                            intinpunchterminalid = Convert.ToInt32(hdn_InTerminal.Value);
                                        }
                                        else
                                        {
                                            intinpunchterminalid = 0;
                                        }

                                        if (hdn_OutTerminal.Value != "")
                                        {
                                            intoutpunchterminalid = Convert.ToInt32(hdn_OutTerminal.Value);
                                        }
                                        else
                                        {
                                            intoutpunchterminalid = 0;
                                        }


                                        // The manual entry date is the label's date passed through
                                        // DateConvertion, and it is the same for every day row.
                                        string strManualEntryDate = objCommon.DateConvertion(gstrDateFormat, lbl_EntryDate.Text);


                                        // Both times are rewritten as hh:mm:ss tt before the
                                        // insert, and the rewritten text stays in the boxes for
                                        // the days that follow.
                                        if (txt_ShiftIn.Text != string.Empty)
                                            txt_ShiftIn.Text = Convert.ToDateTime(txt_ShiftIn.Text).ToString("hh:mm:ss tt");

                                        if (txt_ShiftOut.Text != string.Empty)
                                            txt_ShiftOut.Text = Convert.ToDateTime(txt_ShiftOut.Text).ToString("hh:mm:ss tt");

                                        // Night-shift insert dates follow one rule on every day of
                                        // the range: PM to AM runs from this day into the next, AM
                                        // to AM sits wholly on the next day, and anything else
                                        // stays on this day. The attendance date argument is
                                        // always StartDate, and IntOndutyID links the row to the
                                        // header. Each path increments gintInsertCount first.
                                        if ((Convert.ToString(shiftDS.Tables[0].Rows[0]["Shift_StartTime"])).Contains("PM") && (Convert.ToString(shiftDS.Tables[0].Rows[0]["Shift_EndTime"])).Contains("AM"))
                                        {
                                            if (strFormatFromDate == objCommon.DateConvertion(gstrDateFormat, StartDate.ToString(gstrDateFormat)) && strFormatToDate == objCommon.DateConvertion(gstrDateFormat, StartDate.ToString(gstrDateFormat)))
                                            {
                                                gintInsertCount = gintInsertCount + 1;

                                                if (txt_ShiftIn.Text.Contains("PM") && txt_ShiftOut.Text.Contains("AM"))
                                                {
                                                    objManualEntry.InsertOnDutyEntry(EmployeeId, DateTime.Parse(strManualEntryDate), StartDate.ToShortDateString(),
                                                     txt_ShiftIn.Text, strinpunch, StartDate.AddDays(1).ToShortDateString(), txt_ShiftOut.Text, stroutpunch, intinpunchterminalid, intoutpunchterminalid, txt_Reason.Text.Trim().Replace("'", "''"), intTimeLossType, strManualTimeEntryStatus, gintUserId, ViewState["YearSettings_Id"].ToString(), 1, Convert.ToString(intShiftId), StartDate.ToShortDateString(), IntOndutyID);
                                                }
                                                else if (txt_ShiftIn.Text.Contains("AM") && txt_ShiftOut.Text.Contains("AM"))
                                                {
                                                    objManualEntry.InsertOnDutyEntry(EmployeeId, DateTime.Parse(strManualEntryDate), StartDate.AddDays(1).ToShortDateString(),
                                                     txt_ShiftIn.Text, strinpunch, StartDate.AddDays(1).ToShortDateString(), txt_ShiftOut.Text, stroutpunch, intinpunchterminalid, intoutpunchterminalid, txt_Reason.Text.Trim().Replace("'", "''"), intTimeLossType, strManualTimeEntryStatus, gintUserId, ViewState["YearSettings_Id"].ToString(), 1, Convert.ToString(intShiftId), StartDate.ToShortDateString(), IntOndutyID);
                                                }
                                                else
                                                {
                                                    objManualEntry.InsertOnDutyEntry(EmployeeId, DateTime.Parse(strManualEntryDate), StartDate.ToShortDateString(),
                                                     txt_ShiftIn.Text, strinpunch, StartDate.ToShortDateString(), txt_ShiftOut.Text, stroutpunch, intinpunchterminalid, intoutpunchterminalid, txt_Reason.Text.Trim().Replace("'", "''"), intTimeLossType, strManualTimeEntryStatus, gintUserId, ViewState["YearSettings_Id"].ToString(), 1, Convert.ToString(intShiftId), StartDate.ToShortDateString(), IntOndutyID);
                                                }
                                            }

                                            else if (strFormatFromDate == objCommon.DateConvertion(gstrDateFormat, StartDate.ToString(gstrDateFormat)))
                                            {
                                                gintInsertCount = gintInsertCount + 1;
                                                if (txt_ShiftIn.Text.Contains("PM") && txt_ShiftOut.Text.Contains("AM"))
                                                {
                                                    objManualEntry.InsertOnDutyEntry(EmployeeId, DateTime.Parse(strManualEntryDate), StartDate.ToShortDateString(),
                                                     txt_ShiftIn.Text, strinpunch, StartDate.AddDays(1).ToShortDateString(), txt_ShiftOut.Text, stroutpunch, intinpunchterminalid, intoutpunchterminalid, txt_Reason.Text.Trim().Replace("'", "''"), intTimeLossType, strManualTimeEntryStatus, gintUserId, ViewState["YearSettings_Id"].ToString(), 1, Convert.ToString(intShiftId), StartDate.ToShortDateString(), IntOndutyID);
                                                }
                                                else if (txt_ShiftIn.Text.Contains("AM") && txt_ShiftOut.Text.Contains("AM"))
                                                {
                                                    objManualEntry.InsertOnDutyEntry(EmployeeId, DateTime.Parse(strManualEntryDate), StartDate.AddDays(1).ToShortDateString(),
                                                     txt_ShiftIn.Text, strinpunch, StartDate.AddDays(1).ToShortDateString(), txt_ShiftOut.Text, stroutpunch, intinpunchterminalid, intoutpunchterminalid, txt_Reason.Text.Trim().Replace("'", "''"), intTimeLossType, strManualTimeEntryStatus, gintUserId, ViewState["YearSettings_Id"].ToString(), 1, Convert.ToString(intShiftId), StartDate.ToShortDateString(), IntOndutyID);
                                                }
                                                else
                                                {
                                                    objManualEntry.InsertOnDutyEntry(EmployeeId, DateTime.Parse(strManualEntryDate), StartDate.ToShortDateString(),
                                                     txt_ShiftIn.Text, strinpunch, StartDate.ToShortDateString(), txt_ShiftOut.Text, stroutpunch, intinpunchterminalid, intoutpunchterminalid, txt_Reason.Text.Trim().Replace("'", "''"), intTimeLossType, strManualTimeEntryStatus, gintUserId, ViewState["YearSettings_Id"].ToString(), 1, Convert.ToString(intShiftId), StartDate.ToShortDateString(), IntOndutyID);
                                                }
                                            }
                                            else
                                            {
                                                gintInsertCount = gintInsertCount + 1;

                                                if (txt_ShiftIn.Text.Contains("PM") && txt_ShiftOut.Text.Contains("AM"))
                                                {
                                                    objManualEntry.InsertOnDutyEntry(EmployeeId, DateTime.Parse(strManualEntryDate), StartDate.ToShortDateString(),
                                                       txt_ShiftIn.Text, strinpunch, StartDate.AddDays(1).ToShortDateString(), txt_ShiftOut.Text, stroutpunch, intinpunchterminalid, intoutpunchterminalid, txt_Reason.Text.Trim().Replace("'", "''"), intTimeLossType, strManualTimeEntryStatus, gintUserId, ViewState["YearSettings_Id"].ToString(), 1, Convert.ToString(intShiftId), StartDate.ToShortDateString(), IntOndutyID);
                                                }
                                                else if (txt_ShiftIn.Text.Contains("AM") && txt_ShiftOut.Text.Contains("AM"))
                                                {
                                                    objManualEntry.InsertOnDutyEntry(EmployeeId, DateTime.Parse(strManualEntryDate), StartDate.AddDays(1).ToShortDateString(),
                                                       txt_ShiftIn.Text, strinpunch, StartDate.AddDays(1).ToShortDateString(), txt_ShiftOut.Text, stroutpunch, intinpunchterminalid, intoutpunchterminalid, txt_Reason.Text.Trim().Replace("'", "''"), intTimeLossType, strManualTimeEntryStatus, gintUserId, ViewState["YearSettings_Id"].ToString(), 1, Convert.ToString(intShiftId), StartDate.ToShortDateString(), IntOndutyID);
                                                }
                                                else
                                                {
                                                    objManualEntry.InsertOnDutyEntry(EmployeeId, DateTime.Parse(strManualEntryDate), StartDate.ToShortDateString(),
                                                       txt_ShiftIn.Text, strinpunch, StartDate.ToShortDateString(), txt_ShiftOut.Text, stroutpunch, intinpunchterminalid, intoutpunchterminalid, txt_Reason.Text.Trim().Replace("'", "''"), intTimeLossType, strManualTimeEntryStatus, gintUserId, ViewState["YearSettings_Id"].ToString(), 1, Convert.ToString(intShiftId), StartDate.ToShortDateString(), IntOndutyID);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Day shift: the row is always dated this day. With
                                            // weekly offs excluded, only days whose shift is not
                                            // -1 are inserted. With them included, every day is
                                            // inserted, and weekly offs carry the borrowed shift
                                            // id.
                                            gintInsertCount = gintInsertCount + 1;

                                            if (!rbIncludingWeeklyOff.Checked)
                                            {
                                                if (intShiftId != -1)
                                                {
                                                    objManualEntry.InsertOnDutyEntry(EmployeeId, DateTime.Parse(strManualEntryDate), StartDate.ToShortDateString(),
                                                    txt_ShiftIn.Text, strinpunch, StartDate.ToShortDateString(), txt_ShiftOut.Text, stroutpunch, intinpunchterminalid, intoutpunchterminalid, txt_Reason.Text.Trim().Replace("'", "''"), intTimeLossType, strManualTimeEntryStatus, gintUserId, Convert.ToString(ViewState["YearSettings_Id"]), 1, Convert.ToString(intShiftId), StartDate.ToShortDateString(), IntOndutyID);
                                                }
                                            }
                                            else
                                            {
                                                objManualEntry.InsertOnDutyEntry(EmployeeId, DateTime.Parse(strManualEntryDate), StartDate.ToShortDateString(),
                                                    txt_ShiftIn.Text, strinpunch, StartDate.ToShortDateString(), txt_ShiftOut.Text, stroutpunch, intinpunchterminalid, intoutpunchterminalid, txt_Reason.Text.Trim().Replace("'", "''"), intTimeLossType, strManualTimeEntryStatus, gintUserId, Convert.ToString(ViewState["YearSettings_Id"]), 1, Convert.ToString(intShiftId), StartDate.ToShortDateString(), IntOndutyID);
                                            }
                                        }

                                    }

                                }

                                else
                                {
                                    // A day that overlaps an existing permission or on-duty entry
                                    // is listed as Id(date), comma-separated, in gstrEmployeeIds
                                    // instead of being inserted.
                                    if (gstrEmployeeIds == string.Empty)
                                    {
                                        gstrEmployeeIds = EmployeeId + "(" + StartDate.ToString(gstrDateFormat) + ")";
                                    }
                                    else
                                    {
                                        gstrEmployeeIds = gstrEmployeeIds + "," + EmployeeId + "(" + StartDate.ToString(gstrDateFormat) + ")";
                                    }
                                }
                                }
                                else
                                {
                                    // Weekly-off day with weekly offs excluded. No row is written,
                                    // intJ and the holiday flag are cleared, and an alert names
                                    // the day. Once ViewState["ODInsertStatus"] shows an earlier
                                    // insert, the alert also returns the browser to the list page.
                                    intJ = 0;
                                    if (intholidayvalidation == 1)
                                    {
                                        intholidayvalidation = 0;
                                    }


                                    if (Convert.ToInt32(ViewState["ODInsertStatus"]) >= 1)
                                    {
                                        strMsg = "No OnDuty Entry added on WeeklyOff/Holiday " + StartDate.ToString(gstrDateFormat);
                                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + strMsg + "'); location.replace('TA_UI_Transactions_OnDutyList.aspx');", true);
                                    }
                                    else
                                    {
                                        strMsg = "No OnDuty Entry added on WeeklyOff/Holiday " + StartDate.ToString(gstrDateFormat);
                                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + strMsg + "');", true);
                                    }
                                }
                            }
                        }
                    else
                    {
                        // Blocking leave: the day is skipped with an alert, which redirects to the
                        // list when a day has already been inserted.
                        if (gintInsertCount >= 1)
                        {
                            strMsg = "Leave entry is already availed For this Duration " + StartDate.ToString(gstrDateFormat);
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + strMsg + "'); location.replace('TA_UI_Transactions_OnDutyList.aspx');", true);
                        }
                        else
                        {

                            strMsg = "Leave entry is already availed For this Duration " + StartDate.ToString(gstrDateFormat);
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + strMsg + "');", true);
                        }
                    }
                }
                else
                {
                    // Counted holiday: the day is skipped. Here the redirect depends on
                    // ViewState["ODInsertStatus"], which is filled from gintInsertCount at the end
                    // of each day.
                    if (Convert.ToInt32(ViewState["ODInsertStatus"]) >= 1)
                    {
                        strMsg = "Holiday is already availed For this Duration " + StartDate.ToString(gstrDateFormat);
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + strMsg + "'); location.replace('TA_UI_Transactions_OnDutyList.aspx');", true);
                    }
                    else
                    {
                        //for single date validation
                        strMsg = "Holiday is already availed For this Duration " + StartDate.ToString(gstrDateFormat);
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + strMsg + "');", true);

                    }
                }
                }
            // Runs at the end of every day. ViewState["ODInsertStatus"] takes gintInsertCount only
            // while it is still 0, so after the first day that inserts it keeps that count.
            // Example: nothing is inserted on day 1 and one row on day 2, so it becomes 1, and a
            // weekly-off alert on day 3 then redirects to the list.
            if (Convert.ToInt32(ViewState["ODInsertStatus"]) == 0)
            {
                ViewState["ODInsertStatus"] = gintInsertCount;
            }

        }
        #endregion
    }

}
