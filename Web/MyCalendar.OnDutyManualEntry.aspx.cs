/*
 * Records a manual on-duty entry for one employee from the calendar page. It checks the request,
 * works out an approval status, inserts a parent record, then walks each day of the requested
 * range and inserts a per-day entry when every check passes. For each day it resolves the shift
 * (walking back past off days), reshapes the entered in and out times around any half-day leave,
 * then checks existing permissions, existing on-duty entries and the shift window widened by the
 * allowed extra hours. Days that fail are either collected in page-level strings
 * (gstrDOJValidation, gstrShiftValidation, gstrEmployeeIds) or reported through a browser alert
 * registered with ScriptManager. The method shares state with the rest of the page through fields
 * such as gintInsertCount, IntOndutyID and strManualTimeEntryStatus, through the text boxes it
 * rewrites, and through Session and ViewState keys, and Validation must succeed before anything is
 * written.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Resources;
using System.Data;
using System.Text;
using AjaxControlToolkit;
using System.Web.Services;
using System.Web.Configuration;
using System.Web.Script.Serialization;
using System.Web.UI.HtmlControls;
using DataAccessLayer;
using BusinessAccessLayer;

public partial class MyCalendar : Base.BasePage
{
    /// <summary>
    /// Every value is read from page controls (TxtOnDuty, txt_ShiftIn/Out, the two session
    /// drop-downs, the hidden punch fields), so they must already hold the posted form. EmployeeId
    /// is the code passed to every lookup and insert, while EmployeeAutoId reaches only Validation
    /// and GetCompanyId. The method returns early when Validation fails, when the approval-settings
    /// table has no rows, or when a time falls outside the shift window. The last case also skips
    /// the ODInsertStatus update done at the end of each day.
    /// </summary>
    public void AddManualEntryDetails_ODEntry(string EmployeeId, string Type, int EmployeeAutoId)
    {
        DataSet dsManualEntry = new DataSet();
        // Terminal ids default to 0 and are replaced from the hidden fields only when those hold
        // text; intRoundOff stays 0 for every insert, and intInsertStatus and
        // strExceedsAllowedPunchEntries are working values for the checks below.
        int intInPunchTerminal_ID = 0;
        int intOutPunchTerminal_ID = 0;
        int intRoundOff = 0;
        int intInt = 0;
        int intInsertStatus = 0;
        // The from and to dates are both read from the single TxtOnDuty box and never reassigned,
        // so the string test strFromDate == strToDate is true and the range loop below visits
        // exactly one day. Both stay as entered text, and Convert.ToDateTime parses them with the
        // current culture.
        string strFromDate = this.TxtOnDuty.Text;
        string strToDate = this.TxtOnDuty.Text;
        string strExceedsAllowedPunchEntries = string.Empty;
        string strResult = string.Empty;

        // Convert.ToString turns a missing MDateFormat session entry into an empty string, and
        // DateTime.ToString with an empty format falls back to the general format. The value
        // formats each day in user messages and in the strings handed to objCommon.DateConvertion
        // on every iteration.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        bool chkValidMAnualEntryDate = false;
        // Validation receives both identifiers and the entry type; a false result reaches the else
        // branch below and ends the method before any parent record, lookup or insert.
        chkValidMAnualEntryDate = Validation(EmployeeId, Type, EmployeeAutoId);
        if (chkValidMAnualEntryDate == true)
        {

            // The parent record block (approval status, header insert, IntOndutyID) is skipped
            // only when daysCount equals 1 and chkHolidayOnduty is true. Even then the per-day
            // loop below still runs, with strManualTimeEntryStatus and IntOndutyID keeping
            // whatever values those page fields already hold.
            if (daysCount != 1 || chkHolidayOnduty != true)
            {

                // Today's date is turned into dd-MMM-yyyy text and later parsed back with
                // DateTime.Parse as the application date, so the time of day is dropped. For
                // example, a request made at 3:45 PM is stored with midnight of the same day.
                DateTime currentApplnDate = DateTime.Now;
                ///////////////// Fill DAta //////////////////////////
                string strCurrentDate = currentApplnDate.ToString("dd-MMM-yyyy");
                string strApplnDate = strCurrentDate;
                int intApplnType = 2;

                // Both license flags come from objCommon.CheckPageExistsInLicense and are compared
                // with 1. If the first is not 1, the status becomes Approved. If it is 1 but the
                // second is not, strManualTimeEntryStatus keeps its earlier value.
                manualEntryExists = objCommon.CheckPageExistsInLicense(98);
                approvalSettingsPageExists = objCommon.CheckPageExistsInLicense(228);
                if (manualEntryExists == 1)
                {
                    if (approvalSettingsPageExists == 1)
                    {
                       
                        // Approval settings are kept per company, so the employee's company id is
                        // looked up from the auto id before the settings are read.
                        int intCompanyId  = GetCompanyId(EmployeeAutoId);
              
                        DataSet dsApprovalSettings = new DataSet();
                        dsApprovalSettings = objShift.SelectApprovalSettings(intCompanyId);
                        // A null dataset, or one with no tables, leaves the status unchanged and
                        // carries on. A first table with zero rows counts as missing settings: it
                        // shows the Msg_ApprovalSettings alert from the resource manager and
                        // returns before anything is inserted.
                        if (dsApprovalSettings != null && dsApprovalSettings.Tables.Count > 0)
                        {
                            if (dsApprovalSettings.Tables[0].Rows.Count > 0)
                            {
                                // The ODEntry column decides whether on-duty entries need
                                // approval. False gives Approved at once. True asks
                                // objShift.GetApprovalStatus, passing the logged-in user's auto id
                                // from Session, the employee id held in hdnEmployeeId and the
                                // ReportsBasedOn session flag.
                                if (!Convert.ToBoolean(dsApprovalSettings.Tables[0].Rows[0]["ODEntry"]))
                                {
                                    strManualTimeEntryStatus = "Approved";
                                }
                                else
                                {
                                    strResult = objShift.GetApprovalStatus(Convert.ToInt32(Session["EmpAutoID"]), Convert.ToString(hdnEmployeeId.Value), Convert.ToBoolean(Session["ReportsBasedOn"]));
                                    // Only a non-empty result replaces the status; an empty or
                                    // null result keeps the previous value of
                                    // strManualTimeEntryStatus.
                                    if (strResult != string.Empty && strResult != null)
                                    {
                                        strManualTimeEntryStatus = strResult;
                                    }
                                }
                            }

                            else
                            {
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
                // The resolved status is saved in Session under OndutyStatus and is the same
                // status passed to the parent insert and to every per-day insert.
                Session["OndutyStatus"] = strManualTimeEntryStatus;

                DataSet dsOndutyID = new DataSet();

                // The entered times are copied into hidden fields before the loop. The leave
                // handling below may overwrite txt_ShiftIn and txt_ShiftOut with shift half
                // boundaries, and a later step rewrites them as hh:mm:ss tt.
                hdfStartTime.Value = txt_ShiftIn.Text;
                hdfStartEnd.Value = txt_ShiftOut.Text;

                // int.Parse on Session EmpAutoID needs that session entry to hold an integer; a
                // missing entry raises an exception here rather than inserting with a default
                // user.
                gintUserId = int.Parse(Session["EmpAutoID"].ToString());

                    dsOndutyID = objManualEntry.InsertOnDutyEntryForTable("I", 0, EmployeeId, DateTime.Parse(strCurrentDate), Convert.ToInt32("1"), intApplnType, strFromDate, txt_ShiftIn.Text, strToDate, txt_ShiftOut.Text, txt_Reason.Text.Trim().Replace("'", "''"), strManualTimeEntryStatus, gintUserId, ddl_SessionFrom.SelectedValue.ToString(), ddl_SessionTo.SelectedValue.ToString());

                // The first cell of the first returned table becomes IntOndutyID, which every
                // per-day InsertOnDutyEntry call passes as its last argument; if no rows come
                // back, IntOndutyID keeps its previous value.
                if (dsOndutyID.Tables[0].Rows.Count > 0)
                {

                    IntOndutyID = Convert.ToInt32(dsOndutyID.Tables[0].Rows[0][0]);

                }
            }
        }
        else
        {
            return;
        }


        //Get Individual employee Date of Joining.

        string strDOJ = string.Empty;
        DataSet dsDOJ = new DataSet();
        // The date of joining is fetched once per call in mode S. A missing row or a DBNull value
        // leaves strDOJ empty, which switches off the joining-date check in the loop.
        dsDOJ = objEmployee.GetEmployeeDateOfJoining(EmployeeId, "", "", "S");
        if (dsDOJ.Tables[0].Rows.Count > 0)
        {
            if (dsDOJ.Tables[0].Rows[0]["DateOfJoining"] != System.DBNull.Value)
            {
                strDOJ = dsDOJ.Tables[0].Rows[0]["DateOfJoining"].ToString();
            }
        }

        // dsShiftDetails is declared outside the loop and reassigned whenever a shift id is
        // resolved. The code after the leave handling reads Tables[0].Rows[0] from it, so it must
        // hold the current day's shift whenever intShiftID is neither 0 nor -1.
        DataSet dsShiftDetails = new DataSet();

        // Walks each calendar day from strFromDate to strToDate inclusive, parsing the to date
        // again with Convert.ToDateTime on every test. Each iteration resolves the shift, adjusts
        // the times for leave, runs the permission, leave and overlap checks, validates the time
        // window, and then either inserts or records why it did not.
        for (DateTime n = Convert.ToDateTime(strFromDate); n <= Convert.ToDateTime(strToDate); n = n.AddDays(1))
        {
            // strBoolValidation starts at Y for each day and becomes N for a day before joining or
            // a day without a shift. N only blocks the insert; the other checks and messages for
            // that day still run.
            string strBoolValidation = "Y";

            // strDOJ is parsed with DateTime.Parse each day, and any day before it is added to
            // gstrDOJValidation as EmployeeId(date), with a comma before every item after the
            // first. For example, two early days give EmployeeId(first),EmployeeId(second).
            if (strDOJ != string.Empty)
            {
                DateTime strDate = DateTime.Parse(strDOJ);
                if (n < strDate)
                {
                    strBoolValidation = "N";
                    if (gstrDOJValidation == string.Empty)
                    {
                        gstrDOJValidation = EmployeeId + "(" + n.ToString(gstrDateFormat) + ")";
                    }
                    else
                    {
                        gstrDOJValidation = gstrDOJValidation + "," + EmployeeId + "(" + n.ToString(gstrDateFormat) + ")";
                    }
                }
            }

            int intShiftID = 0;
            int intAddWeekDayStatus = 0;
            int intCount = 0;
            // SelectShiftId takes year, month and day as separate strings. The code reads its
            // result this way: 0 means no shift, -1 means a non-working day, and any other value
            // is an id for SelectShiftById. A result of 1 from CheckAdditionalWeekOff forces -1
            // whatever the roster says.
            intShiftID = objShiftExchange.SelectShiftId(EmployeeId, n.Year.ToString(), n.Month.ToString(), n.Day.ToString());
            intAddWeekDayStatus = CheckAdditionalWeekOff(n, EmployeeId);
            if (intAddWeekDayStatus == 1)
            {
                intShiftID = -1;
            }
            // A day without a shift is marked N and added to gstrShiftValidation as
            // EmployeeId(date), comma separated. intShiftID stays 0, which skips all later time
            // handling, every alert and the insert for that day.
            if (intShiftID == 0)
            {
                strBoolValidation = "N";

                if (gstrShiftValidation == string.Empty)
                {
                    gstrShiftValidation = EmployeeId + "(" + n.ToString(gstrDateFormat) + ")";
                }
                else
                {
                    gstrShiftValidation = gstrShiftValidation + "," + EmployeeId + "(" + n.ToString(gstrDateFormat) + ")";
                }
            }
            else if (intShiftID == -1)
            {
                if (intShiftID == -1)
                {
                    // For a non-working day, walks backwards one day at a time until SelectShiftId
                    // returns something other than -1, then loads that shift. On the first pass,
                    // an additional week-off skips the lookup for n and clears its flag. Example:
                    // n gives -1, n-1 gives -1 and n-2 gives shift 5; the walk stops at 5 and
                    // loads shift 5. From then on intShiftID is no longer -1, so the rest of the
                    // day runs with that shift's timings. A result of 0 also ends the walk.
                    DateTime prevdate = new DateTime();

                    prevdate = n;
                    do
                    {
                        if (intAddWeekDayStatus == 1)
                        {
                            intShiftID = -1;
                            intAddWeekDayStatus = 0;
                        }
                        else
                        {
                            intShiftID = objShiftExchange.SelectShiftId(EmployeeId, prevdate.Year.ToString(), prevdate.Month.ToString(), prevdate.Day.ToString());
                        }
                        prevdate = prevdate.AddDays(-1);
                    } while (intShiftID == -1);
                    dsShiftDetails = objShift.SelectShiftById(intShiftID);
                }
                else
                {
                    intInt = 1;
                }
            }
            else
            {
                dsShiftDetails = objShift.SelectShiftById(intShiftID);
            }

            int intSessionValidate = 0;

            // The shift is reloaded so dsShiftDetails matches intShiftID after the walk.
            // CheckLeaveForOnDuty then returns the leave for day n. A row with NoLeave in its
            // first two columns is treated as no leave; otherwise Leave_SessionFrom and
            // Leave_SessionTo give the halves the leave covers.
            if (intShiftID != -1 && intShiftID != 0)
            {
                dsShiftDetails = objShift.SelectShiftById(intShiftID);

                DataTable dtLeaveForOnduty = objManualEntry.CheckLeaveForOnDuty(n.ToShortDateString(), Convert.ToString(EmployeeId));

                // Single-day case: the session pair chosen in ddl_SessionFrom and ddl_SessionTo is
                // compared with the leave's halves. Three cases set intSessionValidate to 2, which
                // later blocks the insert with the leave alert: a first-half leave with a
                // first-half request, a second-half leave with a second-half request, and any
                // leave not confined to one half. When part of the request is still free, the
                // times are replaced with the free half. For example, a first-half leave plus a
                // first-to-second request becomes Shift_SecondHalf_StartTime to Shift_EndTime.
                if (strFromDate == strToDate)
                {
                    // When the lookup returns no rows, the entered times are left as they are and
                    // intSessionValidate stays 0. Selection pairs that no branch matches also keep
                    // the entered times.
                    if (dtLeaveForOnduty.Rows.Count > 0)
                    {
                        if (dtLeaveForOnduty.Rows[0][0].ToString() != "NoLeave" && dtLeaveForOnduty.Rows[0][1].ToString() != "NoLeave")
                        {
                            if (dtLeaveForOnduty.Rows[0]["Leave_SessionFrom"].ToString() == "First half" && dtLeaveForOnduty.Rows[0]["Leave_SessionTo"].ToString() == "First half")
                            {
                                if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                {
                                    intSessionValidate = 2;
                                }
                                else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                {
                                    txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                    txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                }
                                if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                {
                                    txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                    txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                }
                            }
                            else if (dtLeaveForOnduty.Rows[0]["Leave_SessionFrom"].ToString() == "Second half" && dtLeaveForOnduty.Rows[0]["Leave_SessionTo"].ToString() == "Second half")
                            {
                                if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                {
                                    txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                    txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                }
                                else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                {
                                    intSessionValidate = 2;
                                }
                                if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                {
                                    txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                    txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                }
                            }
                            else
                            {
                                intSessionValidate = 2;
                            }
                        }
                        else
                        {
                            // With no leave, the times are set to the chosen halves. First half
                            // gives Shift_StartTime to Shift_FirstHalf_EndTime, second half gives
                            // Shift_SecondHalf_StartTime to Shift_EndTime, and first-to-second
                            // gives the whole shift. A second-to-first selection matches none of
                            // these and keeps the entered times.
                            if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                            {
                                txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                            }
                            else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                            {
                                txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                            }
                            if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                            {
                                txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                            }
                        }
                    }
                }
                else if (n < Convert.ToDateTime(strToDate))
                {
                    // Range case, first day (n equals the from date and is before the to date). A
                    // first-half leave moves every session combination to the second half. A
                    // second-half leave turns first-half and first-to-second requests into the
                    // first half, and blocks second-half and second-to-first requests with 2. Any
                    // other leave blocks the day. With no leave, first-half and first-to-second
                    // requests become the whole shift, and second-half and second-to-first
                    // requests become the second half.
                    if (n == Convert.ToDateTime(strFromDate))
                    {
                        if (dtLeaveForOnduty.Rows.Count > 0)
                        {
                            if (dtLeaveForOnduty.Rows[0][0].ToString() != "NoLeave" && dtLeaveForOnduty.Rows[0][1].ToString() != "NoLeave")
                            {
                                if (dtLeaveForOnduty.Rows[0]["Leave_SessionFrom"].ToString() == "First half" && dtLeaveForOnduty.Rows[0]["Leave_SessionTo"].ToString() == "First half")
                                {
                                    if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                    {
                                        txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                        txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                    }
                                    else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                    {
                                        txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                        txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                    }
                                    else if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                    {
                                        txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                        txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                    }
                                    else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                    {
                                        txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                        txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                    }
                                }
                                else if (dtLeaveForOnduty.Rows[0]["Leave_SessionFrom"].ToString() == "Second half" && dtLeaveForOnduty.Rows[0]["Leave_SessionTo"].ToString() == "Second half")
                                {
                                    if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                    {
                                        txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                        txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                    }
                                    else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                    {
                                        intSessionValidate = 2;
                                    }
                                    else if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                    {
                                        txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                        txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                    }
                                    else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                    {
                                        intSessionValidate = 2;
                                    }
                                }
                                else
                                {
                                    intSessionValidate = 2;
                                }
                            }
                            else
                            {
                                if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                {
                                    txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                    txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                }
                                else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                {
                                    txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                    txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                }
                                if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                {
                                    txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                    txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                }
                                if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                {
                                    txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                    txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Range case, a middle day. Leave handling matches the first day, but with
                        // no leave the whole shift from Shift_StartTime to Shift_EndTime is used
                        // whatever the session selection.
                        if (dtLeaveForOnduty.Rows.Count > 0)
                        {
                            if (dtLeaveForOnduty.Rows[0][0].ToString() != "NoLeave" && dtLeaveForOnduty.Rows[0][1].ToString() != "NoLeave")
                            {
                                if (dtLeaveForOnduty.Rows[0]["Leave_SessionFrom"].ToString() == "First half" && dtLeaveForOnduty.Rows[0]["Leave_SessionTo"].ToString() == "First half")
                                {
                                    if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                    {
                                        txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                        txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                    }
                                    else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                    {
                                        txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                        txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                    }
                                    else if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                    {
                                        txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                        txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                    }
                                    else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                    {
                                        txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                        txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                    }
                                }
                                else if (dtLeaveForOnduty.Rows[0]["Leave_SessionFrom"].ToString() == "Second half" && dtLeaveForOnduty.Rows[0]["Leave_SessionTo"].ToString() == "Second half")
                                {
                                    if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                    {
                                        txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                        txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                    }
                                    else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                    {
                                        intSessionValidate = 2;
                                    }
                                    else if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                    {
                                        txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                        txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                    }
                                    else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                    {
                                        intSessionValidate = 2;
                                    }
                                }
                                else
                                {
                                    intSessionValidate = 2;
                                }
                            }
                            else
                            {
                                txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                            }
                        }
                    }
                }
                else
                {
                    // Range case, last day. A first-half leave blocks a first-half request and
                    // moves second-half and first-to-second requests to the second half. A
                    // second-half leave turns first-half and second-to-first requests into the
                    // first half, gives the whole shift to first-to-second, and blocks
                    // second-half. With no leave, first-half and second-to-first requests become
                    // Shift_StartTime to Shift_FirstHalf_EndTime, while second-half and
                    // first-to-second requests become the whole shift.
                    if (dtLeaveForOnduty.Rows.Count > 0)
                    {
                        if (dtLeaveForOnduty.Rows[0][0].ToString() != "NoLeave" && dtLeaveForOnduty.Rows[0][1].ToString() != "NoLeave")
                        {
                            if (dtLeaveForOnduty.Rows[0]["Leave_SessionFrom"].ToString() == "First half" && dtLeaveForOnduty.Rows[0]["Leave_SessionTo"].ToString() == "First half")
                            {
                                if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                {
                                    intSessionValidate = 2;
                                }
                                else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                {
                                    txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                    txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                }
                                if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                {
                                    txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                    txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                }
                            }
                            else if (dtLeaveForOnduty.Rows[0]["Leave_SessionFrom"].ToString() == "Second half" && dtLeaveForOnduty.Rows[0]["Leave_SessionTo"].ToString() == "Second half")
                            {
                                if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                {
                                    txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                    txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                }
                                else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                {
                                    intSessionValidate = 2;
                                }
                                if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                                {
                                    txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                    txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                                }
                                if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "First half")
                                {
                                    txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                    txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                }
                            }
                            else
                            {
                                intSessionValidate = 2;
                            }
                        }
                        else
                        {
                            if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "First half")
                            {
                                txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                            }
                            else if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                            {
                                txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                            }
                            if (ddl_SessionFrom.SelectedItem.Text == "First half" && ddl_SessionTo.SelectedItem.Text == "Second half")
                            {
                                txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString();
                            }
                            if (ddl_SessionFrom.SelectedItem.Text == "Second half" && ddl_SessionTo.SelectedItem.Text == "First half")
                            {
                                txt_ShiftIn.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                                txt_ShiftOut.Text = dsShiftDetails.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                            }
                        }
                    }
                }
            }
            // A nonzero result from CheckPermissionForOnDuty is treated as a clash with a
            // permission entry, and later stops the insert with the 'Permission entry is already
            // availed' alert. The value is only filled for a day with a real shift id.
            int intOnDutyExists = 0;

            if (intShiftID != 0 && intShiftID != -1)
            {
                // A shift whose start text contains PM and whose end text contains AM is handled
                // as crossing midnight, for example 10:00 PM to 06:00 AM. For such shifts the
                // dates follow the entered times: in PM and out AM runs from n to n+1, both in AM
                // falls wholly on n+1, and anything else stays on n. The test is on text, so times
                // written without AM or PM markers never count as overnight.
                if (dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString().Contains("PM")
                && dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString().Contains("AM"))
                {

                    // Which times go to the permission check depends on where the day sits in the
                    // range. The from day uses the entered in and out times, the to day uses the
                    // shift start with the entered out time, and any other day uses the shift's
                    // own start and end.
                    if (strFromDate == (objCommon.DateConvertion(gstrDateFormat, n.ToString(gstrDateFormat))))
                    {
                        if (txt_ShiftIn.Text.Contains("PM")
                            && txt_ShiftOut.Text.Contains("AM"))
                        {
                            intOnDutyExists = objManualEntry.CheckPermissionForOnDuty(EmployeeId, n.ToShortDateString(), txt_ShiftIn.Text, (n.AddDays(1)).ToShortDateString(), txt_ShiftOut.Text);
                        }
                        else if (txt_ShiftIn.Text.Contains("AM")
                            && txt_ShiftOut.Text.Contains("AM"))
                        {
                            intOnDutyExists = objManualEntry.CheckPermissionForOnDuty(EmployeeId, (n.AddDays(1)).ToShortDateString(), txt_ShiftIn.Text, (n.AddDays(1)).ToShortDateString(), txt_ShiftOut.Text);
                        }
                        else
                        {
                            intOnDutyExists = objManualEntry.CheckPermissionForOnDuty(EmployeeId, n.ToShortDateString(), txt_ShiftIn.Text, (n).ToShortDateString(), txt_ShiftOut.Text);
                        }
                    }
                    else if (strToDate == (objCommon.DateConvertion(gstrDateFormat, n.ToString(gstrDateFormat))))
                    {
                        // On the to day the interval starts at Shift_StartTime rather than the
                        // entered in time, while the dates still follow the AM/PM shape of the
                        // entered times.
                        if (txt_ShiftIn.Text.Contains("PM")
                            && txt_ShiftOut.Text.Contains("AM"))
                        {
                            intOnDutyExists = objManualEntry.CheckPermissionForOnDuty(EmployeeId, n.ToShortDateString(), dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString(), (n.AddDays(1)).ToShortDateString(), txt_ShiftOut.Text);
                        }
                        else if (txt_ShiftIn.Text.Contains("AM")
                            && txt_ShiftOut.Text.Contains("AM"))
                        {
                            intOnDutyExists = objManualEntry.CheckPermissionForOnDuty(EmployeeId, (n.AddDays(1)).ToShortDateString(), dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString(), (n.AddDays(1)).ToShortDateString(), txt_ShiftOut.Text);
                        }
                        else
                        {
                            intOnDutyExists = objManualEntry.CheckPermissionForOnDuty(EmployeeId, n.ToShortDateString(), dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString(), (n).ToShortDateString(), txt_ShiftOut.Text);
                        }
                    }
                    else
                    {
                        // A middle day checks the whole shift from Shift_StartTime to
                        // Shift_EndTime, with n or n+1 chosen from the AM/PM shape of the entered
                        // times.
                        if (txt_ShiftIn.Text.Contains("PM")
                            && txt_ShiftOut.Text.Contains("AM"))
                        {
                            intOnDutyExists = objManualEntry.CheckPermissionForOnDuty(EmployeeId, n.ToShortDateString(), dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString(), (n.AddDays(1)).ToShortDateString(), dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString());
                        }
                        else if (txt_ShiftIn.Text.Contains("AM")
                            && txt_ShiftOut.Text.Contains("AM"))
                        {
                            intOnDutyExists = objManualEntry.CheckPermissionForOnDuty(EmployeeId, (n.AddDays(1)).ToShortDateString(), dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString(), (n.AddDays(1)).ToShortDateString(), dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString());
                        }
                        else
                        {
                            intOnDutyExists = objManualEntry.CheckPermissionForOnDuty(EmployeeId, n.ToShortDateString(), dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString(), n.ToShortDateString(), dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString());
                        }
                    }
                }
                else
                {
                    // A shift that does not cross midnight keeps both ends on n, with the same
                    // choice between entered and shift times by position in the range.
                    if (strFromDate == (objCommon.DateConvertion(gstrDateFormat, n.ToString(gstrDateFormat))))
                    {
                        intOnDutyExists = objManualEntry.CheckPermissionForOnDuty(EmployeeId, n.ToShortDateString(), txt_ShiftIn.Text, (n).ToShortDateString(), txt_ShiftOut.Text);
                    }
                    else if (strToDate == (objCommon.DateConvertion(gstrDateFormat, n.ToString(gstrDateFormat))))
                    {
                        intOnDutyExists = objManualEntry.CheckPermissionForOnDuty(EmployeeId, n.ToShortDateString(), dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString(), (n).ToShortDateString(), txt_ShiftOut.Text);
                    }
                    else
                    {
                        intOnDutyExists = objManualEntry.CheckPermissionForOnDuty(EmployeeId, n.ToShortDateString(), dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString(), (n).ToShortDateString(), dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString());
                    }
                }
            }

            int intHoliday = 0;

            DataTable dtHoliday;
            dtHoliday = objHolidayEventData.CheckDateForHoliday(n.ToShortDateString(), EmployeeId);
            // Runs only when rbSingleDayYes is checked and the day has a shift id. The leave for n
            // is fetched again and intSessionValidate may be reassigned here, replacing the value
            // chosen by the session checks above. A value of 1 still passes the later test of
            // being below 2.
            if (rbSingleDayYes.Checked)
            {

                if (intShiftID != -1 && intShiftID != 0)
                {
                    DataTable dtLeaveForOnduty = objManualEntry.CheckLeaveForOnDuty(n.ToShortDateString(), Convert.ToString(EmployeeId));
                    if (dtLeaveForOnduty.Rows.Count > 0)
                    {
                        // First-half leave: for a day shift, 1 is set when the entered in time
                        // lies between Shift_StartTime and Shift_FirstHalf_EndTime inclusive. For
                        // an overnight shift, 1 is set when the in time is at or after
                        // Shift_StartTime. All times are parsed onto today's date, so an in time
                        // of 09:30 AM against a 09:00 AM to 01:00 PM first half gives 1.
                        if (dtLeaveForOnduty.Rows[0]["Leave_SessionFrom"].ToString() == "First half" && dtLeaveForOnduty.Rows[0]["Leave_SessionTo"].ToString() == "First half")
                        {
                            if (dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString().Contains("PM")
                        && dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString().Contains("AM"))
                            {
                                if (DateTime.Parse(txt_ShiftIn.Text.ToString()) >= DateTime.Parse(dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString()))
                                {
                                    intSessionValidate = 1;
                                }
                            }
                            else
                            {
                                if (DateTime.Parse(txt_ShiftIn.Text.ToString()) >= DateTime.Parse(dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString())
                                    && DateTime.Parse(txt_ShiftIn.Text.ToString()) <= DateTime.Parse(dsShiftDetails.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString()))
                                {
                                    intSessionValidate = 1;
                                }
                            }
                        }
                        else if (dtLeaveForOnduty.Rows[0]["Leave_SessionFrom"].ToString() == "Second half" && dtLeaveForOnduty.Rows[0]["Leave_SessionTo"].ToString() == "Second half")
                        {
                            // Second-half leave: for an overnight shift, 1 is set when the in time
                            // is at or before Shift_EndTime. For a day shift, 1 is set when the
                            // out time is at or after Shift_SecondHalf_StartTime and the in time
                            // is at or before Shift_EndTime. A leave running from the first half
                            // to the second half sets 2.
                            if (dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString().Contains("PM")
                        && dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString().Contains("AM"))
                            {
                                if(DateTime.Parse(txt_ShiftIn.Text.ToString()) <= DateTime.Parse(dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString()))
                                {
                                    intSessionValidate = 1;
                                }
                            }
                            else
                            {
                                if(DateTime.Parse(txt_ShiftOut.Text.ToString()) >= DateTime.Parse(dsShiftDetails.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString())
                                    && DateTime.Parse(txt_ShiftIn.Text.ToString()) <= DateTime.Parse(dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString()))
                                {
                                    intSessionValidate = 1;
                                }
                            }
                        }
                        else if (dtLeaveForOnduty.Rows[0]["Leave_SessionFrom"].ToString() == "First half" && dtLeaveForOnduty.Rows[0]["Leave_SessionTo"].ToString() == "Second half")
                        {
                            intSessionValidate = 2;
                        }
                    }
                }
            }
            if (intInt == 1)
            {
                intShiftID = -1;
            }
            // Outcome order for a day with a shift id: a blocking leave (intSessionValidate 2 or
            // more) shows the leave alert, a permission clash shows the permission alert, and only
            // a clear day goes on to the overlap check, the time-window check and the insert.
            if (intShiftID != 0)
            {


                if (intHoliday == 0)
                {
                    if (intSessionValidate < 2)
                    {
                        if (intOnDutyExists != 0)
                        {
                            // A gintInsertCount of 1 or more means an earlier day of this request
                            // was already inserted. In that case the alert also sends the browser
                            // to the on-duty list page through location.replace; otherwise the
                            // user stays on the form.
                            if (gintInsertCount >= 1)
                            {

                                string strOnduty = "Permission entry is already availed For this Duration " + n.ToString(gstrDateFormat);
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + strOnduty + "'); location.replace('Transactions/TA_UI_Transactions_OnDutyList.aspx');", true);

                            }
                            else
                            {
                                string strOnduty = "Permission entry is already availed For this Duration " + n.ToString(gstrDateFormat);
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + strOnduty + "');", true);

                            }
                        }
                        else
                        {
                        // CheckManualODEntry receives the interval that would be inserted, and a
                        // nonzero intCount sends the day to gstrEmployeeIds instead of the insert.
                        // Dates follow the same overnight rules as the permission check. For
                        // AM-to-AM entries, the shift's own start and end, reformatted as hh:mm:ss
                        // tt before the PM and AM tests, decide whether the interval sits on n+1
                        // (overnight shift) or on n.
                        if (intShiftID != -1)
                        {
                            if (intShiftID != 0)
                            {
                                if (strFromDate == (objCommon.DateConvertion(gstrDateFormat, n.ToString(gstrDateFormat))) && strToDate == (objCommon.DateConvertion(gstrDateFormat, n.ToString(gstrDateFormat))))
                                {
                                    if (txt_ShiftIn.Text.Contains("PM")
                                        && txt_ShiftOut.Text.Contains("AM"))
                                    {
                                        intCount = objManualEntry.CheckManualODEntry(EmployeeId, n.ToShortDateString(), txt_ShiftIn.Text, (n.AddDays(1)).ToShortDateString(), txt_ShiftOut.Text);
                                    }
                                    else if (txt_ShiftIn.Text.Contains("AM")
                                        && txt_ShiftOut.Text.Contains("AM"))
                                    {
                                        if (Convert.ToDateTime(dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"]).ToString("hh:mm:ss tt").Contains("PM"))
                                        {
                                            if (Convert.ToDateTime(dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"]).ToString("hh:mm:ss tt").Contains("AM"))
                                            {
                                                intCount = objManualEntry.CheckManualODEntry(EmployeeId, (n.AddDays(1)).ToShortDateString(), txt_ShiftIn.Text, (n.AddDays(1)).ToShortDateString(), txt_ShiftOut.Text);
                                            }
                                            else
                                            {
                                                intCount = objManualEntry.CheckManualODEntry(EmployeeId, n.ToShortDateString(), txt_ShiftIn.Text, (n).ToShortDateString(), txt_ShiftOut.Text);
                                            }
                                        }
                                        else
                                        {
                                            intCount = objManualEntry.CheckManualODEntry(EmployeeId, n.ToShortDateString(), txt_ShiftIn.Text, (n).ToShortDateString(), txt_ShiftOut.Text);
                                        }
                                    }
                                    else
                                    {
                                        intCount = objManualEntry.CheckManualODEntry(EmployeeId, n.ToShortDateString(), txt_ShiftIn.Text, (n).ToShortDateString(), txt_ShiftOut.Text);
                                    }
                                }
                                else if (strFromDate == (objCommon.DateConvertion(gstrDateFormat, n.ToString(gstrDateFormat))))
                                {
                                    // First day of a range: the out time is the entered one only
                                    // when the to date, passed through DateConvertion, equals n+1;
                                    // otherwise it is Shift_EndTime. Example: with a 10 PM to 6 AM
                                    // shift, an entry of 11 PM to 5 AM and a to date of n+2, the
                                    // interval checked runs from 11 PM on n to the shift end on
                                    // n+1. On this day, AM-to-AM entries use n+1 for both ends
                                    // even for a day shift.
                                    if (txt_ShiftIn.Text.Contains("PM")
                                        && txt_ShiftOut.Text.Contains("AM"))
                                    {
                                        intCount = objManualEntry.CheckManualODEntry(EmployeeId, n.ToShortDateString(), txt_ShiftIn.Text, (n.AddDays(1)).ToShortDateString(), (strToDate == (objCommon.DateConvertion(gstrDateFormat, (n.AddDays(1)).ToString(gstrDateFormat))) ? txt_ShiftOut.Text : Convert.ToString(dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"])));
                                    }
                                    else if (txt_ShiftIn.Text.Contains("AM")
                                        && txt_ShiftOut.Text.Contains("AM"))
                                    {
                                        if (Convert.ToDateTime(dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"]).ToString("hh:mm:ss tt").Contains("PM"))
                                        {
                                            if (Convert.ToDateTime(dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"]).ToString("hh:mm:ss tt").Contains("AM"))
                                            {
                                                intCount = objManualEntry.CheckManualODEntry(EmployeeId, (n.AddDays(1)).ToShortDateString(), txt_ShiftIn.Text, (n.AddDays(1)).ToShortDateString(), (strToDate == (objCommon.DateConvertion(gstrDateFormat, (n.AddDays(1)).ToString(gstrDateFormat))) ? txt_ShiftOut.Text : Convert.ToString(dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"])));
                                            }
                                            else
                                            {
                                                intCount = objManualEntry.CheckManualODEntry(EmployeeId, (n.AddDays(1)).ToShortDateString(), txt_ShiftIn.Text, (n.AddDays(1)).ToShortDateString(), txt_ShiftOut.Text);
                                            }

                                        }
                                        else
                                        {
                                            intCount = objManualEntry.CheckManualODEntry(EmployeeId, (n.AddDays(1)).ToShortDateString(), txt_ShiftIn.Text, (n.AddDays(1)).ToShortDateString(), txt_ShiftOut.Text);
                                        }
                                    }
                                    else
                                    {
                                        intCount = objManualEntry.CheckManualODEntry(EmployeeId, n.ToShortDateString(), txt_ShiftIn.Text, n.ToShortDateString(), (strToDate == (objCommon.DateConvertion(gstrDateFormat, (n.AddDays(1)).ToString(gstrDateFormat))) ? txt_ShiftOut.Text : Convert.ToString(dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"])));
                                    }
                                }
                                else if (strToDate == (objCommon.DateConvertion(gstrDateFormat, n.ToString(gstrDateFormat))))
                                {
                                    // Last day: an overnight entry starts at the shift start,
                                    // reformatted as hh:mm:ss tt, on n and ends at the entered out
                                    // time on n+1. Other shapes use the entered times on n, or on
                                    // n+1 for AM-to-AM entries under an overnight shift.
                                    if (txt_ShiftIn.Text.Contains("PM")
                                        && txt_ShiftOut.Text.Contains("AM"))
                                    {
                                        intCount = objManualEntry.CheckManualODEntry(EmployeeId, n.ToShortDateString(), Convert.ToDateTime(dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"]).ToString("hh:mm:ss tt")
                                            , (n.AddDays(1)).ToShortDateString(), txt_ShiftOut.Text);
                                    }
                                    else if (txt_ShiftIn.Text.Contains("AM")
                                        && txt_ShiftOut.Text.Contains("AM"))
                                    {
                                        if (Convert.ToDateTime(dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"]).ToString("hh:mm:ss tt").Contains("PM"))
                                        {
                                            if (Convert.ToDateTime(dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"]).ToString("hh:mm:ss tt").Contains("AM"))
                                            {
                                                intCount = objManualEntry.CheckManualODEntry(EmployeeId, (n.AddDays(1)).ToShortDateString(), txt_ShiftIn.Text, (n.AddDays(1)).ToShortDateString(), txt_ShiftOut.Text);
                                            }
                                            else
                                            {
                                                intCount = objManualEntry.CheckManualODEntry(EmployeeId, n.ToShortDateString(), txt_ShiftIn.Text, n.ToShortDateString(), txt_ShiftOut.Text);
                                            }

                                        }
                                        else
                                        {
                                            intCount = objManualEntry.CheckManualODEntry(EmployeeId, n.ToShortDateString(), txt_ShiftIn.Text, n.ToShortDateString(), txt_ShiftOut.Text);
                                        }
                                    }
                                    else
                                    {
                                        intCount = objManualEntry.CheckManualODEntry(EmployeeId, n.ToShortDateString(), txt_ShiftIn.Text, n.ToShortDateString(), txt_ShiftOut.Text);
                                    }
                                }
                                else
                                {
                                    // Middle day: an overnight entry runs from the shift start on
                                    // n to the entered out time when the to date is n+1, and to
                                    // Shift_EndTime otherwise. Other shapes use the entered times
                                    // as on the last day.
                                    if (txt_ShiftIn.Text.Contains("PM")
                                        && txt_ShiftOut.Text.Contains("AM"))
                                    {
                                        intCount = objManualEntry.CheckManualODEntry(EmployeeId, n.ToShortDateString(), Convert.ToDateTime(dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"]).ToString("hh:mm:ss tt"),
                                            (n.AddDays(1)).ToShortDateString(), (strToDate == (objCommon.DateConvertion(gstrDateFormat, (n.AddDays(1)).ToString(gstrDateFormat))) ? txt_ShiftOut.Text : Convert.ToString(dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"])));
                                    }
                                    else if (txt_ShiftIn.Text.Contains("AM")
                                        && txt_ShiftOut.Text.Contains("AM"))
                                    {
                                        if (Convert.ToDateTime(dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"]).ToString("hh:mm:ss tt").Contains("PM"))
                                        {
                                            if (Convert.ToDateTime(dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"]).ToString("hh:mm:ss tt").Contains("AM"))
                                            {
                                                intCount = objManualEntry.CheckManualODEntry(EmployeeId, (n.AddDays(1)).ToShortDateString(), txt_ShiftIn.Text, (n.AddDays(1)).ToShortDateString(), txt_ShiftOut.Text);
                                            }
                                            else
                                            {
                                                intCount = objManualEntry.CheckManualODEntry(EmployeeId, n.ToShortDateString(), txt_ShiftIn.Text, n.ToShortDateString(), txt_ShiftOut.Text);
                                            }

                                        }
                                        else
                                        {
                                            intCount = objManualEntry.CheckManualODEntry(EmployeeId, n.ToShortDateString(), txt_ShiftIn.Text, n.ToShortDateString(), txt_ShiftOut.Text);
                                        }
                                    }
                                    else
                                    {
                                        intCount = objManualEntry.CheckManualODEntry(EmployeeId, n.ToShortDateString(), txt_ShiftIn.Text, n.ToShortDateString(), txt_ShiftOut.Text);
                                    }
                                }
                            }
                        // The window check builds four DateTime values from time-only strings,
                        // each landing on today's date. It then moves some of them forward a day
                        // for overnight shifts so they compare in order.
                        string strStartTime = dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString();
                        string strEndTime = dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString();

                        DateTime p_startTime = DateTime.Parse(strStartTime);
                        DateTime p_endTime = DateTime.Parse(strEndTime);
                        DateTime p_objShiftIn = DateTime.Parse(txt_ShiftIn.Text);
                        DateTime p_objShiftout = DateTime.Parse(txt_ShiftOut.Text);

                        // For an overnight shift the end moves to tomorrow. An AM in time moves
                        // both entered times to tomorrow; otherwise an AM out time moves only the
                        // out time. Example: shift 10:00 PM to 06:00 AM and entry 11:00 PM to
                        // 05:00 AM give start today 10 PM, end tomorrow 6 AM, in today 11 PM and
                        // out tomorrow 5 AM.
                        if (Convert.ToString(dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"]).Contains("PM")
                        && Convert.ToString(dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"]).Contains("AM"))
                        {
                            p_endTime = p_endTime.AddDays(1);

                            if (txt_ShiftIn.Text.Contains("AM"))
                            {
                                p_objShiftIn = p_objShiftIn.AddDays(1);
                                p_objShiftout = p_objShiftout.AddDays(1);
                            }
                            else if (txt_ShiftOut.Text.Contains("AM"))
                            {
                                p_objShiftout = p_objShiftout.AddDays(1);
                            }
                        }
                        // The window end is pushed later by the whole number of hours in
                        // hdnAllowMax, or by 2 when its Value is null, and a non-numeric value
                        // makes Convert.ToInt32 throw. When hdnAllowMax itself is null, no extra
                        // hours are added. Continuing the example with 2 hours, the end becomes
                        // tomorrow 8 AM.
                        if (hdnAllowMax != null)
                        {
                            if (hdnAllowMax.Value != null)
                            {
                                p_endTime = p_endTime.AddHours(Convert.ToInt32(hdnAllowMax.Value));
                            }
                            else
                            {
                                p_endTime = p_endTime.AddHours(2);
                            }
                        }


                        // The entry is accepted when the in time is not before the shift start and
                        // the out time is not after the widened end, but an AM-to-AM entry whose
                        // out time comes before its in time is still rejected. In the example, 11
                        // PM is at or after 10 PM and 5 AM is at or before 8 AM, so the day
                        // passes. A rejection shows AlertSelectedintimeandouttime through
                        // DisplayShiftTimingMessage and returns from the whole method, so later
                        // days are not processed.
                        if (p_objShiftIn >= p_startTime && p_objShiftout <= p_endTime)
                        {
                            if (txt_ShiftIn.Text.Contains("AM")
                                && txt_ShiftOut.Text.Contains("AM"))
                            {
                                if (p_objShiftout < p_objShiftIn)
                                {
                                    strExceedsAllowedPunchEntries = rm.GetString("AlertSelectedintimeandouttime");
                                    DisplayShiftTimingMessage(strExceedsAllowedPunchEntries);
                                    return;
                                }

                            }
                        }
                        else
                        {
                            // Outside the window, only a shift whose start formats as PM and whose
                            // end formats as AM gets a second test; any other shift is rejected at
                            // once. Example: shift 10 PM to 6 AM with 2 extra hours and entry
                            // 07:00 AM to 09:00 AM. Both times move to tomorrow, 9 AM is past the
                            // 8 AM end, and the second test also fails, so the alert is shown.
                            if (Convert.ToDateTime(dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"]).ToString("hh:mm:ss tt").Contains("PM"))
                            {
                                if (Convert.ToDateTime(dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"]).ToString("hh:mm:ss tt").Contains("AM"))
                                {
                                    if (txt_ShiftIn.Text.Contains("AM")
                                        && txt_ShiftOut.Text.Contains("AM"))
                                    {
                                        // For an AM-to-AM entry both times already sit on
                                        // tomorrow, so the lower bound is moved back a day to the
                                        // shift start minus one day, while the out time must still
                                        // fit the widened end and not come before the in time.
                                        if (p_objShiftIn >= p_startTime.AddDays(-1) && p_objShiftout <= p_endTime)
                                        {
                                            if (p_objShiftout < p_objShiftIn)
                                            {
                                                strExceedsAllowedPunchEntries = rm.GetString("AlertSelectedintimeandouttime");
                                                DisplayShiftTimingMessage(strExceedsAllowedPunchEntries);
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            strExceedsAllowedPunchEntries = rm.GetString("AlertSelectedintimeandouttime");
                                            DisplayShiftTimingMessage(strExceedsAllowedPunchEntries);
                                            return;
                                        }

                                    }
                                    else if (txt_ShiftIn.Text.Contains("PM")
                                        && txt_ShiftOut.Text.Contains("AM"))
                                    {
                                        // For a PM-to-AM entry the out time, already on tomorrow,
                                        // is moved one more day and must still fit the widened
                                        // end, and the in time must not be before the start.
                                        // Example: shift 10 PM to 6 AM and entry 9 PM to 5 AM: 9
                                        // PM is before 10 PM, so the alert is shown and the method
                                        // returns.
                                        if (p_objShiftIn >= p_startTime && p_objShiftout.AddDays(1) <= p_endTime)
                                        {

                                        }
                                        else
                                        {
                                            strExceedsAllowedPunchEntries = rm.GetString("AlertSelectedintimeandouttime");
                                            DisplayShiftTimingMessage(strExceedsAllowedPunchEntries);
                                            return;
                                        }
                                    }

                                }
                                else
                                {
                                    strExceedsAllowedPunchEntries = rm.GetString("AlertSelectedintimeandouttime");
                                    DisplayShiftTimingMessage(strExceedsAllowedPunchEntries);
                                    return;
                                }
                            }
                            else
                            {
                                strExceedsAllowedPunchEntries = rm.GetString("AlertSelectedintimeandouttime");
                                DisplayShiftTimingMessage(strExceedsAllowedPunchEntries);
                                return;
                            }
                        }


                        // A day is inserted only when there is no overlapping on-duty entry and
                        // strBoolValidation is still Y. An overlap is added to gstrEmployeeIds
                        // instead, and a day marked N before joining was already listed in
                        // gstrDOJValidation.
                        if (intCount == 0)
                        {
                            if (strBoolValidation == "Y")
                            {

                                // Punch types come straight from hidden fields. Terminal ids are
                                // parsed with Convert.ToInt32 when their fields are not empty and
                                // default to 0 otherwise, so a non-numeric value throws here.
                                string strInPunchType = hdn_InPunchType.Value;
                                string strOutPunchType = hdn_OutPunchType.Value;

                                if (hdn_InTerminal.Value != "")
                                {
                                    intInPunchTerminal_ID = Convert.ToInt32(hdn_InTerminal.Value);
                                }
                                else
                                {
                                    intInPunchTerminal_ID = 0;
                                }
                                if (hdn_OutTerminal.Value != "")
                                {
                                    intOutPunchTerminal_ID = Convert.ToInt32(hdn_OutTerminal.Value);
                                }
                                else
                                {
                                    intOutPunchTerminal_ID = 0;
                                }

                                // strReason holds the on-duty date converted by
                                // objCommon.DateConvertion, and is passed through DateTime.Parse
                                // as the second argument of each insert. The reason text itself
                                // comes from txt_Reason, with single quotes doubled.
                                string strReason = objCommon.DateConvertion(gstrDateFormat, TxtOnDuty.Text);

                                // The times are rewritten as hh:mm:ss tt in the text boxes
                                // themselves, so 9:30 PM becomes 09:30:00 PM. The rewritten text
                                // is what the inserts and any later day's PM and AM tests see.
                                if (txt_ShiftIn.Text != string.Empty)
                                {
                                    txt_ShiftIn.Text = Convert.ToDateTime(txt_ShiftIn.Text).ToString("hh:mm:ss tt");
                                }
                                if (txt_ShiftOut.Text != string.Empty)
                                {
                                    txt_ShiftOut.Text = Convert.ToDateTime(txt_ShiftOut.Text).ToString("hh:mm:ss tt");
                                }

                                // Overnight-shift inserts use the same three date shapes whatever
                                // the day's position: in PM and out AM gives n to n+1, both AM
                                // gives n+1 to n+1, and anything else gives n to n.
                                // gintInsertCount goes up before each insert. Every call passes
                                // the year settings id from ViewState, the literal 1, the shift id
                                // as text, n as the shift date, and IntOndutyID as the parent id.
                                if (dsShiftDetails.Tables[0].Rows[0]["Shift_StartTime"].ToString().Contains("PM")
                                && dsShiftDetails.Tables[0].Rows[0]["Shift_EndTime"].ToString().Contains("AM"))
                                {
                                    if (strFromDate == (objCommon.DateConvertion(gstrDateFormat, n.ToString(gstrDateFormat)))
                                    && strToDate == (objCommon.DateConvertion(gstrDateFormat, n.ToString(gstrDateFormat))))
                                    {
                                        gintInsertCount = gintInsertCount + 1;
                                        if (txt_ShiftIn.Text.Contains("PM")
                                            && txt_ShiftOut.Text.Contains("AM"))
                                        {
                                            
                                            objManualEntry.InsertOnDutyEntry(EmployeeId, DateTime.Parse(strReason), n.ToShortDateString(), txt_ShiftIn.Text, strInPunchType, (n.AddDays(1)).ToShortDateString(), txt_ShiftOut.Text, strOutPunchType, intInPunchTerminal_ID, intOutPunchTerminal_ID, txt_Reason.Text.Trim().Replace("'", "''"), intRoundOff, strManualTimeEntryStatus, gintUserId, ViewState["YearSettings_Id"].ToString(),
                                                1, Convert.ToString(intShiftID),n.ToShortDateString(), IntOndutyID);
                                        }
                                        else if (txt_ShiftIn.Text.Contains("AM")
                                            && txt_ShiftOut.Text.Contains("AM"))
                                        {
                                            
                                            objManualEntry.InsertOnDutyEntry(EmployeeId, DateTime.Parse(strReason), (n.AddDays(1)).ToShortDateString(), txt_ShiftIn.Text, strInPunchType, (n.AddDays(1)).ToShortDateString(), txt_ShiftOut.Text, strOutPunchType, intInPunchTerminal_ID, intOutPunchTerminal_ID, txt_Reason.Text.Trim().Replace("'", "''"), intRoundOff, strManualTimeEntryStatus, gintUserId, ViewState["YearSettings_Id"].ToString(),
                                                1, Convert.ToString(intShiftID), n.ToShortDateString(), IntOndutyID);
                                        }
                                        else
                                        {
                                            
                                            objManualEntry.InsertOnDutyEntry(EmployeeId, DateTime.Parse(strReason), n.ToShortDateString(), txt_ShiftIn.Text, strInPunchType, n.ToShortDateString(), txt_ShiftOut.Text, strOutPunchType, intInPunchTerminal_ID, intOutPunchTerminal_ID, txt_Reason.Text.Trim().Replace("'", "''"), intRoundOff, strManualTimeEntryStatus, gintUserId, ViewState["YearSettings_Id"].ToString(),
                                                1, Convert.ToString(intShiftID), n.ToShortDateString(), IntOndutyID);
                                        }
                                    }
                                    else if (strFromDate == (objCommon.DateConvertion(gstrDateFormat, n.ToString(gstrDateFormat))))
                                    {
                                        gintInsertCount = gintInsertCount + 1;

                                        if (txt_ShiftIn.Text.Contains("PM")
                                            && txt_ShiftOut.Text.Contains("AM"))
                                        {
                                            
                                            objManualEntry.InsertOnDutyEntry(EmployeeId, DateTime.Parse(strReason), n.ToShortDateString(), txt_ShiftIn.Text, strInPunchType, (n.AddDays(1)).ToShortDateString(), txt_ShiftOut.Text, strOutPunchType, intInPunchTerminal_ID, intOutPunchTerminal_ID, txt_Reason.Text.Trim().Replace("'", "''"), intRoundOff, strManualTimeEntryStatus, gintUserId, ViewState["YearSettings_Id"].ToString(),
                                                1, Convert.ToString(intShiftID), n.ToShortDateString(), IntOndutyID);
                                        }
                                        else if (txt_ShiftIn.Text.Contains("AM")
                                            && txt_ShiftOut.Text.Contains("AM"))
                                        {
                                            
                                            objManualEntry.InsertOnDutyEntry(EmployeeId, DateTime.Parse(strReason), (n.AddDays(1)).ToShortDateString(), txt_ShiftIn.Text, strInPunchType, (n.AddDays(1)).ToShortDateString(), txt_ShiftOut.Text, strOutPunchType, intInPunchTerminal_ID, intOutPunchTerminal_ID, txt_Reason.Text.Trim().Replace("'", "''"), intRoundOff, strManualTimeEntryStatus, gintUserId, ViewState["YearSettings_Id"].ToString(),
                                                1, Convert.ToString(intShiftID), n.ToShortDateString(), IntOndutyID);
                                        }
                                        else
                                        {
                                            
                                            objManualEntry.InsertOnDutyEntry(EmployeeId, DateTime.Parse(strReason), n.ToShortDateString(), txt_ShiftIn.Text, strInPunchType, n.ToShortDateString(), txt_ShiftOut.Text, strOutPunchType, intInPunchTerminal_ID, intOutPunchTerminal_ID, txt_Reason.Text.Trim().Replace("'", "''"), intRoundOff, strManualTimeEntryStatus, gintUserId, ViewState["YearSettings_Id"].ToString(),
                                                1, Convert.ToString(intShiftID), n.ToShortDateString(), IntOndutyID);
                                        }
                                    }
                                    else
                                    {
                                        gintInsertCount = gintInsertCount + 1;

                                        if (txt_ShiftIn.Text.Contains("PM")
                                            && txt_ShiftOut.Text.Contains("AM"))
                                        {
                                            
                                            objManualEntry.InsertOnDutyEntry(EmployeeId, DateTime.Parse(strReason), n.ToShortDateString(), txt_ShiftIn.Text, strInPunchType, (n.AddDays(1)).ToShortDateString(), txt_ShiftOut.Text, strOutPunchType, intInPunchTerminal_ID, intOutPunchTerminal_ID, txt_Reason.Text.Trim().Replace("'", "''"), intRoundOff, strManualTimeEntryStatus, gintUserId, ViewState["YearSettings_Id"].ToString(),
                                                1, Convert.ToString(intShiftID), n.ToShortDateString(), IntOndutyID);
                                        }
                                        else if (txt_ShiftIn.Text.Contains("AM")
                                            && txt_ShiftOut.Text.Contains("AM"))
                                        {
                                            
                                            objManualEntry.InsertOnDutyEntry(EmployeeId, DateTime.Parse(strReason), (n.AddDays(1)).ToShortDateString(), txt_ShiftIn.Text, strInPunchType, (n.AddDays(1)).ToShortDateString(), txt_ShiftOut.Text, strOutPunchType, intInPunchTerminal_ID, intOutPunchTerminal_ID, txt_Reason.Text.Trim().Replace("'", "''"), intRoundOff, strManualTimeEntryStatus, gintUserId, ViewState["YearSettings_Id"].ToString(),
                                                1, Convert.ToString(intShiftID), n.ToShortDateString(), IntOndutyID);
                                        }
                                        else
                                        {
                                            
                                            objManualEntry.InsertOnDutyEntry(EmployeeId, DateTime.Parse(strReason), n.ToShortDateString(), txt_ShiftIn.Text, strInPunchType, n.ToShortDateString(), txt_ShiftOut.Text, strOutPunchType, intInPunchTerminal_ID, intOutPunchTerminal_ID, txt_Reason.Text.Trim().Replace("'", "''"), intRoundOff, strManualTimeEntryStatus, gintUserId, ViewState["YearSettings_Id"].ToString(),
                                                1, Convert.ToString(intShiftID), n.ToShortDateString(), IntOndutyID);
                                        }
                                    }
                                }
                                else
                                {
                                    // A shift that does not cross midnight is inserted with both
                                    // times on n, after gintInsertCount is increased.
                                    gintInsertCount = gintInsertCount + 1;
                                    if (intShiftID != -1)
                                    {
                                        
                                        objManualEntry.InsertOnDutyEntry(EmployeeId, DateTime.Parse(strReason), n.ToShortDateString(), txt_ShiftIn.Text, strInPunchType, n.ToShortDateString(), txt_ShiftOut.Text, strOutPunchType, intInPunchTerminal_ID, intOutPunchTerminal_ID, txt_Reason.Text.Trim().Replace("'", "''"), intRoundOff, strManualTimeEntryStatus, gintUserId, Convert.ToString(ViewState["YearSettings_Id"]),
                                                1, Convert.ToString(intShiftID), n.ToShortDateString(), IntOndutyID);
                                    }
                                    else
                                    {
                                        
                                        objManualEntry.InsertOnDutyEntry(EmployeeId, DateTime.Parse(strReason), n.ToShortDateString(), txt_ShiftIn.Text, strInPunchType, n.ToShortDateString(), txt_ShiftOut.Text, strOutPunchType, intInPunchTerminal_ID, intOutPunchTerminal_ID, txt_Reason.Text.Trim().Replace("'", "''"), intRoundOff, strManualTimeEntryStatus, gintUserId, Convert.ToString(ViewState["YearSettings_Id"]),
                                                1, Convert.ToString(intShiftID), n.ToShortDateString(), IntOndutyID);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A day that already holds an overlapping on-duty entry is added to
                            // gstrEmployeeIds as EmployeeId(date), comma separated, and nothing is
                            // inserted for it.
                            if (gstrEmployeeIds == string.Empty)
                            {
                                gstrEmployeeIds = EmployeeId + "(" + n.ToString(gstrDateFormat) + ")";
                            }
                            else
                            {
                                gstrEmployeeIds = gstrEmployeeIds + "," + EmployeeId + "(" + n.ToString(gstrDateFormat) + ")";
                            }
                        }
                        }
                        else
                        {
                            // Branch for intShiftID of -1: clears intInt and the week-off flag,
                            // then shows the WeeklyOff/Holiday alert for the day. A nonzero
                            // ODInsertStatus in ViewState from an earlier day also redirects to
                            // the on-duty list.
                            intInt = 0;
                            if (intAddWeekDayStatus == 1)
                            {
                                intAddWeekDayStatus = 0;
                            }
                            if (Convert.ToInt32(ViewState["ODInsertStatus"]) >= 1)
                            {

                                string strOnduty = "No OnDuty Entry added on WeeklyOff/Holiday " + n.ToString(gstrDateFormat);
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + strOnduty + "'); location.replace('Transactions/TA_UI_Transactions_OnDutyList.aspx');", true);

                            }
                            else
                            {
                                string strOnduty = "No OnDuty Entry added on WeeklyOff/Holiday " + n.ToString(gstrDateFormat);
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + strOnduty + "');", true);

                            }
                        }
                        }
                    }
                        else
                        {
                            // A value of 2 or more in intSessionValidate means the leave covers
                            // the requested half. The alert names the day, and it redirects to the
                            // list page when gintInsertCount shows an insert has already happened.
                            if (gintInsertCount >= 1)
                            {
                                string strOnduty = "Leave entry is already availed For this Duration " + n.ToString(gstrDateFormat);
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + strOnduty + "'); location.replace('Transactions/TA_UI_Transactions_OnDutyList.aspx');", true);

                            }
                            else
                            {
                                string strOnduty = "Leave entry is already availed For this Duration " + n.ToString(gstrDateFormat);
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + strOnduty + "');", true);

                            }
                        }
                    }
                    else
                    {
                        if (Convert.ToInt32(ViewState["ODInsertStatus"]) >= 1)
                        {

                            string strOnduty = "Holiday is already availed For this Duration " + n.ToString(gstrDateFormat);
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + strOnduty + "'); location.replace('Transactions/TA_UI_Transactions_OnDutyList.aspx');", true);

                        }
                        else
                        {
                            string strOnduty = "Holiday is already availed For this Duration " + n.ToString(gstrDateFormat);
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + strOnduty + "');", true);

                        }
                    }
                }

            // ODInsertStatus is written only while it reads 0, and Convert.ToInt32 turns a missing
            // ViewState entry into 0. It therefore records the first nonzero insert count, later
            // iterations leave it alone, and it drives the redirect choice in the off-day alerts.
            if (Convert.ToInt32(ViewState["ODInsertStatus"]) == 0)
            {
                ViewState["ODInsertStatus"] = gintInsertCount;
            }
        }
    }
}
