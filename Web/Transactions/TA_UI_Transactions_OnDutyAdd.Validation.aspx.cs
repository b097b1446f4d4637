/*
 * Checks an on-duty request for one employee, day by day across the entered date range, and
 * returns false with a browser alert when the request clashes with data already held. For each day
 * it looks up the allotted shift, weekly offs, joining date, leave, permission, holidays and
 * earlier on-duty entries. It may also rewrite the shift in and out text boxes to the part of the
 * shift left after a half-day leave. Joining-date, missing-shift and existing-entry failures are
 * collected into comma-separated fields and reported together after the loop. Permission, leave,
 * holiday and time-order clashes stop the method at once.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DevExpress.Web;
using BusinessAccessLayer;
using System.Resources;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Web.SessionState;



public partial class Transactions_TA_UI_Transactions_OnDutyAdd : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    #region

    /// <summary>
    /// Returns true only when the loop ends with no early return and none of gstrDOJValidation,
    /// gstrShiftValidation, gstrEmployeeIds or onDuty holds text. The session drop-downs, the
    /// single-day and weekly-off radio buttons and the shift in and out boxes must be set before
    /// the call, because every day's pass reads them. The method only appends to the three gstr
    /// fields and never clears them, so any text they hold on entry counts as a failure.
    /// </summary>
    public bool Validation(string EmployeeId, string Type, int EmployeeAutoId)
    {
        // daysCount is reset so that it counts only the days of this call. It grows by one at the
        // end of each pass that is neither skipped by continue nor ended by a return.
        daysCount = 0;
        DataSet ds = new DataSet();
        // CheckShiftExchange changes meaning along a pass: first the day's shift id, then possibly
        // a shift id borrowed from an earlier day, and later the result of the existing-entry
        // lookup.
        int CheckShiftExchange = 0;
        int SkipWeeklyOff = 0;
        int AdditionalWO = 0;
        string StrFromDate = string.Empty;
        string StrToDate = string.Empty;
        // The session's date format is used both to print dates in the collected messages and to
        // build the strings compared with StrFromDate and StrToDate. If the session value is
        // missing, Convert.ToString gives an empty string and DateTime.ToString falls back to the
        // general format.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        // Both range ends come back through ref. They must parse with Convert.ToDateTime, since
        // the loop bounds are built from them, and they are also compared as plain strings with
        // each formatted day further down.
        ToConvertProperFormat(ref StrFromDate, ref StrToDate);

        string strDateOfJoining = string.Empty;
        DataSet dsdoj = new DataSet();
        // Only the first row's DateOfJoining is read. When there are no rows or the value is
        // DBNull, strDateOfJoining stays empty and the joining-date check is skipped for every
        // day.
        dsdoj = objEmployee.GetEmployeeDateOfJoining(EmployeeId, "", "", "S");
        if (dsdoj.Tables[0].Rows.Count > 0)
        {
            if (dsdoj.Tables[0].Rows[0]["DateOfJoining"] != DBNull.Value)
            {
                strDateOfJoining = Convert.ToString(dsdoj.Tables[0].Rows[0]["DateOfJoining"]);
            }
        }

        // Walks every calendar day from the start date to the end date inclusive, parsing
        // StrToDate again on each test. Example: the 1st to the 3rd of a month gives three passes.
        // If the start is after the end, the body never runs, daysCount stays 0 and the result
        // depends only on the fields tested after the loop.
        for (DateTime dt = Convert.ToDateTime(StrFromDate); dt <= Convert.ToDateTime(StrToDate); dt = dt.AddDays(1))
        {
            if (strDateOfJoining != string.Empty)
            {
                DateTime Doj;
                Doj = DateTime.Parse(strDateOfJoining);
                // A day before the joining date is recorded, but the pass goes on, so the shift,
                // leave and permission checks still run for that day. The recorded days only
                // become an alert after the loop.
                if (dt < Doj)
                {
                    if (gstrDOJValidation == string.Empty)
                    {
                        gstrDOJValidation = EmployeeId + "(" + dt.ToString(gstrDateFormat) + ")";
                    }
                    else
                    {
                        // Entries are joined with commas and each date is printed with
                        // gstrDateFormat. For example, two early days give E1(day1),E1(day2).
                        gstrDOJValidation = gstrDOJValidation + "," + EmployeeId + "(" + dt.ToString(gstrDateFormat) + ")";
                    }

                }

            }
            ds = new DataSet();
            // The branches below treat a result of 0 as no shift allotted, -1 as a weekly off, and
            // any other value as a shift id that SelectShiftById can load.
            CheckShiftExchange = objShiftExchange.SelectShiftId(EmployeeId, dt.Year.ToString(), dt.Month.ToString(), dt.Day.ToString());
            AdditionalWO = 0;
            SkipWeeklyOff = 0;
            // An additional weekly off overrides whatever shift the day has. A result of 1 turns
            // the day into -1, so it takes the weekly-off path.
            AdditionalWO = CheckAdditionalWeekOff(dt, EmployeeId);
            if (AdditionalWO == 1)
            {
                CheckShiftExchange = -1;
            }
            // A day with no shift is listed in gstrShiftValidation and ds stays empty. Because
            // CheckShiftExchange is 0, the later permission, leave and entry checks are all
            // bypassed, so the day is only counted.
            if (CheckShiftExchange == 0)
            {
                if (gstrShiftValidation == string.Empty)
                {
                    gstrShiftValidation = EmployeeId + "(" + dt.ToString(gstrDateFormat) + ")";
                }
                else
                {
                    gstrShiftValidation = gstrShiftValidation + "," + EmployeeId + "(" + dt.ToString(gstrDateFormat) + ")";
                }
            }
            else
            {
                if (CheckShiftExchange == -1)
                {
                    // With weekly offs included, the day borrows the shift of the nearest earlier
                    // day that has one. The rest of the pass then checks it like a working day on
                    // that shift.
                    if (rbIncludingWeeklyOff.Checked)
                    {
                        // Weekly Off 1st Day Check
                        DateTime StrTempDt = default(DateTime);
                        StrTempDt = dt;
                        do
                        {
                            // On the first pass of the backward walk the day itself is used. If it
                            // is an additional weekly off, -1 is kept instead of calling
                            // SelectShiftId again, so the override is not lost. AdditionalWO is
                            // then cleared so that every earlier day is looked up.
                            if (AdditionalWO == 1)
                            {
                                CheckShiftExchange = -1;
                                AdditionalWO = 0;
                            }
                            else
                            {
                                CheckShiftExchange = objShiftExchange.SelectShiftId(EmployeeId, StrTempDt.Year.ToString(), StrTempDt.Month.ToString(), StrTempDt.Day.ToString());
                            }
                            // The date steps back one day after each lookup. Example: a Sunday off
                            // with the Saturday on shift 5 ends the loop with CheckShiftExchange =
                            // 5. The walk also stops on 0; the day then takes the same path as a
                            // day with no shift, except that it is not listed in
                            // gstrShiftValidation.
                            StrTempDt = StrTempDt.AddDays(-1);
                        }
                        while (!(CheckShiftExchange != -1));

                        // ds now holds the borrowed shift's row, which the later checks read as
                        // this day's shift times.
                        ds = objShift.SelectShiftById(CheckShiftExchange);
                    }
                    else
                    {
                        // With weekly offs excluded, the whole day is skipped, so daysCount is not
                        // increased. SkipWeeklyOff is reset at the start of each day, so it does
                        // not carry over to the next day.
                        SkipWeeklyOff = 1;
                        continue;
                    }

                }
                else
                {
                    // On a normal working day, ds is loaded with the day's own shift row, whose
                    // start, half and end times drive the checks below.
                    ds = objShift.SelectShiftById(CheckShiftExchange);
                }
            }


            // intCheckSingleDayYse records the leave clash for the day. A value of 2 means leave
            // already covers the requested part of the day and ends the method with the leave
            // alert at the end of the pass. Values 0 and 1 both let the pass go on.
            int intCheckSingleDayYse = 0;
            // For a range request (single day not chosen), the day's leave is fetched and the in
            // and out boxes are rewritten to the part of the shift the on-duty may cover. The
            // boxes keep whatever was written last, so a value set for one day is still there for
            // the next day's checks unless that day overwrites it.
            if (rbSingleDayNo.Checked && CheckShiftExchange != -1 && CheckShiftExchange != 0)
            {
                ds = objShift.SelectShiftById(CheckShiftExchange);
                // The day is treated as having leave only when a first row exists and neither of
                // its first two columns reads "NoLeave". Leave_SessionFrom and Leave_SessionTo
                // then tell which halves are on leave.
                DataTable tb_leave = objManualEntry.CheckLeaveForOnDuty(dt.ToShortDateString(), Convert.ToString(EmployeeId));
                // The range ends are compared as strings, so this branch is the one-day range. The
                // branch after it handles the first and middle days of a longer range, and the
                // final else handles the last day.
                if (StrFromDate == StrToDate)
                {
                    if (tb_leave.Rows.Count > 0)
                    {
                        // Any leave pattern other than a single first half or a single second
                        // half, such as first half to second half, falls to the last else and
                        // counts as a clash.
                        if (tb_leave.Rows[0][0].ToString() != "NoLeave" && tb_leave.Rows[0][1].ToString() != "NoLeave")
                        {
                            // With leave in the first half, asking for the first half again is a
                            // clash (2). Asking for the second half, or for first half to second
                            // half, narrows the boxes to Shift_SecondHalf_StartTime through
                            // Shift_EndTime.
                            if (tb_leave.Rows[0]["Leave_SessionFrom"].ToString() == "First half" && tb_leave.Rows[0]["Leave_SessionTo"].ToString() == "First half")
                            {
                                if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                {
                                    intCheckSingleDayYse = 2;
                                }
                                else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                {
                                    txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                    txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                }
                                if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                {
                                    txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                    txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                }
                            }
                            else if (tb_leave.Rows[0]["Leave_SessionFrom"].ToString() == "Second half" && tb_leave.Rows[0]["Leave_SessionTo"].ToString() == "Second half")
                            {
                                // Leave in the second half mirrors the case above. A first-half
                                // request or a first-half-to-second-half request is cut to
                                // Shift_StartTime through Shift_FirstHalf_EndTime, and a
                                // second-half request is a clash.
                                if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                {
                                    txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                    txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                }
                                else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                {
                                    intCheckSingleDayYse = 2;
                                }
                                if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                {
                                    txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                    txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                }
                            }
                            else
                            { intCheckSingleDayYse = 2; }
                        }
                        else
                        {
                            // With no leave on this single day, the boxes take the shift times
                            // that match the chosen halves. For example, first half to second half
                            // gives Shift_StartTime to Shift_EndTime. A second-half-to-first-half
                            // choice leaves the boxes as typed.
                            if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                            {
                                txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                            }
                            else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                            {
                                txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                            }
                            if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                            {
                                txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                            }
                        }
                    }
                }
                else if (dt < Convert.ToDateTime(StrToDate))
                {
                    // On the first day of a longer range with first-half leave, every session
                    // choice is moved to the second half of the shift. With second-half leave, a
                    // request starting in the second half is a clash and one starting in the first
                    // half is cut to the first half.
                    if (dt == Convert.ToDateTime(StrFromDate))
                    {
                        if (tb_leave.Rows.Count > 0)
                        {
                            if (tb_leave.Rows[0][0].ToString() != "NoLeave" && tb_leave.Rows[0][1].ToString() != "NoLeave")
                            {
                                if (tb_leave.Rows[0]["Leave_SessionFrom"].ToString() == "First half" && tb_leave.Rows[0]["Leave_SessionTo"].ToString() == "First half")
                                {
                                    if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                    {
                                        txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                        txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                    }
                                    else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                    {
                                        txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                        txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                    }
                                    else if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                    {
                                        txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                        txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                    }
                                    else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                    {
                                        txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                        txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                    }
                                }
                                else if (tb_leave.Rows[0]["Leave_SessionFrom"].ToString() == "Second half" && tb_leave.Rows[0]["Leave_SessionTo"].ToString() == "Second half")
                                {
                                    if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                    {
                                        txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                        txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                    }
                                    else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                    {
                                        intCheckSingleDayYse = 2;
                                    }
                                    else if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                    {
                                        txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                        txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                    }
                                    else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                    {
                                        intCheckSingleDayYse = 2;
                                    }
                                }
                                else
                                { intCheckSingleDayYse = 2; }
                            }
                            else
                            {
                                // With no leave on the first day, a first-half-to-first-half
                                // choice still takes the whole shift, Shift_StartTime to
                                // Shift_EndTime. Any choice starting in the second half takes
                                // Shift_SecondHalf_StartTime to Shift_EndTime.
                                if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                {
                                    txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                    txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                }
                                else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                {
                                    txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                    txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                }
                                if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                {
                                    txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                    txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                }
                                if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                {
                                    txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                    txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                }
                            }
                        }

                    }
                    else
                    {
                        // A middle day follows the same leave rules as the first day. With no
                        // leave, the boxes always get the full shift, whatever halves were chosen.
                        if (tb_leave.Rows.Count > 0)
                        {
                            if (tb_leave.Rows[0][0].ToString() != "NoLeave" && tb_leave.Rows[0][1].ToString() != "NoLeave")
                            {
                                if (tb_leave.Rows[0]["Leave_SessionFrom"].ToString() == "First half" && tb_leave.Rows[0]["Leave_SessionTo"].ToString() == "First half")
                                {
                                    if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                    {
                                        txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                        txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                    }
                                    else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                    {
                                        txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                        txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                    }
                                    else if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                    {
                                        txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                        txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                    }
                                    else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                    {
                                        txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                        txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                    }
                                }
                                else if (tb_leave.Rows[0]["Leave_SessionFrom"].ToString() == "Second half" && tb_leave.Rows[0]["Leave_SessionTo"].ToString() == "Second half")
                                {
                                    if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                    {
                                        txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                        txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                    }
                                    else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                    {
                                        intCheckSingleDayYse = 2;
                                    }
                                    else if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                    {
                                        txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                        txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                    }
                                    else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                    {
                                        intCheckSingleDayYse = 2;
                                    }
                                }
                                else
                                { intCheckSingleDayYse = 2; }
                            }
                            else
                            {
                                txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                            }
                        }
                    }
                }
                else
                {
                    // On the last day with first-half leave, a first-half request is a clash and
                    // the other requests move to the second half. With second-half leave, a
                    // first-half-to-second-half request keeps Shift_StartTime to Shift_EndTime,
                    // the first-half and second-half-to-first-half requests end at
                    // Shift_FirstHalf_EndTime, and a second-half request is a clash.
                    if (tb_leave.Rows.Count > 0)
                    {
                        if (tb_leave.Rows[0][0].ToString() != "NoLeave" && tb_leave.Rows[0][1].ToString() != "NoLeave")
                        {
                            if (tb_leave.Rows[0]["Leave_SessionFrom"].ToString() == "First half" && tb_leave.Rows[0]["Leave_SessionTo"].ToString() == "First half")
                            {
                                if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                {
                                    intCheckSingleDayYse = 2;
                                }
                                else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                {
                                    txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                    txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                }
                                if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                {
                                    txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                    txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                }
                            }
                            else if (tb_leave.Rows[0]["Leave_SessionFrom"].ToString() == "Second half" && tb_leave.Rows[0]["Leave_SessionTo"].ToString() == "Second half")
                            {
                                if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                {
                                    txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                    txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                }
                                else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                {
                                    intCheckSingleDayYse = 2;
                                }
                                if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                {
                                    txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                    txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                }
                                if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                {
                                    txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                    txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                }
                            }
                            else
                            { intCheckSingleDayYse = 2; }
                        }
                        else
                        {
                            // With no leave on the last day, the in box follows the start session
                            // and the out box follows the end session, each on its own. Example:
                            // second half to second half gives Shift_SecondHalf_StartTime to
                            // Shift_EndTime, and first half to first half gives Shift_StartTime to
                            // Shift_FirstHalf_EndTime.
                            if (ddl_SessionFrom.SelectedItem.Text == "First half")
                            {
                                txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                            }
                            else if (ddl_SessionFrom.SelectedItem.Text == "Second half")
                            {
                                txt_ShiftIn.Text = ds.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                            }
                            if (ddl_SessionTo.SelectedItem.Text == "First half")
                            {
                                txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                            }
                            else if (ddl_SessionTo.SelectedItem.Text == "Second half")
                            {
                                txt_ShiftOut.Text = ds.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                            }
                        }
                    }
                }
            }
            else if (CheckShiftExchange != 0)
            {
                // When the single-day option is chosen instead, the typed times are checked for
                // order. For a shift whose start time is not in the PM, any in time after the out
                // time is rejected.
                if (!ds.Tables[0].Rows[0]["Shift_StartTime"].ToString().Contains("PM"))
                {
                    // The order check runs only when the shift date, in and out boxes all have
                    // text. With any of them empty, the order is not tested here.
                    if (txt_ShiftDate.Text != "" && (txt_ShiftIn.Text != "" && txt_ShiftOut.Text != ""))
                    {
                        // Both times are placed on the start date, so the difference is a span
                        // within one day. Example: in 6:00 PM and out 9:00 AM give -9 hours, which
                        // triggers the alert.
                        strIn = StrFromDate + " " + txt_ShiftIn.Text;
                        strOut = StrFromDate + " " + txt_ShiftOut.Text;
                        dtmIn = DateTime.Parse(strIn);
                        dtmOut = DateTime.Parse(strOut);
                        TimeSpan Hours;
                        Hours = dtmOut.Subtract(dtmIn);
                        double hoursvalue = Hours.TotalHours;
                        if (hoursvalue < 0)
                        {
                            // On a bad order, the alert text comes from the resource key
                            // Alert_StartTimeEndTime in culture ci, ManualTimeEntry is queued to
                            // run in the browser, focus moves to txt_InDate and the whole method
                            // stops.
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_StartTimeEndTime", ci) + "');", true);
                            string jss = "<script>ManualTimeEntry()</script>";
                            Page.RegisterStartupScript("a", jss);
                            txt_InDate.Focus();
                            return false;
                        }

                    }


                }
                else
                {
                    if (txt_ShiftDate.Text != "" && (txt_ShiftIn.Text != "" && txt_ShiftOut.Text != ""))
                    {
                        // For a shift that starts in the PM, an in time in the PM with an out time
                        // in the AM is taken as crossing midnight and is not tested. Only pairs
                        // with the same AM or PM marker are compared; for example, 11:00 PM to
                        // 10:00 PM fails.
                        if ((Convert.ToString(txt_ShiftIn.Text).Contains("PM") && Convert.ToString(txt_ShiftOut.Text).Contains("PM")) || (Convert.ToString(txt_ShiftIn.Text).Contains("AM") && Convert.ToString(txt_ShiftOut.Text).Contains("AM")))
                        {

                            strIn = StrFromDate + " " + txt_ShiftIn.Text;
                            strOut = StrFromDate + " " + txt_ShiftOut.Text;
                            dtmIn = DateTime.Parse(strIn);
                            dtmOut = DateTime.Parse(strOut);
                            TimeSpan Hours;
                            Hours = dtmOut.Subtract(dtmIn);
                            double hoursvalue = Hours.TotalHours;
                            if (hoursvalue < 0)
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_StartTimeEndTime", ci) + "');", true);
                                string jss = "<script>ManualTimeEntry()</script>";
                                Page.RegisterStartupScript("a", jss);
                                txt_InDate.Focus();
                                return false;
                            }
                        }
                    }
                }
            }


            // PermissionCount holds what CheckPermissionForOnDuty returns for the day's window.
            // Any nonzero value later stops the method with the permission alert.
            int PermissionCount = 0;
            if (CheckShiftExchange != 0 && CheckShiftExchange != -1)
            {
                // For a night shift, which starts in the PM and ends in the AM, the first day uses
                // the typed times. An in time in the PM with an out time in the AM puts the out on
                // the next day, and two AM times put both on the next day. Example: 10:00 PM to
                // 6:00 AM on the 5th checks the 5th at 10:00 PM to the 6th at 6:00 AM.
                if (ds.Tables[0].Rows[0]["Shift_StartTime"].ToString().Contains("PM") && ds.Tables[0].Rows[0]["Shift_EndTime"].ToString().Contains("AM"))
                {
                    // The day is formatted with gstrDateFormat and passed through
                    // objCommon.DateConvertion so it can be compared as a string with StrFromDate
                    // and StrToDate. The first day is tested before the last, so a one-day range
                    // takes this branch.
                    if (StrFromDate == objCommon.DateConvertion(gstrDateFormat, dt.ToString(gstrDateFormat)))
                    {
                        if (txt_ShiftIn.Text.Contains("PM") && txt_ShiftOut.Text.Contains("AM"))
                        {
                            PermissionCount = objManualEntry.CheckPermissionForOnDuty(EmployeeId, dt.ToShortDateString(), txt_ShiftIn.Text, dt.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);
                        }
                        else if (txt_ShiftIn.Text.Contains("AM") && txt_ShiftOut.Text.Contains("AM"))
                        {
                            PermissionCount = objManualEntry.CheckPermissionForOnDuty(EmployeeId, dt.AddDays(1).ToShortDateString(), txt_ShiftIn.Text, dt.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);
                        }
                        else
                        {
                            PermissionCount = objManualEntry.CheckPermissionForOnDuty(EmployeeId, dt.ToShortDateString(), txt_ShiftIn.Text, dt.ToShortDateString(), txt_ShiftOut.Text);
                        }

                    }
                    else if (StrToDate == objCommon.DateConvertion(gstrDateFormat, dt.ToString(gstrDateFormat)))
                    {
                        // On the last day, the window runs from the shift's own start time to the
                        // typed out time, with the same next-day rules.
                        if (txt_ShiftIn.Text.Contains("PM") && txt_ShiftOut.Text.Contains("AM"))
                        {
                            PermissionCount = objManualEntry.CheckPermissionForOnDuty(EmployeeId, dt.ToShortDateString(), ds.Tables[0].Rows[0]["Shift_StartTime"].ToString(), dt.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);
                        }
                        else if (txt_ShiftIn.Text.Contains("AM") && txt_ShiftOut.Text.Contains("AM"))
                        {
                            PermissionCount = objManualEntry.CheckPermissionForOnDuty(EmployeeId, dt.AddDays(1).ToShortDateString(), ds.Tables[0].Rows[0]["Shift_StartTime"].ToString(), dt.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);
                        }
                        else
                        {
                            PermissionCount = objManualEntry.CheckPermissionForOnDuty(EmployeeId, dt.ToShortDateString(), ds.Tables[0].Rows[0]["Shift_StartTime"].ToString(), dt.ToShortDateString(), txt_ShiftOut.Text);
                        }
                    }
                    else
                    {
                        // A middle day checks the whole shift from start to end, with the end on
                        // the next day when the typed times run from PM to AM.
                        if (txt_ShiftIn.Text.Contains("PM") && txt_ShiftOut.Text.Contains("AM"))
                        {
                            PermissionCount = objManualEntry.CheckPermissionForOnDuty(EmployeeId, dt.ToShortDateString(), ds.Tables[0].Rows[0]["Shift_StartTime"].ToString(), dt.AddDays(1).ToShortDateString(), ds.Tables[0].Rows[0]["Shift_EndTime"].ToString());
                        }
                        else if (txt_ShiftIn.Text.Contains("AM") && txt_ShiftOut.Text.Contains("AM"))
                        {
                            PermissionCount = objManualEntry.CheckPermissionForOnDuty(EmployeeId, dt.AddDays(1).ToShortDateString(), ds.Tables[0].Rows[0]["Shift_StartTime"].ToString(), dt.AddDays(1).ToShortDateString(), ds.Tables[0].Rows[0]["Shift_EndTime"].ToString());
                        }
                        else
                        {
                            PermissionCount = objManualEntry.CheckPermissionForOnDuty(EmployeeId, dt.ToShortDateString(), ds.Tables[0].Rows[0]["Shift_StartTime"].ToString(), dt.ToShortDateString(), ds.Tables[0].Rows[0]["Shift_EndTime"].ToString());
                        }
                    }
                }
                else
                {
                    // For a day shift, the same first, last and middle day rules apply, with every
                    // date set to the day itself.
                    if (StrFromDate == objCommon.DateConvertion(gstrDateFormat, dt.ToString(gstrDateFormat)))
                    {
                        PermissionCount = objManualEntry.CheckPermissionForOnDuty(EmployeeId, dt.ToShortDateString(), txt_ShiftIn.Text, dt.ToShortDateString(), txt_ShiftOut.Text);
                    }
                    else if (StrToDate == objCommon.DateConvertion(gstrDateFormat, dt.ToString(gstrDateFormat)))
                    {
                        PermissionCount = objManualEntry.CheckPermissionForOnDuty(EmployeeId, dt.ToShortDateString(), ds.Tables[0].Rows[0]["Shift_StartTime"].ToString(), dt.ToShortDateString(), txt_ShiftOut.Text);
                    }
                    else
                    {
                        PermissionCount = objManualEntry.CheckPermissionForOnDuty(EmployeeId, dt.ToShortDateString(), ds.Tables[0].Rows[0]["Shift_StartTime"].ToString(), dt.ToShortDateString(), ds.Tables[0].Rows[0]["Shift_EndTime"].ToString());
                    }
                }
            }

            int HolidayCount = 0;
            DataTable dt_holiday = objHolidayEventData.CheckDateForHoliday(dt.ToShortDateString(), EmployeeId);
            // A holiday blocks the day only when weekly offs are excluded. With them included,
            // holidays are not counted here.
            if (dt_holiday.Rows.Count > 0 && rbExcludingWeeklyOff.Checked)
            {
                HolidayCount = 1;
            }
            //To check Single day Is Yes

            if (rbSingleDayYes.Checked && CheckShiftExchange != -1 && CheckShiftExchange != 0)
            {
                // For a single-day request, the leave on the day is compared with the typed times.
                // A value of 1 passes the later "< 2" test just as 0 does, so only a leave from
                // the first half to the second half, which sets 2, stops the method here.
                DataTable tb_leave = objManualEntry.CheckLeaveForOnDuty(dt.ToShortDateString(), Convert.ToString(EmployeeId));
                if (tb_leave.Rows.Count > 0)
                {
                    if (tb_leave.Rows[0]["Leave_SessionFrom"].ToString() == "First half" && tb_leave.Rows[0]["Leave_SessionTo"].ToString() == "First half")
                    {
                        if (ds.Tables[0].Rows[0]["Shift_StartTime"].ToString().Contains("PM") && ds.Tables[0].Rows[0]["Shift_EndTime"].ToString().Contains("AM"))
                        {
                            // The times are parsed without a date, so both sides get the same
                            // current date and only the time of day is compared. Example: a shift
                            // start of 10:00 PM with an in time of 11:00 PM gives 1.
                            if (DateTime.Parse(txt_ShiftIn.Text.ToString()) >= DateTime.Parse(ds.Tables[0].Rows[0]["Shift_StartTime"].ToString()))
                            {
                                intCheckSingleDayYse = 1;
                            }
                        }
                        else if (DateTime.Parse(txt_ShiftIn.Text.ToString()) >= DateTime.Parse(ds.Tables[0].Rows[0]["Shift_StartTime"].ToString()) && DateTime.Parse(txt_ShiftIn.Text.ToString()) <= DateTime.Parse(ds.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString()))
                        {
                            // For a day shift with first-half leave, 1 is set when the typed in
                            // time falls within the first half, from Shift_StartTime to
                            // Shift_FirstHalf_EndTime inclusive.
                            intCheckSingleDayYse = 1;
                        }
                    }
                    else if (tb_leave.Rows[0]["Leave_SessionFrom"].ToString() == "Second half" && tb_leave.Rows[0]["Leave_SessionTo"].ToString() == "Second half")
                    {
                        if (ds.Tables[0].Rows[0]["Shift_StartTime"].ToString().Contains("PM") && ds.Tables[0].Rows[0]["Shift_EndTime"].ToString().Contains("AM"))
                        {

                            if (DateTime.Parse(txt_ShiftIn.Text.ToString()) <= DateTime.Parse(ds.Tables[0].Rows[0]["Shift_EndTime"].ToString()))
                            {
                                intCheckSingleDayYse = 1;
                            }
                        }
                        else if (DateTime.Parse(txt_ShiftOut.Text.ToString()) >= DateTime.Parse(ds.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString()) && DateTime.Parse(txt_ShiftIn.Text.ToString()) <= DateTime.Parse(ds.Tables[0].Rows[0]["Shift_EndTime"].ToString()))
                        {
                            // For a day shift with second-half leave, 1 is set when the typed out
                            // time is at or after the second half's start and the typed in time is
                            // at or before the shift end.
                            intCheckSingleDayYse = 1;
                        }
                    }
                    else if (tb_leave.Rows[0]["Leave_SessionFrom"].ToString() == "First half" && tb_leave.Rows[0]["Leave_SessionTo"].ToString() == "Second half")
                    {
                        intCheckSingleDayYse = 2;
                    }
                }
            }
            // A day still flagged as a skipped weekly off is treated as -1. Such a day then
            // passes through the holiday-only branch and records no entries.
            if (SkipWeeklyOff == 1)
            {
                CheckShiftExchange = -1;
            }
            // The final gate for the day is tried in order: a holiday, then a leave clash (2),
            // then a permission already taken. Each of these stops the method with an alert;
            // otherwise existing on-duty entries are looked up. Days with no shift (0) skip the
            // gate and are only counted.
            if (CheckShiftExchange != 0)
            {
                if (HolidayCount == 0)
                {
                    if (intCheckSingleDayYse < 2)
                    {
                        if (PermissionCount != 0)
                        {
                            // When gintInsertCount is 1 or more, the alert also sends the browser
                            // to TA_UI_Transactions_OnDutyList.aspx; otherwise the user stays on
                            // this page. Either way, the method returns false at the first day
                            // with a permission.
                            if (gintInsertCount >= 1)
                            {
                                string msgPermission1 = "Permission entry is already availed For this Duration " + dt.ToString(gstrDateFormat) + "";
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + msgPermission1 + "'); location.replace('TA_UI_Transactions_OnDutyList.aspx');", true);
                                return false;
                            }
                            string msgPermission = "Permission entry is already availed For this Duration " + dt.ToString(gstrDateFormat) + "";
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + msgPermission + "');", true);
                            return false;
                        }
                        else if (CheckShiftExchange != -1)
                        {
                            if (CheckShiftExchange != 0)
                            {
                                // From here on, CheckShiftExchange is reused for the result of
                                // CheckManualODEntry, and any nonzero result lists the day in
                                // gstrEmployeeIds. For a one-day range the typed times are
                                // checked, and a PM-to-AM pair puts the out time on the next day.
                                if (StrFromDate == objCommon.DateConvertion(gstrDateFormat, dt.ToString(gstrDateFormat)) && StrToDate == objCommon.DateConvertion(gstrDateFormat, dt.ToString(gstrDateFormat)))
                                {
                                    if (txt_ShiftIn.Text.Contains("PM") && txt_ShiftOut.Text.Contains("AM"))
                                    {
                                        CheckShiftExchange = objManualEntry.CheckManualODEntry(EmployeeId, dt.ToShortDateString(), txt_ShiftIn.Text, dt.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);
                                    }
                                    else if (txt_ShiftIn.Text.Contains("AM") && txt_ShiftOut.Text.Contains("AM"))
                                    {
                                        // Two AM times fall on the next day only for a night
                                        // shift, found by formatting its start and end as hh:mm:ss
                                        // tt and looking for PM, then AM. Example: a 10:00 PM to
                                        // 6:00 AM shift with in 1:00 AM and out 4:00 AM checks the
                                        // next day from 1:00 to 4:00.
                                        bool isNightShift = false;
                                        DateTime value1 = Convert.ToDateTime(ds.Tables[0].Rows[0]["Shift_StartTime"]);
                                        string time = value1.ToString("hh:mm:ss tt");
                                        if (time.Contains("PM"))
                                        {
                                            DateTime value2 = Convert.ToDateTime(ds.Tables[0].Rows[0]["Shift_EndTime"]);
                                            string time2 = value2.ToString("hh:mm:ss tt");
                                            isNightShift = time2.Contains("AM");
                                        }
                                        if (isNightShift)
                                        {
                                            CheckShiftExchange = objManualEntry.CheckManualODEntry(EmployeeId, dt.AddDays(1).ToShortDateString(), txt_ShiftIn.Text, dt.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);
                                        }
                                        else
                                        {
                                            CheckShiftExchange = objManualEntry.CheckManualODEntry(EmployeeId, dt.ToShortDateString(), txt_ShiftIn.Text, dt.ToShortDateString(), txt_ShiftOut.Text);
                                        }
                                    }
                                    else
                                    {
                                        CheckShiftExchange = objManualEntry.CheckManualODEntry(EmployeeId, dt.ToShortDateString(), txt_ShiftIn.Text, dt.ToShortDateString(), txt_ShiftOut.Text);
                                    }
                                }
                                else if (StrFromDate == objCommon.DateConvertion(gstrDateFormat, dt.ToString(gstrDateFormat)))
                                {
                                    if (txt_ShiftIn.Text.Contains("PM") && txt_ShiftOut.Text.Contains("AM"))
                                    {
                                        // On the first day of a longer range, the window starts at
                                        // the typed in time. It ends at the typed out time only if
                                        // the next day is the last day; otherwise it ends at the
                                        // shift's end time.
                                        CheckShiftExchange = objManualEntry.CheckManualODEntry(EmployeeId, dt.ToShortDateString(), txt_ShiftIn.Text, dt.AddDays(1).ToShortDateString(), StrToDate == objCommon.DateConvertion(gstrDateFormat, dt.AddDays(1).ToString(gstrDateFormat)) ? txt_ShiftOut.Text : Convert.ToString(ds.Tables[0].Rows[0]["Shift_EndTime"]));
                                    }
                                    else if (txt_ShiftIn.Text.Contains("AM") && txt_ShiftOut.Text.Contains("AM"))
                                    {
                                        bool isNightShift = false;
                                        DateTime value1 = Convert.ToDateTime(ds.Tables[0].Rows[0]["Shift_StartTime"]);
                                        string time = value1.ToString("hh:mm:ss tt");
                                        if (time.Contains("PM"))
                                        {
                                            DateTime value2 = Convert.ToDateTime(ds.Tables[0].Rows[0]["Shift_EndTime"]);
                                            string time2 = value2.ToString("hh:mm:ss tt");
                                            isNightShift = time2.Contains("AM");
                                        }
                                        if (isNightShift)
                                        {
                                            CheckShiftExchange = objManualEntry.CheckManualODEntry(EmployeeId, dt.AddDays(1).ToShortDateString(), txt_ShiftIn.Text, dt.AddDays(1).ToShortDateString(), StrToDate == objCommon.DateConvertion(gstrDateFormat, dt.AddDays(1).ToString(gstrDateFormat)) ? txt_ShiftOut.Text : Convert.ToString(ds.Tables[0].Rows[0]["Shift_EndTime"]));
                                        }
                                        else
                                        {
                                            // This is not a night shift, so this first-day branch
                                            // checks both AM times against the first day.
                                            CheckShiftExchange = objManualEntry.CheckManualODEntry(EmployeeId, dt.ToShortDateString(), txt_ShiftIn.Text, dt.ToShortDateString(), txt_ShiftOut.Text);
                                        }
                                    }
                                    else
                                    {
                                        // Other time pairs on the first day use the day itself for
                                        // both ends, with the same choice of out time as above.
                                        CheckShiftExchange = objManualEntry.CheckManualODEntry(EmployeeId, dt.ToShortDateString(), txt_ShiftIn.Text, dt.ToShortDateString(), StrToDate == objCommon.DateConvertion(gstrDateFormat, dt.AddDays(1).ToString(gstrDateFormat)) ? txt_ShiftOut.Text : Convert.ToString(ds.Tables[0].Rows[0]["Shift_EndTime"]));
                                    }
                                }
                                else if (StrToDate == objCommon.DateConvertion(gstrDateFormat, dt.ToString(gstrDateFormat)))
                                {
                                    if (txt_ShiftIn.Text.Contains("PM") && txt_ShiftOut.Text.Contains("AM"))
                                    {
                                        // On the last day, the window starts at the shift's start
                                        // time, formatted as hh:mm:ss tt, and ends at the typed
                                        // out time.
                                        CheckShiftExchange = objManualEntry.CheckManualODEntry(EmployeeId, dt.ToShortDateString(), Convert.ToDateTime(ds.Tables[0].Rows[0]["Shift_StartTime"]).ToString("hh:mm:ss tt"), dt.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);
                                    }
                                    else if (txt_ShiftIn.Text.Contains("AM") && txt_ShiftOut.Text.Contains("AM"))
                                    {
                                        if (Convert.ToDateTime(ds.Tables[0].Rows[0]["Shift_StartTime"]).ToString("hh:mm:ss tt").Contains("PM") && Convert.ToDateTime(ds.Tables[0].Rows[0]["Shift_EndTime"]).ToString("hh:mm:ss tt").Contains("AM"))
                                        {
                                            CheckShiftExchange = objManualEntry.CheckManualODEntry(EmployeeId, dt.AddDays(1).ToShortDateString(), txt_ShiftIn.Text, dt.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);
                                        }
                                        else
                                        {
                                            CheckShiftExchange = objManualEntry.CheckManualODEntry(EmployeeId, dt.ToShortDateString(), txt_ShiftIn.Text, dt.ToShortDateString(), txt_ShiftOut.Text);
                                        }
                                    }
                                    else
                                    {
                                        CheckShiftExchange = objManualEntry.CheckManualODEntry(EmployeeId, dt.ToShortDateString(), txt_ShiftIn.Text, dt.ToShortDateString(), txt_ShiftOut.Text);
                                    }
                                }
                                else if (txt_ShiftIn.Text.Contains("PM") && txt_ShiftOut.Text.Contains("AM"))
                                {
                                    // On middle days, PM-to-AM times use the shift start time and,
                                    // unless the next day is the last one, the shift end time.
                                    CheckShiftExchange = objManualEntry.CheckManualODEntry(EmployeeId, dt.ToShortDateString(), Convert.ToDateTime(ds.Tables[0].Rows[0]["Shift_StartTime"]).ToString("hh:mm:ss tt"), dt.AddDays(1).ToShortDateString(), StrToDate == objCommon.DateConvertion(gstrDateFormat, dt.AddDays(1).ToString(gstrDateFormat)) ? txt_ShiftOut.Text : Convert.ToString(ds.Tables[0].Rows[0]["Shift_EndTime"]));
                                }
                                else if (txt_ShiftIn.Text.Contains("AM") && txt_ShiftOut.Text.Contains("AM"))
                                {
                                    if (Convert.ToDateTime(ds.Tables[0].Rows[0]["Shift_StartTime"]).ToString("hh:mm:ss tt").Contains("PM") && Convert.ToDateTime(ds.Tables[0].Rows[0]["Shift_EndTime"]).ToString("hh:mm:ss tt").Contains("AM"))
                                    {
                                        CheckShiftExchange = objManualEntry.CheckManualODEntry(EmployeeId, dt.AddDays(1).ToShortDateString(), txt_ShiftIn.Text, dt.AddDays(1).ToShortDateString(), txt_ShiftOut.Text);
                                    }
                                    else
                                    {
                                        CheckShiftExchange = objManualEntry.CheckManualODEntry(EmployeeId, dt.ToShortDateString(), txt_ShiftIn.Text, dt.ToShortDateString(), txt_ShiftOut.Text);
                                    }
                                }
                                else
                                {
                                    // The remaining middle-day cases check the typed times on the
                                    // day itself.
                                    CheckShiftExchange = objManualEntry.CheckManualODEntry(EmployeeId, dt.ToShortDateString(), txt_ShiftIn.Text, dt.ToShortDateString(), txt_ShiftOut.Text);
                                }
                            }
                            // A nonzero result means an on-duty entry already overlaps. The day is
                            // added to the list and the loop goes on, so every clashing day is
                            // gathered before the single alert after the loop.
                            if (CheckShiftExchange != 0)
                            {
                                if (gstrEmployeeIds == string.Empty)
                                {
                                    gstrEmployeeIds = EmployeeId + "(" + dt.ToString(gstrDateFormat) + ")";
                                }
                                else
                                {
                                    gstrEmployeeIds = gstrEmployeeIds + "," + EmployeeId + "(" + dt.ToString(gstrDateFormat) + ")";
                                }
                            }

                        }
                        else
                        {
                            SkipWeeklyOff = 0;
                            if (HolidayCount == 1)
                            {
                                HolidayCount = 0;
                            }
                            if (gintInsertCount >= 1)
                            {
                                chkHolidayOnduty = true;
                            }
                            else
                            {
                                chkHolidayOnduty = true;
                            }
                        }

                    }
                    else
                    {
                        // For a leave clash (2), as with permissions, the alert also sends the
                        // browser to the on-duty list page when gintInsertCount is 1 or more.
                        if (gintInsertCount >= 1)
                        {
                            string msg1 = "Leave entry is already availed For this Duration " + dt.ToString(gstrDateFormat) + "";
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + msg1 + "'); location.replace('TA_UI_Transactions_OnDutyList.aspx');", true);
                            return false;
                        }
                        string msg = "Leave entry is already availed For this Duration " + dt.ToString(gstrDateFormat) + "";
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + msg + "');", true);
                        return false;
                    }
                }
                else
                {
                    // A holiday on the day stops the method, whatever the other checks found.
                    string holiday = "Holiday is already availed For this Duration " + dt.ToString(gstrDateFormat) + "";
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + holiday + "');", true);
                    return false;
                }
            }
            // Reached by every day that was not skipped and did not return, including days only
            // listed for the joining date, a missing shift or an existing entry.
            daysCount = daysCount + 1;
        }
        string strMsg = string.Empty;
        // Only one message is shown, in this order: joining date, shift not allotted, existing
        // entries, then onDuty. Only the existing-entry message has the collected list of days
        // appended to it.
        if (gstrDOJValidation != string.Empty)
        {
            strMsg = rm.GetString("Msg_MannualODDateOFJoining");
        }
        else if (gstrShiftValidation != string.Empty)
        {
            strMsg = rm.GetString("Manual_ShiftNotAllocated");
        }
        else if (gstrEmployeeIds != string.Empty)
        {
            strMsg = rm.GetString("Manual_AlreadyExists") + " " + gstrEmployeeIds;
        }
        else if (onDuty != string.Empty)
        {
            strMsg = rm.GetString("AlertSelectedintimeandouttime");
        }
        // Any message makes the method show an alert and return false. With no message, every day
        // passed and the result is true.
        if (strMsg != "" || strMsg != string.Empty)
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + strMsg + "');", true);
            return false;
        }
        return true;
    }
}

    #endregion
