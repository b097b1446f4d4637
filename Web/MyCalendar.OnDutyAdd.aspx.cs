/*
 * Handles the on-duty submit: it checks that the date, in time, out time and reason are filled,
 * then checks the date against the active year, the latest payroll closure and today, and the
 * first failed check stops it with a browser alert. For a single-day request it loads the
 * employee, looks up the shift for each day and calls AddManualEntryDetails_ODEntry for each
 * matching employee row. The fields gintInsertCount, IntOndutyID, gstrShiftValidation,
 * gstrDOJValidation and gstrEmployeeIds carry the outcome between these steps. If an on-duty
 * record remains, SMS notices are sent, and a result message is built from the insert count and
 * the email and SMS flags.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Web.UI.WebControls.Expressions;
using Microsoft.SqlServer.Server;
using System.Net.Sockets;
using System.Net.Mail;
using System.Net.Mime;
using System.Data.OleDb;
using System.Web.UI;
using System.Data.Common;

public partial class MyCalendar : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    #region "On Duty Entry"

    /// <summary>
    /// Every early return below leaves the page after an alert, without reaching the Page_Load call
    /// at the end of this handler.
    /// </summary>
    protected void Btn_OnDuty_Click(object sender, EventArgs e)
    {
        // This first gate runs for every mode, so TxtOnDuty is already non-empty in every later
        // branch.
        if (TxtOnDuty.Text == "" || txt_ShiftIn.Text == "" || txt_ShiftOut.Text == "" || txt_Reason.Text == "")
        {
            // After the alert, the client function ManualTimeEntry is registered to run as well;
            // each validation failure below repeats this pair.
            ScriptManager.RegisterStartupScript(Page, GetType(), "Alert", "alert('Enter InDate, Shift IN,Shift Out and Reason')", true);
            string s = "<script>ManualTimeEntry()</script>";
            Page.RegisterStartupScript("a", s);
            return;
        }

        lbl_Error.Text = string.Empty;

        string str_fromDateFormat = "";
        string str_toDateFormat = "";

        // This session format is what DateConvertion uses further down to turn the typed date into
        // a string that DateTime.Parse accepts.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        DateTime currTime = DateTime.Now;

        string SelectedTime = DateTime.Parse(currTime.ToShortDateString() + " " + DateTime.Now.ToShortTimeString()).ToString();

        DateTime FromDate = default(DateTime);
        DateTime ToDate = default(DateTime);
        DataSet DataFromSetting = new DataSet();
        // Only the first row of the year-settings table is read. If there is no table row or a
        // column is DB null, FromDate and ToDate stay DateTime.MinValue, so every date fails the
        // active-year test further down because it is later than MinValue.
        DataFromSetting = objCommon.GetYearsetting();
        if (DataFromSetting != null)
        {
            if (DataFromSetting.Tables[0].Rows.Count > 0)
            {
                if (DataFromSetting.Tables[0].Rows[0]["FromDate"] != System.DBNull.Value)
                {
                    FromDate = System.DateTime.Parse(Convert.ToString(DataFromSetting.Tables[0].Rows[0]["FromDate"]));
                }
                if (DataFromSetting.Tables[0].Rows[0]["ToDate"] != System.DBNull.Value)
                {
                    ToDate = System.DateTime.Parse(Convert.ToString(DataFromSetting.Tables[0].Rows[0]["ToDate"]));
                }
                // The year-settings id is kept in ViewState so it survives to later postbacks of
                // the page.
                this.ViewState["YearSettings_Id"] = Convert.ToString(DataFromSetting.Tables[0].Rows[0]["YearSettings_Id"]);
            }
        }

        //Closure validation
        string Closure_MaxClosureDate = objManualEntry.SelectMaxPayrollClosureDate();

        // Only the on-duty, single-day combination gets the shift-date checks; in every other mode
        // both date strings stay empty and the range checks below are skipped.
        if (rbtOnDutys.Checked == true && rbSingleDayYes.Checked == true)
        {
            if (txt_ShiftDate.Text == "" || txt_ShiftIn.Text == "" || txt_ShiftOut.Text == "" || txt_Reason.Text == "")
            {
                ScriptManager.RegisterStartupScript(Page, GetType(), "Alert", "alert('Enter ShiftDate, InTime, OutTime and Reason')", true);
                string s = "<script>ManualTimeEntry()</script>";
                Page.RegisterStartupScript("a", s);
                txt_ShiftIn.Focus();
                return;
            }
            else
            {
                if (txt_ShiftDate.Text != "" && txt_ShiftDate.Text != string.Empty)
                {
                    string Converted_Date = lbl_ManualTimeEntryDate.Text;
                    // Both bounds come from TxtOnDuty with the same format, so a single-day
                    // request spans exactly one date; here txt_ShiftDate only has to be non-empty.
                    str_fromDateFormat = objCommon.DateConvertion(gstrDateFormat, TxtOnDuty.Text);
                    str_toDateFormat = objCommon.DateConvertion(gstrDateFormat, TxtOnDuty.Text);
                }
            }

            //If year is not active
            if (txt_ShiftDate.Text != string.Empty)
            {
                // DateTime.Parse throws if the converted string does not fit the server culture,
                // and nothing in this handler catches that.
                DateTime Date = DateTime.Parse(str_fromDateFormat);
                // Example: with an active year from the first of April to the last of March, any
                // date inside that span passes, and a date one day past ToDate is refused.
                if ((Date < FromDate) || (Date > ToDate))
                {
                    ScriptManager.RegisterStartupScript(Page, GetType(), "Alert", "alert('" + rm.GetString("Msg_ActiveYear", ci) + "');", true);
                    string s = "<script>ManualTimeEntry()</script>";
                    Page.RegisterStartupScript("a", s);
                    txt_ShiftIn.Focus();
                    return;
                }

                //If date payroll is executed  
                if (gstrUserGroupName != "SuperAdmin" && Convert.ToString(Session["HasSpecialRights"]) != "True" && Closure_MaxClosureDate != "")
                {
                    DateTime Closure_MaxClosingDate = DateTime.Parse(Closure_MaxClosureDate);
                    // The comparison is inclusive: a date equal to the last closure date is
                    // refused, and the next day is allowed.
                    if (Date <= Closure_MaxClosingDate)
                    {
                        ScriptManager.RegisterStartupScript(Page, GetType(), "Alert", "alert('" + rm.GetString("Msg_InDateProcessed", ci) + "');", true);
                        string s = "<script>ManualTimeEntry()</script>";
                        Page.RegisterStartupScript("a", s);
                        txt_ShiftIn.Focus();
                        return;
                    }
                }

            }
        }

        // The dates are read only for a single-day on-duty entry; otherwise they stay empty.
        if (str_fromDateFormat != "" && str_toDateFormat != "" && Convert.ToDateTime(str_toDateFormat).Date < Convert.ToDateTime(str_fromDateFormat).Date)
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_FromDateShouldLesser", ci) + "');", true);
            return;
        }
        // This past-date rule uses the same role exemption as the closure check, but it reads the
        // group name from Session instead of gstrUserGroupName.
        if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin" && Convert.ToString(Session["HasSpecialRights"]) != "True")
        {
            // Today is formatted with the session pattern and then converted the same way as the
            // entered date, so both sides of the comparison go through DateConvertion.
            string SelectedDate = System.DateTime.Now.ToString(Session["MDateFormat"].ToString());
            SelectedDate = objCommon.DateConvertion(gstrDateFormat, SelectedDate);
            // Example: if today converts to the 10th, an entry for the 9th is refused; an entry
            // for today or later passes.
            if (str_fromDateFormat != "" && str_toDateFormat != "" && ((Convert.ToDateTime(str_fromDateFormat) < Convert.ToDateTime(SelectedDate)) || Convert.ToDateTime(str_toDateFormat) < Convert.ToDateTime(SelectedDate)))
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_OnDutyentryisnotallowedforpastdate", ci) + "');", true);
                return;
            }
        }
        if (rbtOnDutys.Checked == true && rbSingleDayYes.Checked == true)
        {
            DataSet ds_EmployeeId = new DataSet();
            DataTable dt_EmployeeId = new DataTable();
            // Employee details are stored both in fields and in ViewState; the code id that is
            // read here selects the rows processed below.
            dsEmployeeDetails = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(hdnEmployeeId.Value));
            if (dsEmployeeDetails.Tables.Count > 0)
            {
                strEmpFirstName = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["Employee_FirstName"]);
                strEmpLastName = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["Employee_LastName"]);
                strEmployeeCodeId = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["Employee_Code_Id"]);
                ViewState["vsEmployeeID"] = strEmployeeCodeId;
                strEmployeeName = strEmpFirstName + " " + strEmpLastName;
                ViewState["vsEmployeeName"] = strEmployeeName;
                strlevelName = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["levelName"]);
                ViewState["vslevelName"] = strlevelName;
                strDateofJoining = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["DateOfJoining"]);
                ViewState["vsDateofJoining"] = strDateofJoining;
                // getEmployeeAutoId can return more than one row for the code id, and each row is
                // processed by both loops below.
                ds_EmployeeId = objCommon.getEmployeeAutoId(strEmployeeCodeId);
                dt_EmployeeId = ds_EmployeeId.Tables[0];
            }
            // The counter starts at zero here; after the insert loop it decides whether the stored
            // request is kept and which message is shown.
            gintInsertCount = 0;
            if (dt_EmployeeId.Rows.Count > 0)
            {
                foreach (DataRow dr in dt_EmployeeId.Rows)
                {
                    DateTime dataDate;
                    // The bounds are inclusive and step one day, so a single-day request runs once
                    // per employee row.
                    for (dataDate = Convert.ToDateTime(str_fromDateFormat); dataDate <= Convert.ToDateTime(str_toDateFormat); dataDate = dataDate.AddDays(1))
                    {
                        DataSet ds_ShiftID = new DataSet();
                        DataTable dt_ShiftID = new DataTable();
                        // Year, month and day go as plain numbers without padding, for example
                        // month 3 and day 5 are sent as "3" and "5".
                        ds_ShiftID = objManualEntry.SelectShiftIdforOnduty(Convert.ToString(dr["Employee_code_Id"]), dataDate.Year.ToString(), dataDate.Month.ToString(), dataDate.Day.ToString());
                        if (ds_ShiftID.Tables.Count > 0)
                        {
                            dt_ShiftID = ds_ShiftID.Tables[0];
                            // A ShiftId of -1 or an empty table only skips that day; only a result
                            // with no tables at all aborts the request.
                            if (dt_ShiftID.Rows.Count > 0 && Convert.ToInt64(dt_ShiftID.Rows[0]["ShiftId"]) != -1)
                            {
                                string sdatetime = dt_ShiftID.Rows[0]["Shift_StartTime"].ToString();
                                string edatetime = dt_ShiftID.Rows[0]["Shift_EndTime"].ToString();

                                DateTime Start_ShiftTime = DateTime.Parse(sdatetime);
                                DateTime End_ShiftTime = DateTime.Parse(edatetime);

                                dttShiftIn = DateTime.Parse(txt_ShiftIn.Text);
                                dttShiftOut = DateTime.Parse(txt_ShiftOut.Text);

                                if (hdnAllowMax != null)
                                {
                                    if (!string.IsNullOrEmpty(hdnAllowMax.Value))
                                    {
                                        End_ShiftTime = End_ShiftTime.AddHours(Convert.ToInt32(hdnAllowMax.Value));
                                    }
                                    else
                                    {
                                        End_ShiftTime = End_ShiftTime.AddHours(2);
                                    }
                                }

                                //Fixing On duty Time Issue (For NightShifts)
                                if (dt_ShiftID.Rows[0]["Shift_StartTime"].ToString().Contains("PM") && dt_ShiftID.Rows[0]["Shift_EndTime"].ToString().Contains("AM"))
                                {
                                    End_ShiftTime = End_ShiftTime.AddDays(1);
                                    if (txt_ShiftIn.Text.Contains("AM"))
                                    {
                                        dttShiftIn = dttShiftIn.AddDays(1);
                                        dttShiftOut = dttShiftOut.AddDays(1);
                                    }
                                    else if (txt_ShiftOut.Text.Contains("AM"))
                                    {
                                        dttShiftOut = dttShiftOut.AddDays(1);
                                    }

                                }
                            }
                        }
                        else
                        {
                            // A shift lookup without tables ends the whole handler before any
                            // insert, with the shift-not-allocated text from the resources.
                            gintInsertCount = 0;
                            onDuty = rm.GetString("AlertShiftnotallocated");
                            DisplayShiftTimingMessage(onDuty);
                            return;
                        }
                    }

                    // These fields are set from the typed date and time text just before the
                    // insert loop below calls AddManualEntryDetails_ODEntry; with several rows,
                    // the last row's values remain.
                    dttShiftIn = DateTime.Parse(str_fromDateFormat + " " + txt_ShiftIn.Text);
                    dttShiftOut = DateTime.Parse(str_toDateFormat + " " + txt_ShiftOut.Text);
                }

                foreach (DataRow dr in dt_EmployeeId.Rows)
                {
                    // Rows with a null Employee_Id are skipped; every other row is passed with its
                    // code id, the fixed "GB" argument and its numeric id.
                    if (dr["Employee_Id"] != System.DBNull.Value)
                        AddManualEntryDetails_ODEntry(dr["Employee_code_Id"].ToString(), "GB", Convert.ToInt32(dr["Employee_Id"]));
                }
                // The request is stored before its days are checked: when every day was refused, it is deleted again.
                if (gintInsertCount == 0 && IntOndutyID != 0)
                {
                    // The stored request is removed under the current user id, and the zero id
                    // makes the notification block below skip.
                    objManualEntry.DeleteOndutyEntry(IntOndutyID, gintUserId);
                    IntOndutyID = 0;
                }
                // The employee shift details of the current user are cleared whether or not
                // anything was inserted.
                objShiftAllocation.DeleteEmpShiftDetails(gintUserId);

                #region "Mail"

                // Notifications run only while a request id remains, that is, when the request was
                // not deleted just above.
                if (IntOndutyID != 0)
                {

                    dsEmployeeDetails = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(hdnEmployeeId.Value));
                    if (dsEmployeeDetails.Tables[0].Rows.Count > 0)
                    {
                        strEmpFirstName = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["Employee_FirstName"]);
                        strEmpLastName = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["Employee_LastName"]);
                        strEmployeeCodeId = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["Employee_Code_Id"]);
                        strEmployeeName = strEmpFirstName + " " + strEmpLastName;
                        strlevelName = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["levelName"]);
                        // These two addresses are read only to decide whether the shift date text
                        // is swapped in below; this block sets no email flag.
                        strEmailIdSanctioningAuthority = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["ApprovalAuthorityEmailID"]);
                        strEmailIdReportingTo = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["ReportingToEmailID"]);
                        LevelID = Convert.ToInt32(dsEmployeeDetails.Tables[0].Rows[0]["LevelID"]);
                    }

                    if (strEmailIdSanctioningAuthority != "" || strEmailIdReportingTo != "")
                    {
                        // When an address exists, the date strings become the raw typed shift
                        // date, so the SMS range text below shows the date as entered and not in
                        // the converted form.
                        if (rbSingleDayYes.Checked)
                        {
                            OndutyType = rm.GetString("rbSingleDayYes", ci);
                            str_fromDateFormat = txt_ShiftDate.Text;
                            str_toDateFormat = txt_ShiftDate.Text;
                        }
                    }


                    #region SMS
                    try
                    {
                        int LicensePage;
                        LicensePage = 0;

                        // The whole SMS part runs only when the license check returns a positive
                        // count.
                        LicensePage = objCommon.CheckPageExistsInLicense(244);
                        if (LicensePage > 0)
                        {
                            DataSet GatewayDt = new DataSet();
                            DataSet TemplateDt = new DataSet();

                            bool ToEmployee = false;
                            string DestinationKey = string.Empty;
                            string MessageKey = string.Empty;
                            string ServiceUrl = string.Empty;
                            string FromEmployeeNo = string.Empty;
                            string Message = string.Empty;
                            string EventFlow = string.Empty;
                            string ApprovalStatus = string.Empty;

                            // The approval status maps to a template event: Pending gives Apply,
                            // Forwarded gives Forward, Approved gives Approved; any other status
                            // leaves EventFlow empty.
                            ApprovalStatus = strManualTimeEntryStatus;
                            if (ApprovalStatus == "Pending")
                            {
                                EventFlow = "OnDuty - Apply";
                            }
                            else if (ApprovalStatus == "Forwarded")
                            {
                                EventFlow = "OnDuty - Forward";
                            }
                            else if (ApprovalStatus == "Approved")
                            {
                                EventFlow = "OnDuty - Approved";
                            }

                            bool hasReceiver = false;
                            TemplateDt = objsms.GetTemplateStauts(EventFlow);
                            string mailbody = string.Empty;

                            // Sending goes ahead only when the template for this event exists and
                            // its Status column is true.
                            if (TemplateDt.Tables.Count > 0 && TemplateDt.Tables[0].Rows.Count > 0 && Convert.ToBoolean(TemplateDt.Tables[0].Rows[0]["Status"]) == true)
                            {
                                GatewayDt = objsms.SelectGatewayDetails();

                                if (GatewayDt.Tables.Count > 0 && GatewayDt.Tables[0].Rows.Count > 0)
                                {
                                    // A DataRow field is never a C# null, so these tests always
                                    // pass; a DB null becomes an empty string through
                                    // Convert.ToString.
                                    if (GatewayDt.Tables[0].Rows[0]["ServiceUrl"] != null)
                                        ServiceUrl = Convert.ToString(GatewayDt.Tables[0].Rows[0]["ServiceUrl"]);

                                    if (GatewayDt.Tables[0].Rows[0]["DestinationKey"] != null)
                                        DestinationKey = Convert.ToString(GatewayDt.Tables[0].Rows[0]["DestinationKey"]);

                                    if (GatewayDt.Tables[0].Rows[0]["MessageKey"] != null)
                                        MessageKey = Convert.ToString(GatewayDt.Tables[0].Rows[0]["MessageKey"]);

                                    if (TemplateDt.Tables[0].Rows[0]["ToEmployee"] != null)
                                        ToEmployee = Convert.ToBoolean(TemplateDt.Tables[0].Rows[0]["ToEmployee"]);

                                    // Despite its name, FromEmployeeNo holds the applicant's own
                                    // mobile number, and only when the template's ToEmployee flag
                                    // is set.
                                    if (ToEmployee == true && dsEmployeeDetails.Tables.Count > 0 && dsEmployeeDetails.Tables[0].Rows.Count > 0)
                                    {
                                        FromEmployeeNo = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["Mobile_Number"]);

                                    }
                                    if (dsEmployeeDetails.Tables.Count > 0 && dsEmployeeDetails.Tables[0].Rows.Count > 0)
                                    {
                                        // The applicant's first name is kept to be passed as the
                                        // receiver name when the applicant is texted at the end.
                                        Message = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["Employee_FirstName"]);

                                    }

                                    DataSet ds = new DataSet();
                                    // Example range text: the start date and ShiftIn, then " To ",
                                    // then the end date and ShiftOut, which gives one string
                                    // covering both ends of the duty.
                                    ds = objsms.GetReceiversDetails(EventFlow, strEmployeeCodeId, strEmpFirstName, str_fromDateFormat + " " + txt_ShiftIn.Text + " To " + str_toDateFormat + " " + txt_ShiftOut.Text, "", Convert.ToString(""));
                                    // Table 0 holds the message template and table 1 holds the
                                    // receivers, with their mobile numbers and card numbers.
                                    if (ds.Tables.Count > 0 && ds.Tables[1].Rows.Count > 0)
                                    {
                                        foreach (DataRow dr in ds.Tables[1].Rows)
                                        {
                                            if (Convert.ToString(dr["Mobile_Number"]) != "")
                                            {

                                                // Each receiver with a mobile number gets the
                                                // template message; the flag holds the result of the
                                                // last send.
                                                blnCheckSMS = objsms.SendSMSNotifications(ServiceUrl, DestinationKey, MessageKey, Convert.ToString(dr["Receivers"]), Convert.ToString(ds.Tables[0].Rows[0]["Message"]), Convert.ToString(dr["Mobile_Number"]), strEmployeeCodeId, EventFlow, Convert.ToString(dr["SwipeCardNo"]));

                                                // Avoid duplicate trigger
                                                if (Convert.ToString(dr["SwipeCardNo"]) == strEmployeeCodeId)
                                                {
                                                    hasReceiver = true;
                                                }
                                            }
                                            else
                                            {
                                                // The name placeholder is filled only when the
                                                // template contains it; otherwise mailbody keeps its
                                                // previous value, which is empty for the first such
                                                // receiver.
                                                if (Convert.ToString(ds.Tables[0].Rows[0]["Message"]).Contains("{User Name}"))
                                                {
                                                    mailbody = Convert.ToString(ds.Tables[0].Rows[0]["Message"]).Replace("{User Name}", Convert.ToString(dr["Receivers"]));
                                                }
                                                objsms.InsertLogDetails(EventFlow, Convert.ToString(dr["SwipeCardNo"]), strEmployeeCodeId, false, Convert.ToString(mailbody), "Mobile Number is not configured in employee master");
                                            }
                                        }
                                    }

                                    // The applicant is texted directly only when a mobile number
                                    // was found and they were not already in the receiver list;
                                    // without a number, a failure is logged only if the template
                                    // targets the employee.
                                    if (FromEmployeeNo != string.Empty && !hasReceiver)
                                        blnCheckSMS = objsms.SendSMSNotifications(ServiceUrl, DestinationKey, MessageKey, Message, Convert.ToString(ds.Tables[0].Rows[0]["Message"]), Convert.ToString(FromEmployeeNo), strEmployeeCodeId, EventFlow, Convert.ToString(strEmployeeCodeId));
                                    else if (FromEmployeeNo == string.Empty && !hasReceiver)
                                    {
                                        if (ToEmployee == true)
                                        {
                                            objsms.InsertLogDetails(EventFlow, Convert.ToString(strEmployeeCodeId), strEmployeeCodeId, false, Convert.ToString(ds.Tables[0].Rows[0]["Message"]), "Mobile Number is not configured in employee master");
                                        }
                                    }


                                }

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure in the SMS part is shown through base.Message and does not
                        // undo the stored request.
                        base.Message(ex.ToString());
                    }


                    #endregion
                }

                // The cached employee details in Session are cleared once the insert and
                // notification work is done.
                Session["EmpDetails"] = null;
                #endregion "Mail"
            }

            string strMessage = string.Empty;

            // All three validation strings are empty, so no employee was refused for joining date,
            // shift or duplicate entry.
            if (gstrShiftValidation == string.Empty && gstrDOJValidation == string.Empty && gstrEmployeeIds == string.Empty)
            {
                strMessage = rm.GetString("Msg_MannualODEntryAdded");
                // With at least one insert, the alert also sends the browser to the on-duty list
                // page.
                if (gintInsertCount >= 1)
                {
                    // Suffix rule: both flags true adds nothing, a failed SMS alone adds the SMS
                    // note, and every case with a failed email adds only the email note.
                    if (blnCheckEmail == false && blnCheckSMS == true)
                    {
                        strMessage = strMessage + " ,but email not sent";
                    }
                    else if (blnCheckEmail == true && blnCheckSMS == false)
                    {
                        strMessage = strMessage + " ,but SMS is not triggered";
                    }
                    else if (blnCheckEmail == false && blnCheckSMS == false)
                    {
                        strMessage = strMessage + " ,but email not sent";
                    }
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + strMessage + "'); location.replace('Transactions/TA_UI_Transactions_OnDutyList.aspx');", true);
                }
                else if (blnCheckEmail == true && blnCheckSMS == true)
                {
                    DisplayMessage(strMessage);
                }
                else if (blnCheckEmail == false && blnCheckSMS == true)
                {
                    DisplayMessage(strMessage + " ,but email not sent");
                }
                else if (blnCheckEmail == true && blnCheckSMS == false)
                {
                    DisplayMessage(strMessage + " ,but SMS is not triggered");
                }
                else
                {
                    DisplayMessage(strMessage + " ,but email not sent");
                }
            }

            else
            {
                // With nothing inserted, one reason is shown in this order of priority: joining
                // date, then shift, then an existing entry.
                if (gintInsertCount == 0)
                {
                    if (gstrDOJValidation != string.Empty)
                    {
                        strMessage = rm.GetString("Msg_MannualODDateOFJoining");
                    }
                    else if (gstrShiftValidation != string.Empty)
                    {
                        strMessage = rm.GetString("Manual_ShiftNotAllocated");
                    }
                    else if (gstrEmployeeIds != string.Empty)
                    {
                        strMessage = rm.GetString("Manual_AlreadyExists") + " " + gstrEmployeeIds;
                    }
                    else if (onDuty != string.Empty)
                    {
                        strMessage = rm.GetString("AlertSelectedintimeandouttime");
                    }
                    DisplayMessage(strMessage);
                }
                else
                {
                    // Each of the first three texts applies when exactly one list is non-empty;
                    // example: only the joining-date list filled gives "...except for" that list
                    // plus the joining-date reason.
                    if (gstrShiftValidation == string.Empty && gstrDOJValidation != string.Empty && gstrEmployeeIds == string.Empty)
                    {
                        strMessage = "Manual OD entry added successfully except for " + gstrDOJValidation + " as entry date is before date of joining";
                    }
                    else if (gstrShiftValidation != string.Empty && gstrDOJValidation == string.Empty && gstrEmployeeIds == string.Empty)
                    {
                        strMessage = "Manual OD entry added successfully except for " + gstrShiftValidation + " as shift is not allocated";
                    }
                    else if (gstrShiftValidation == string.Empty && gstrDOJValidation == string.Empty && gstrEmployeeIds != string.Empty)
                    {
                        strMessage = "Manual OD entry added successfully except for " + gstrEmployeeIds + " as OD entry is already added";
                    }
                    else
                    {
                        // When two or three lists are filled, they are joined with spaces and no
                        // reason is added.
                        strMessage = "Manual OD entry added successfully except for " + gstrShiftValidation + " " + gstrDOJValidation + " " + gstrEmployeeIds;
                    }

                    if (gintInsertCount >= 1)
                    {

                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + strMessage + "'); location.replace('Transactions/TA_UI_Transactions_OnDutyList.aspx');", true);
                    }
                    else
                    {
                        DisplayMessage(strMessage);
                    }
                    // The status is cleared only in this partial-result branch, not after a full
                    // success.
                    strManualTimeEntryStatus = string.Empty;
                }

            }
        }
        else if (rbtSingle.Checked)
        {
            if (TxtOnDuty.Text == "")
            {
                ScriptManager.RegisterStartupScript(Page, GetType(), "Alert", "alert('" + rm.GetString("Msg_FillEmployee", ci) + "');", true);
                string s = "<script>ManualTimeEntry()</script>";
                Page.RegisterStartupScript("a", s);
                TxtOnDuty.Focus();

                return;
            }
        }

        // Page_Load is run again only when the handler reaches its end without one of the early
        // returns above.
        Page_Load(sender, e);
    }

    /// <summary>
    /// Wraps the text in a complete script block and registers it with addScriptTags set to false,
    /// so no extra tags are added; the text is placed inside single quotes unchanged, under the
    /// same "Alert" key used by the other alerts.
    /// </summary>
    private void DisplayShiftTimingMessage(string Message)
    {
        string strScript = "<script language='javascript' type='text/javascript'>";
        strScript += "alert('" + Message + "');";
        strScript += " </script>";

        ScriptManager.RegisterStartupScript(Page, GetType(), "Alert", strScript, false);
    }

    #endregion
}
