/*
 * Handles the add and cancel buttons of an on-duty entry page. btn_Add_Click works out the
 * employee's country-local current time from a timezone lookup and reads the active year bounds
 * and the latest payroll closure date. It then validates the entered dates, either as a single day
 * with in and out times or as a range of days with half-day sessions. For a group request it
 * checks each employee's shift on each day before calling AddManualEntryDetails_ODEntry per
 * employee, then notifies by mail and SMS and reports the outcome. Page fields such as
 * gintInsertCount, IntOndutyID, gstrShiftValidation, gstrDOJValidation, gstrEmployeeIds,
 * blnCheckEmail and blnCheckSMS are read after the inserts to choose the final message.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using TA_BusinessLogicLayer.Configuration;
using System.Text.RegularExpressions;


public partial class Transactions_TA_UI_Transactions_OnDutyAdd : Base.BasePage
{
    /// <summary>
    /// Validates the form and then saves. Every failed check registers an alert and returns at
    /// once, so nothing is inserted unless all checks before the save section pass.
    /// </summary>
    protected void btn_Add_Click(object sender, EventArgs e)
    {
        // Clears any error left from an earlier postback, so only this click's outcome is shown.
        lbl_Error.Text = string.Empty;
        string fromdate = ""; string todate = "";
        // The user's date format is read from session and passed to DateConvertion. That call
        // turns each typed date into a string that DateTime.Parse can read.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
       
        string employeeId = Convert.ToString(txt_EmployeeId.Text);
        // UTCTimeZone COUNTRYWISE
        TA_BusinessLogicLayer.Configuration.org_levelsEventData objorglevel = new TA_BusinessLogicLayer.Configuration.org_levelsEventData();
        DataSet dsCountrytimezone = new DataSet();
        // Looks up the timezone row for the typed employee id. When no row comes back,
        // dtmCurrentDateTime and ViewState["CountryGetDateTime"] are not set by this click.
        dsCountrytimezone = objorglevel.GetUTCTimeZoneEmployeeCheck(employeeId);
        // Tables[0] is read without a table-count check, so the lookup must return at least one
        // table.
        int length = dsCountrytimezone.Tables[0].Rows.Count;
        if (length != 0)
        {
            // The row's timezone fields are copied into session as strings.
            Session["TimezoneId"] = dsCountrytimezone.Tables[0].Rows[0]["TimezoneId"].ToString();
            Session["TimeZoneName"] = dsCountrytimezone.Tables[0].Rows[0]["TimeZoneName"].ToString();
            Session["TimeZoneDesc"] = dsCountrytimezone.Tables[0].Rows[0]["TimeZoneDesc"].ToString();
            Session["HoursToBeAdded"] = dsCountrytimezone.Tables[0].Rows[0]["HoursToBeAdded"].ToString();
            Session["MinToBeAdded"] = dsCountrytimezone.Tables[0].Rows[0]["MinToBeAdded"].ToString();

            DateTime getCountriesDateTime = default(DateTime);
            // The hour and minute offsets of the first row are converted to integers.
            // Convert.ToInt32 throws on a non-numeric or null-valued column.
            int HoursToBeAdded = Convert.ToInt32(dsCountrytimezone.Tables[0].Rows[0]["HoursToBeAdded"]);
            int MinToBeAdded = Convert.ToInt32(dsCountrytimezone.Tables[0].Rows[0]["MinToBeAdded"]);
            // Passes the hour and minute offsets to objCommon.TimezoneGetDateTime. The later
            // past-date check treats its result as the country's current moment.
            getCountriesDateTime = objCommon.TimezoneGetDateTime(HoursToBeAdded, MinToBeAdded);
            // Kept in ViewState so the past-date check further down can read it back in the same
            // request.
            ViewState["CountryGetDateTime"] = getCountriesDateTime;
            // Writes the moment in the fixed pattern "dd/MM/yyyy HH:mm:ss" with a 24-hour clock,
            // so 2:05 PM is stored as 14:05:00.
            Session["CurrentCountryDatetime"] = Convert.ToDateTime(ViewState["CountryGetDateTime"]).ToString("dd/MM/yyyy HH:mm:ss");

            string CurrCountryDateTime = Session["CurrentCountryDatetime"].ToString();
            DateTime CountryDateTime;
            // Parses with the same fixed pattern and the invariant culture, so the string written
            // just above is read back whatever the server culture is.
            if (DateTime.TryParseExact(CurrCountryDateTime, "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out CountryDateTime))
            {
                CountryDateTime.ToString(Convert.ToString(Session["MDateFormat"]));
                CountryDateTime.ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);

                // Session keeps the parsed DateTime object itself, not a string.
                Session["CurrentCountryDatetimes"] = CountryDateTime;
                Session["CurrentCountryDatetimes"].ToString();
                // dtmCurrentDateTime is a page field, so other methods of the page see the
                // country-local time set here.
                dtmCurrentDateTime = CountryDateTime;

            }
            else
            {
                // Fallback parse uses the server's current culture rather than the fixed pattern.
                dtmCurrentDateTime = DateTime.Parse(Session["CurrentCountryDatetime"].ToString());
            }

        }
        // Both year bounds start as DateTime.MinValue. If no settings row exists or ToDate is
        // null, dtYearTo stays MinValue and every entered date then fails the active-year range
        // check.
        DateTime dtYearFrom;
        dtYearFrom = default(DateTime);
        DateTime dtYearTo;
        dtYearTo = default(DateTime);
        DataSet dsYearDetails = new DataSet();
        // The first row of the year settings gives the bounds that entered dates must fall within,
        // inclusive.
        dsYearDetails = objCommon.GetYearsetting();
        if (dsYearDetails != null)
        {
            if (dsYearDetails.Tables[0].Rows.Count > 0)
            {
                if (dsYearDetails.Tables[0].Rows[0]["FromDate"] != DBNull.Value)
                {
                    dtYearFrom = DateTime.Parse(Convert.ToString(dsYearDetails.Tables[0].Rows[0]["FromDate"]));
                }
                if (dsYearDetails.Tables[0].Rows[0]["ToDate"] != DBNull.Value)
                {
                    dtYearTo = DateTime.Parse(Convert.ToString(dsYearDetails.Tables[0].Rows[0]["ToDate"]));
                }
                // The settings row id is kept in ViewState so it survives later postbacks of this
                // page.
                ViewState["YearSettings_Id"] = Convert.ToString(dsYearDetails.Tables[0].Rows[0]["YearSettings_Id"]);
            }
        }
        // An empty string means no payroll closure date was returned. Every payroll-closure check
        // below is then skipped.
        string maxPayrollClosureDate = objManualEntry.SelectMaxPayrollClosureDate();
        // Date validation runs only for on-duty requests. Otherwise fromdate and todate stay
        // empty, and the order and past-date checks below are skipped because they require both to
        // be non-empty.
        if (rbtOnDuty.Checked == true)//Single & OnDuty
        {
            // Single-day mode: one shift date with typed in and out times.
            if (rbSingleDayYes.Checked == true)
            {
                // Rejects when any of the four fields is empty.
                if (txt_ShiftDate.Text == "" || txt_ShiftIn.Text == "" || txt_ShiftOut.Text == "" || txt_Reason.Text == "")
                {
                    // Each rejection registers the alert and registers the client ManualTimeEntry
                    // script again under key "a".
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('Enter ShiftDate, InTime, OutTime and Reason')", true);
                    string sb = "<script>ManualTimeEntry()</script>";
                    Page.RegisterStartupScript("a", sb);
                    txt_InDate.Focus();
                    return;
                }

                else if (txt_ShiftDate.Text != "" && txt_ShiftDate.Text != string.Empty)
                {
                    // Both ends get the same converted date, so a single day becomes a one-day
                    // range for the day loop further down.
                    fromdate = objCommon.DateConvertion(gstrDateFormat, txt_ShiftDate.Text);
                    todate = objCommon.DateConvertion(gstrDateFormat, txt_ShiftDate.Text);
                }
                if (txt_ShiftDate.Text != string.Empty)
                {
                    // fromdate is already converted to a parseable form, so DateTime.Parse reads
                    // it in the server culture.
                    DateTime dtFrom = DateTime.Parse(fromdate);
                    // A single-day date is rejected here when it lies outside the year bounds.
                    if ((dtFrom < dtYearFrom) || (dtFrom > dtYearTo))
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_ActiveYear", ci) + "');", true);
                        string sb = "<script>ManualTimeEntry()</script>";
                        Page.RegisterStartupScript("a", sb);
                        txt_InDate.Focus();
                        return;
                    }
                    else if (gstrUserGroupName != "SuperAdmin" && (Convert.ToString(Session["HasSpecialRights"])) != "True" && (maxPayrollClosureDate != ""))
                    {
                        // The check uses <=, so a date equal to the closure date is rejected. Only
                        // dates strictly after it pass.
                        DateTime dtpc = DateTime.Parse(maxPayrollClosureDate);
                        if (dtFrom <= dtpc)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_InDateProcessed", ci) + "');", true);
                            string sb = "<script>ManualTimeEntry()</script>";
                            Page.RegisterStartupScript("a", sb);
                            txt_InDate.Focus();
                            return;
                        }
                    }
                }

            }

            else if (rbSingleDayNo.Checked == true)
            {
                // Here the general alert fires only when every field is empty.
                if (txt_InDate.Text == "" && ddl_SessionFrom.SelectedIndex == 0 && txt_OutDate.Text == "" && ddl_SessionTo.SelectedIndex == 0 && txt_Reason.Text == "")
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('Enter InDate, SessionFrom, OutDate, SessionTo and Reason')", true);
                    string sb = "<script>ManualTimeEntry()</script>";
                    Page.RegisterStartupScript("a", sb);

                    txt_InDate.Focus();
                    return;
                }

                else if (txt_InDate.Text != "" && (ddl_SessionFrom.SelectedIndex == 0))
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_IntimeEmpty", ci) + "');", true);
                    string sb = "<script>ManualTimeEntry()</script>";
                    Page.RegisterStartupScript("a", sb);

                    txt_ShiftIn.Focus();
                    return;
                }

                else if (txt_InDate.Text == string.Empty && ddl_SessionFrom.SelectedItem.Text != "-Select-")
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_InDate", ci) + "');", true);
                    string sb = "<script>ManualTimeEntry()</script>";
                    Page.RegisterStartupScript("a", sb);
                    txt_InDate.Focus();
                    return;
                }
                // OUT Validation
                else if (txt_OutDate.Text != "" && (ddl_SessionTo.SelectedIndex == 0))
                {
                    // The out side repeats the in-side pair of checks with the out date and
                    // session controls.
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_OutTimeEmpty", ci) + "');", true);
                    string sb = "<script>ManualTimeEntry()</script>";
                    Page.RegisterStartupScript("a", sb);

                    txt_ShiftOut.Focus();
                    return;
                }

                else if (txt_OutDate.Text == "" && ddl_SessionTo.SelectedItem.Text != "-Select-")
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_OutDateEmpty", ci) + "');", true);
                    string sb = "<script>ManualTimeEntry()</script>";
                    Page.RegisterStartupScript("a", sb);
                    txt_OutDate.Focus();
                    return;
                }
                else if (txt_InDate.Text != string.Empty && txt_InDate.Text != "" && txt_OutDate.Text != string.Empty && txt_OutDate.Text != "")
                {
                    fromdate = objCommon.DateConvertion(gstrDateFormat, txt_InDate.Text);
                    todate = objCommon.DateConvertion(gstrDateFormat, txt_OutDate.Text);
                }
                if (txt_InDate.Text != string.Empty)
                {
                    // The in date is checked first against the year bounds and then against the
                    // payroll closure date. Each failure alerts and returns.
                    DateTime dtFrom = DateTime.Parse(fromdate);
                    // The range is inclusive at both ends. The empty branch means an in-range date
                    // simply continues.
                    if (dtYearFrom <= dtFrom && dtFrom <= dtYearTo)
                    {
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_ActiveYear", ci) + "');", true);
                        string sb = "<script>ManualTimeEntry()</script>";
                        Page.RegisterStartupScript("a", sb);

                        txt_InDate.Focus();

                        return;
                    }
                    // The same closure rule as in single-day mode, applied to the range start.
                    if (gstrUserGroupName != "SuperAdmin" && (Convert.ToString(Session["HasSpecialRights"])) != "True" && (maxPayrollClosureDate != ""))
                    {
                        DateTime dtpc = DateTime.Parse(maxPayrollClosureDate);
                        if (dtFrom <= dtpc)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_InDateProcessed", ci) + "');", true);
                            string sb = "<script>ManualTimeEntry()</script>";
                            Page.RegisterStartupScript("a", sb);
                            txt_InDate.Focus();
                            return;
                        }
                    }
                }
                if (txt_OutDate.Text != "")
                {
                    // The out date goes through the same two checks with its own messages:
                    // Msg_OutdateSetting for the year bounds and Msg_InvalidPayroll for closure.
                    DateTime dtTo = DateTime.Parse(todate);

                    if (dtYearFrom <= dtTo && dtTo <= dtYearTo)
                    {

                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_OutdateSetting", ci) + "');", true);
                        string sb = "<script>ManualTimeEntry()</script>";
                        Page.RegisterStartupScript("a", sb);

                        txt_OutDate.Focus();
                        return;
                    }
                    if (gstrUserGroupName != "SuperAdmin" && Convert.ToString(Session["HasSpecialRights"]) != "True" && maxPayrollClosureDate != "")
                    {
                        DateTime dtpc = DateTime.Parse(maxPayrollClosureDate);
                        // An out date on or before the closure date is rejected, matching the rule
                        // used for the in date.
                        if (dtTo <= dtpc)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_InvalidPayroll", ci) + "');", true);
                            string sb = "<script>ManualTimeEntry()</script>";
                            Page.RegisterStartupScript("a", sb);

                            txt_OutDate.Focus();
                            return;
                        }
                    }
                }
            }
        }
        // Only the date parts are compared, so times are ignored. A range ending before it starts
        // is refused, while from equal to to passes.
        if (fromdate != "" && todate != "" && Convert.ToDateTime(todate).Date < Convert.ToDateTime(fromdate).Date)
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_FromDateShouldLesser", ci) + "');", true);
            return;

        }
        // Users outside the SuperAdmin group and without special rights may not enter on-duty for
        // past days. This check reads the group name from session directly.
        if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin" && Convert.ToString(Session["HasSpecialRights"]) != "True")
        {
            string currentdate;

            // The country-local moment is formatted in the user's date format and then converted
            // like typed input, so both sides of the comparison share one representation. If
            // ViewState holds no value, Convert.ToDateTime gives DateTime.MinValue.
            currentdate = Convert.ToDateTime(ViewState["CountryGetDateTime"]).ToString(Convert.ToString(Session["MDateFormat"]));
            currentdate = objCommon.DateConvertion(gstrDateFormat, currentdate);
            // Rejects when either end of the range is earlier than the current country date.
            if (fromdate != "" && todate != "" && (Convert.ToDateTime(fromdate) < Convert.ToDateTime(currentdate) || Convert.ToDateTime(todate) < Convert.ToDateTime(currentdate)))
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_OnDutyentryisnotallowedforpastdate", ci) + "');", true);
                return;

            }


        }

        // IF ALL VALIDATION, SUCCESSFULLY PASSED THE PROCESS FOR SAVING/INSERTING STARTS //

        int saveCheck = 0;

        // Group mode. The employee lookup can return several employees, and each is validated on
        // every day before any insert happens.
        if (rbtGroup.Checked == true)
        {
            if (rbtOnDuty.Checked == true)
            {
                DataSet odsEmployeeID = new DataSet();
                DataTable dtbl = new DataTable();

                // One row is returned per matching employee. Employee_code_Id is used for shift
                // lookups and Employee_Id for the insert.
                odsEmployeeID = objCommon.getEmployeeAutoId(txt_EmployeeId.Text);
                dtbl = odsEmployeeID.Tables[0];
                // The insert counter is reset before the inserts so the result message reflects
                // only this click.
                gintInsertCount = 0;
                if (dtbl.Rows.Count > 0)
                {
                    // Within one day, a range from the second half to the first half is inverted
                    // and is refused before any shift lookup.
                    if ((fromdate == todate) && (rbSingleDayNo.Checked == true) && ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "First half")
                    {
                        this.DisplayShiftTimingMessage("Select Valid Session");
                        return;
                    }
                    // Nested loops run over employees and then over days from fromdate to todate
                    // inclusive. For example, 2 employees over a 3-day range make 6 shift lookups.
                    foreach (DataRow dtr in dtbl.Rows)
                    {
                        for (DateTime i = Convert.ToDateTime(fromdate); i <= Convert.ToDateTime(todate); i = i.AddDays(1))
                        {
                            DataSet dsShift = new DataSet();
                            DataTable dt = new DataTable();
                            // Year, month and day are passed as separate strings for the shift
                            // lookup of this employee on this day.
                            dsShift = objManualEntry.SelectShiftIdforOnduty(Convert.ToString(dtr["Employee_code_Id"]), (i.Year).ToString(), (i.Month).ToString(), (i.Day).ToString());
                            if (dsShift.Tables.Count > 0)
                            {
                                dt = dsShift.Tables[0];
                                if (dt.Rows.Count > 0)
                                {
                                    // A ShiftId of -1 skips the timing check for that day. The day
                                    // is still accepted.
                                    if (Convert.ToInt64(dt.Rows[0]["ShiftId"]) != -1)
                                    {
                                        // In range mode the in and out times come from the shift's
                                        // half boundaries. The text boxes are overwritten on every
                                        // day, so the last day's values remain afterwards.
                                        if (rbSingleDayNo.Checked == true)
                                        {
                                            if (ddl_SessionFrom.SelectedItem.Text == "First half")
                                            {
                                                txt_ShiftIn.Text = dt.Rows[0]["Shift_StartTime"].ToString();
                                            }
                                            else if (ddl_SessionFrom.SelectedItem.Text == "Second half")
                                            {
                                                txt_ShiftIn.Text = dt.Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                            }

                                            if (ddl_SessionTo.SelectedItem.Text == "First half")
                                            {
                                                txt_ShiftOut.Text = dt.Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                            }
                                            else if (ddl_SessionTo.SelectedItem.Text == "Second half")
                                            {
                                                txt_ShiftOut.Text = dt.Rows[0]["Shift_EndTime"].ToString();
                                            }
                                        }
                                        // The shift start and end are parsed from strings.
                                        // DateTime.Parse of a time-only string uses today's date,
                                        // so all four values share one date before the overnight
                                        // adjustment.
                                        string st = dt.Rows[0]["Shift_StartTime"].ToString();
                                        string et = dt.Rows[0]["Shift_EndTime"].ToString();

                                        DateTime dttShiftStartTim = DateTime.Parse(st);
                                        DateTime dttShiftEndTime = DateTime.Parse(et);
                                        // dttShiftIn and dttShiftOut are page fields, not locals.
                                        // They are reassigned to full date-time values after each
                                        // employee's day loop.
                                        dttShiftIn = DateTime.Parse(txt_ShiftIn.Text);
                                        dttShiftOut = DateTime.Parse(txt_ShiftOut.Text);

                                        // For Shift based Max Hours
                                        if (hdnAllowMax != null)
                                        {
                                            if (hdnAllowMax.Value != null)
                                            {
                                                // The shift end is extended by the hidden field's
                                                // hour count. For example, an end of 6:00 PM with a
                                                // value of 2 allows out times up to 8:00 PM.
                                                // Convert.ToInt32 throws on non-numeric text.
                                                dttShiftEndTime = dttShiftEndTime.AddHours(Convert.ToInt32(hdnAllowMax.Value));
                                            }
                                            else
                                            {
                                                dttShiftEndTime = dttShiftEndTime.AddHours(2);// Here given hours
                                            }
                                        }
                                        // For Shift based Max Hours

                                        // IF Next date IN Overnight - Night Shifts
                                        if ((dt.Rows[0]["Shift_StartTime"].ToString()).Contains("PM") && (dt.Rows[0]["Shift_EndTime"].ToString()).Contains("AM"))
                                        {

                                            // An overnight shift, starting in PM and ending in AM,
                                            // ends on the next day. An AM in time moves both in
                                            // and out to the next day, while a PM in time with an
                                            // AM out time moves only out. For example, a 10 PM to
                                            // 6 AM shift with in at 11 PM and out at 5 AM passes.
                                            dttShiftEndTime = dttShiftEndTime.AddDays(1);
                                            if (txt_ShiftIn.Text.Contains("AM"))//dateShiftIn
                                            {
                                                dttShiftIn = dttShiftIn.AddDays(1);

                                                dttShiftOut = dttShiftOut.AddDays(1);
                                            }
                                            else if (txt_ShiftOut.Text.Contains("AM"))//dateShiftOut
                                            {
                                                dttShiftOut = dttShiftOut.AddDays(1);

                                            }
                                        }
                                        // The typed times pass only when they lie within the shift
                                        // start and the extended end. The empty branch means they
                                        // pass.
                                        if (dttShiftIn >= dttShiftStartTim && dttShiftOut <= dttShiftEndTime)
                                        {

                                        }
                                        else
                                        {
                                            // One failing employee-day aborts the whole request
                                            // before any insert. The message depends on whether
                                            // one or several employees were selected.
                                            gintInsertCount = 0;
                                            if (dtbl.Rows.Count > 1)
                                            {
                                                onDuty = rm.GetString("AlertCheckalltheEmployeeswithinshifttiming");
                                            }
                                            else
                                            {
                                                onDuty = rm.GetString("AlertSelectedintimeandouttime");
                                            }
                                            DisplayShiftTimingMessage(onDuty);
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    // A table with no shift row is treated the same as no table:
                                    // shift not allocated, and the request stops.
                                    gintInsertCount = 0;
                                    onDuty = rm.GetString("AlertShiftnotallocated");
                                    DisplayShiftTimingMessage(onDuty);
                                    return;
                                }
                            }
                            else
                            {
                                gintInsertCount = 0;
                                onDuty = rm.GetString("AlertShiftnotallocated");
                                DisplayShiftTimingMessage(onDuty);
                                return;
                            }

                        }


                        // After an employee's day loop, the fields are rebuilt as full moments:
                        // the range start with the in time and the range end with the out time.
                        // They are set before the insert loop below runs.
                        dttShiftIn = DateTime.Parse(fromdate + " " + txt_ShiftIn.Text);
                        dttShiftOut = DateTime.Parse(todate + " " + txt_ShiftOut.Text);
                    }




                    // Second pass: the insert is called once per employee with the "GB" flag. Rows
                    // whose Employee_Id is null are skipped.
                    foreach (DataRow dtr in dtbl.Rows)
                    {
                        if (dtr["Employee_Id"] != DBNull.Value)
                        {
                            AddManualEntryDetails_ODEntry(dtr["Employee_code_Id"].ToString(), "GB", Convert.ToInt32(dtr["Employee_Id"]));
                        }
                    }
                    // The request is stored before its days are checked: when every day was refused, it is deleted again.
                    if (gintInsertCount == 0 && IntOndutyID != 0)
                    {
                        objManualEntry.DeleteOndutyEntry(IntOndutyID, gintUserId);
                        IntOndutyID = 0;
                    }
                    // SHIFT ALLOCATION - Temporary Table Deletion - Starts //
                    objShiftAllocation.DeleteEmpShiftDetails(gintUserId);
                    // SHIFT ALLOCATION - Temporary Table Deletion - Ends //

                    // Sending mail
                    if (IntOndutyID != 0)
                    {
                        // The mail details come from the employee id in the hidden field
                        // hdnEmployeeId, not from the per-employee rows.
                        DataSet dsgetEmpDetailForMail = new DataSet();
                        dsgetEmpDetailForMail = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(hdnEmployeeId.Value));
                        if (dsgetEmpDetailForMail.Tables[0].Rows.Count > 0)
                        {
                            strEmpFirstName = Convert.ToString(dsgetEmpDetailForMail.Tables[0].Rows[0]["Employee_FirstName"]);
                            strEmpLastName = Convert.ToString(dsgetEmpDetailForMail.Tables[0].Rows[0]["Employee_LastName"]);
                            strEmployeeCodeId = Convert.ToString(dsgetEmpDetailForMail.Tables[0].Rows[0]["Employee_Code_Id"]);
                            strEmployeeName = strEmpFirstName + " " + strEmpLastName;

                            strlevelName = Convert.ToString(dsgetEmpDetailForMail.Tables[0].Rows[0]["levelName"]);
                            strEmployeeEmailId = Convert.ToString(dsgetEmpDetailForMail.Tables[0].Rows[0]["EmailID"]);
                            strEmailIdSanctioningAuthority = Convert.ToString(dsgetEmpDetailForMail.Tables[0].Rows[0]["ApprovalAuthorityEmailID"]);
                            strEmailIdReportingTo = Convert.ToString(dsgetEmpDetailForMail.Tables[0].Rows[0]["ReportingToEmailID"]);
                            LevelID = Convert.ToInt32(dsgetEmpDetailForMail.Tables[0].Rows[0]["LevelID"]);
                        }
                        // Mail is attempted only when at least one approver address, either
                        // sanctioning authority or reporting-to, is known.
                        if (strEmailIdSanctioningAuthority != "" || strEmailIdReportingTo != "")
                        {
                            if (rbSingleDayYes.Checked == true)
                            {
                                OndutyType = rm.GetString("rbSingleDayYes", ci);
                                // fromdate and todate are replaced with the text the user typed,
                                // in the user's format, for the mail. The SMS text built below
                                // then also uses these values.
                                fromdate = txt_ShiftDate.Text;
                                todate = txt_ShiftDate.Text;
                            }
                            else if (rbSingleDayNo.Checked == true)
                            {
                                fromdate = txt_InDate.Text;
                                todate = txt_OutDate.Text;
                                OndutyType = rm.GetString("rbSingleDayNo", ci);
                            }
                            if (rbIncludingWeeklyOff.Checked)
                            {
                                strIncludeWeekOff = rm.GetString("ShiftSetting_Yes", ci);
                            }
                            else
                            {
                                strIncludeWeekOff = rm.GetString("ShiftSetting_No", ci);
                            }

                            string dtmOnDutyEntry = lbl_EntryDate.Text;

                            // Apostrophes in the reason are doubled. strlevelName is passed in two
                            // argument positions.
                            SendMail(IntOndutyID, LevelID, strEmployeeEmailId, strEmailIdReportingTo, strEmailIdSanctioningAuthority, OndutyType, fromdate, hdfStartTime.Value, todate, hdfStartEnd.Value, dtmOnDutyEntry, strEmployeeName, strEmployeeCodeId, txt_Reason.Text.Trim().Replace("'", "''"), strlevelName, Convert.ToString(Session["OndutyStatus"]), strlevelName);
                        }
                        // An exception anywhere in the SMS part is shown through Message. The
                        // method then goes on to build the result message.
                        try
                        {
                            int count = 0;
                            // SMS runs only when CheckPageExistsInLicense returns a positive count
                            // for this page number.
                            count = objCommon.CheckPageExistsInLicense(244);

                            if (count > 0)
                            {
                                DataSet dssmsObject = new DataSet();
                                DataSet dsEmpObject = new DataSet();
                                bool SendMessageToEmployee = false;
                                string strUserKey = string.Empty;
                                string strPasswordKey = string.Empty;
                                string strServiceUrl = string.Empty;
                                string strReceivers = string.Empty;
                                string strEmployeeCardNo = string.Empty;
                                string strOndutyStatus = string.Empty;
                                string strEmployeeFirstName = string.Empty;

                                // The entry status picks the SMS template name. A status other
                                // than the three listed leaves the name empty.
                                strOndutyStatus = strManualTimeEntryStatus;
                                if (strOndutyStatus == "Pending")
                                {
                                    strEmployeeCardNo = "OnDuty - Apply";
                                }
                                else if (strOndutyStatus == "Forwarded")
                                {
                                    strEmployeeCardNo = "OnDuty - Forward";
                                }
                                else if (strOndutyStatus == "Approved")
                                {
                                    strEmployeeCardNo = "OnDuty - Approved";
                                }

                                bool blnCheckSMSAlert = false;
                                // Templates are looked up by name. The Status column of the first
                                // row decides whether SMS is sent at all.
                                dsEmpObject = objsms.GetTemplateStauts(strEmployeeCardNo);
                                string strMessageToEmployee = string.Empty;

                                if (dsEmpObject.Tables.Count > 0)
                                {
                                    if (dsEmpObject.Tables[0].Rows.Count > 0)
                                    {
                                        if (Convert.ToBoolean(dsEmpObject.Tables[0].Rows[0]["Status"]))
                                        {

                                            dssmsObject = objsms.SelectGatewayDetails();
                                            if (dssmsObject.Tables.Count > 0)
                                            {
                                                if (dssmsObject.Tables[0].Rows.Count > 0)
                                                {
                                                    if (dssmsObject.Tables[0].Rows[0]["ServiceUrl"] != null)
                                                    {
                                                        // These checks compare against C# null. A DBNull
                                                        // column passes them, and Convert.ToString turns it
                                                        // into an empty string.
                                                        strServiceUrl = Convert.ToString(dssmsObject.Tables[0].Rows[0]["ServiceUrl"]);
                                                    }

                                                    if (dssmsObject.Tables[0].Rows[0]["DestinationKey"] != null)
                                                    {
                                                        strUserKey = Convert.ToString(dssmsObject.Tables[0].Rows[0]["DestinationKey"]);
                                                    }

                                                    if (dssmsObject.Tables[0].Rows[0]["MessageKey"] != null)
                                                    {
                                                        strPasswordKey = Convert.ToString(dssmsObject.Tables[0].Rows[0]["MessageKey"]);
                                                    }

                                                    if (dsEmpObject.Tables[0].Rows[0]["ToEmployee"] != null)
                                                    {
                                                        SendMessageToEmployee = Convert.ToBoolean(dsEmpObject.Tables[0].Rows[0]["ToEmployee"]);
                                                    }

                                                    // The employee's own mobile number becomes a
                                                    // receiver only when the template's ToEmployee flag
                                                    // is set and employee details were found.
                                                    if (SendMessageToEmployee && dsgetEmpDetailForMail.Tables.Count > 0 && dsgetEmpDetailForMail.Tables[0].Rows.Count > 0)
                                                    {
                                                        strReceivers = Convert.ToString(dsgetEmpDetailForMail.Tables[0].Rows[0]["Mobile_Number"]);
                                                    }

                                                    if (dsgetEmpDetailForMail.Tables.Count > 0 && dsgetEmpDetailForMail.Tables[0].Rows.Count > 0)
                                                    {
                                                        strEmployeeFirstName = Convert.ToString(dsgetEmpDetailForMail.Tables[0].Rows[0]["Employee_FirstName"]);
                                                    }

                                                    DataSet dsMesaageInfo = new DataSet();

                                                    // The result is read as a message in Tables[0] and
                                                    // receivers in Tables[1]. The date text is built
                                                    // from fromdate, todate and the in and out times in
                                                    // the text boxes.
                                                    dsMesaageInfo = objsms.GetReceiversDetails(strEmployeeCardNo, strEmployeeCodeId, strEmpFirstName, fromdate + " " + txt_ShiftIn.Text + " To " + todate + " " + txt_ShiftOut.Text, "", Convert.ToString(""));
                                                    if (dsMesaageInfo.Tables.Count > 0)
                                                    {
                                                        if (dsMesaageInfo.Tables[1].Rows.Count > 0)
                                                        {
                                                            foreach (DataRow row in dsMesaageInfo.Tables[1].Rows)
                                                            {
                                                                // Each receiver with a mobile number gets the SMS.
                                                                // When that receiver's SwipeCardNo equals the
                                                                // employee code, the employee is marked as already
                                                                // messaged.
                                                                if (Convert.ToString(row["Mobile_Number"]) != "")
                                                                {
                                                                    blnCheckSMS = objsms.SendSMSNotifications(strServiceUrl, strUserKey, strPasswordKey, Convert.ToString(row["Receivers"]), Convert.ToString(dsMesaageInfo.Tables[0].Rows[0]["Message"]), Convert.ToString(row["Mobile_Number"]), strEmployeeCodeId, strEmployeeCardNo, Convert.ToString(row["SwipeCardNo"]));

                                                                    if (Convert.ToString(row["SwipeCardNo"]) == strEmployeeCodeId)
                                                                    {
                                                                        blnCheckSMSAlert = true;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // A receiver without a mobile number is logged as
                                                                    // not sent. The "{User Name}" placeholder is filled
                                                                    // with that receiver's name before logging.
                                                                    if (Convert.ToString(dsMesaageInfo.Tables[0].Rows[0]["Message"]).Contains("{User Name}"))
                                                                    {
                                                                        strMessageToEmployee = Convert.ToString(dsMesaageInfo.Tables[0].Rows[0]["Message"]).Replace("{User Name}", Convert.ToString(row["Receivers"]));
                                                                    }
                                                                    objsms.InsertLogDetails(strEmployeeCardNo, Convert.ToString(row["SwipeCardNo"]), strEmployeeCodeId, false, Convert.ToString(strMessageToEmployee), "Mobile Number is not configured in employee master");
                                                                }
                                                            }
                                                        }
                                                    }
                                                    // The employee's own SMS is sent here only if the
                                                    // receiver loop did not already reach the employee.
                                                    // This avoids a duplicate message.
                                                    if (strReceivers != string.Empty && !blnCheckSMSAlert)
                                                    {
                                                        blnCheckSMS = objsms.SendSMSNotifications(strServiceUrl, strUserKey, strPasswordKey, strEmployeeFirstName, Convert.ToString(dsMesaageInfo.Tables[0].Rows[0]["Message"]), Convert.ToString(strReceivers), strEmployeeCodeId, strEmployeeCardNo, Convert.ToString(strEmployeeCodeId));
                                                    }
                                                    else if (strReceivers == string.Empty && !blnCheckSMSAlert)
                                                    {
                                                        // When the employee should be messaged but no mobile
                                                        // number is known, a not-sent log entry is written
                                                        // instead.
                                                        if (SendMessageToEmployee)
                                                        {
                                                            objsms.InsertLogDetails(strEmployeeCardNo, Convert.ToString(strEmployeeCodeId), strEmployeeCodeId, false, Convert.ToString(dsMesaageInfo.Tables[0].Rows[0]["Message"]), "Mobile Number is not configured in employee master");
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ee)
                        {
                            Message(ee.ToString());
                        }
                    }
                    // The group selection held in session is cleared after the save attempt.
                    Session["EmpDetails"] = null;
                }
                String strGroupMessage = string.Empty;
                if (rbtOnDuty.Checked == true)
                {
                    // No employee was refused for shift, joining date or duplicate reasons, so the
                    // success text is used. The suffix then depends on the mail and SMS flags.
                    if (gstrShiftValidation == string.Empty && gstrDOJValidation == string.Empty && gstrEmployeeIds == string.Empty)//All Added Successfully
                    {
                        strGroupMessage = (rm.GetString("Msg_MannualODEntryAdded"));
                        // With at least one insert, the alert is followed by location.replace to
                        // the list page, which replaces the current history entry.
                        if (gintInsertCount >= 1)
                        {
                            // When both flags are false, only "email not sent" is appended. When
                            // both are true, no suffix is added.
                            if ((blnCheckEmail == false) && blnCheckSMS == true)
                            {
                                strGroupMessage += (" ,but email not sent");
                            }
                            else if (blnCheckEmail == true && blnCheckSMS == false)
                            {
                                strGroupMessage += (" ,but SMS is not triggered");
                            }
                            else if ((blnCheckEmail == false) && (blnCheckSMS == false))
                            {
                                strGroupMessage += (" ,but email not sent");
                            }
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + HttpUtility.JavaScriptStringEncode(strGroupMessage) + "'); location.replace('TA_UI_Transactions_OnDutyList.aspx');", true);


                        }
                        else
                        {
                            // No insert took place. The message is shown in the page instead of
                            // redirecting.
                            if ((blnCheckEmail == true) && (blnCheckSMS == true))
                            {
                                DisplayMessage(strGroupMessage);
                            }
                            else if ((blnCheckEmail == false) && (blnCheckSMS == true))
                            {
                                DisplayMessage(strGroupMessage + " ,but email not sent");
                            }
                            else if ((blnCheckEmail == true) && (blnCheckSMS == false))
                            {
                                DisplayMessage(strGroupMessage + " ,but SMS is not triggered");
                            }
                            else if ((blnCheckEmail == false) && (blnCheckSMS == false))
                            {
                                DisplayMessage(strGroupMessage + " ,but email not sent");
                            }
                            else
                            {
                                DisplayMessage(strGroupMessage);
                            }
                        }
                    }
                    else
                    {
                        // Nothing was inserted. The first non-empty reason wins, in the order
                        // joining date, shift, duplicate, then timing.
                        if (gintInsertCount == 0)
                        {
                            if (gstrDOJValidation != string.Empty)
                            {
                                strGroupMessage = (rm.GetString("Msg_MannualODDateOFJoining"));
                            }
                            else if (gstrShiftValidation != string.Empty)
                            {
                                strGroupMessage = (rm.GetString("Manual_ShiftNotAllocated"));
                            }
                            else if (gstrEmployeeIds != string.Empty)
                            {
                                strGroupMessage = (rm.GetString("Manual_AlreadyExists") + " " + gstrEmployeeIds);
                            }
                            else if (onDuty != string.Empty)
                            {
                                strGroupMessage = rm.GetString("AlertSelectedintimeandouttime");
                            }
                            if (gintInsertCount >= 1)
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + HttpUtility.JavaScriptStringEncode(strGroupMessage) + "'); location.replace('TA_UI_Transactions_OnDutyList.aspx');", true);
                            }
                            else
                            {
                                DisplayMessage(strGroupMessage);
                            }
                        }

                        else
                        {
                            // Partial success. A single refusal reason gets its own sentence, and
                            // mixed reasons fall to the combined message.
                            if ((gstrShiftValidation == string.Empty) && (gstrDOJValidation != string.Empty) && (gstrEmployeeIds == string.Empty))//DateOfJoin
                            {
                                strGroupMessage = ("Manual OD entry added successfully except for " + gstrDOJValidation + " as entry date is before date of joining");
                            }
                            else if ((gstrShiftValidation != string.Empty) && (gstrDOJValidation == string.Empty) && (gstrEmployeeIds == string.Empty))//Shift Allocation
                            {
                                strGroupMessage = ("Manual OD entry added successfully except for " + gstrShiftValidation + " as shift is not allocated");
                            }
                            else if ((gstrShiftValidation == string.Empty) && (gstrDOJValidation == string.Empty) && (gstrEmployeeIds != string.Empty))//Employee Id Exists
                            {
                                strGroupMessage = ("Manual OD entry added successfully except for " + gstrEmployeeIds + " as OD entry is already added");
                            }
                            else
                            {
                                strGroupMessage = ("Manual OD entry added successfully except for " + gstrShiftValidation + " " + gstrDOJValidation + " " + gstrEmployeeIds);
                            }
                            if (gintInsertCount >= 1)
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + HttpUtility.JavaScriptStringEncode(strGroupMessage) + "'); location.replace('TA_UI_Transactions_OnDutyList.aspx');", true);
                            }
                            else
                            {
                                DisplayMessage(strGroupMessage);

                            }
                            // The entry status is cleared after a partial-success message.
                            strManualTimeEntryStatus = string.Empty;
                        }
                    }
                }
                else
                { 
                    // A non-on-duty group request reports success, or lists the ids held in
                    // strEmployeeIds.
                    if (strEmployeeIds == String.Empty)//Group Success
                    {
                        DisplayMessage(rm.GetString("Msg_groupManual"));
                    }
                    else if (strEmployeeIds != String.Empty)
                    {
                        strGroupMessage = (rm.GetString("Msg_groupMannual") + " " + strEmployeeIds);
                        DisplayMessage(strGroupMessage);
                    }
                }
            }
        }
        else if (rbtSingle.Checked == true)
        {
            // Single mode requires an employee id and alerts when it is empty.
            if (txt_EmployeeId.Text == "")
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_FillEmployee", ci) + "');", true);
                string sb = "<script>ManualTimeEntry()</script>";
                Page.RegisterStartupScript("a", sb);
                txt_EmployeeId.Focus();
            }
            else
            {
                DataSet odsEmployeeID = new DataSet();
                // Rows[0] is read directly, so the lookup must return at least one row or an
                // exception is thrown.
                odsEmployeeID = objCommon.getEmployeeAutoId(txt_EmployeeId.Text);
                int empAutoId = Convert.ToInt32(odsEmployeeID.Tables[0].Rows[0]["Employee_Id"]);
            }
        }
    }
    /// <summary>
    /// Cancel clears the current user's temporary shift details and the session employee list
    /// before returning to the list page.
    /// </summary>
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        // This is the same cleanup call that a group save makes after its inserts.
        objShiftAllocation.DeleteEmpShiftDetails(gintUserId);

        Session["EmpDetails"] = null;

        Response.Redirect("../Transactions/TA_UI_Transactions_OnDutyList.aspx");
    }
    /// <summary>
    /// Shows an alert and then navigates to the given page. Both strings are JavaScript-encoded
    /// before they are placed in the script.
    /// </summary>
    private void MessageWithRedirect(string messageContent, string ToPage)
    {
        String csname1 = "<script language='javascript' type='text/javascript'>";
        csname1 = csname1 + "alert('" + HttpUtility.JavaScriptStringEncode(messageContent) + "');";
        csname1 = csname1 + "location.href='" + HttpUtility.JavaScriptStringEncode(ToPage) + "';";
        csname1 = csname1 + " </script>";
        // The script already carries its own script tags, so addScriptTags is false. It shares the
        // key "Alert" with the page's other alerts, and only one script per type and key is
        // emitted per response.
        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", csname1, false);
    }
}
