/*
 * Validates and saves a new leave, Comp Off, ESI or restricted-holiday application for the
 * selected employee, then notifies approvers by email and SMS. Checks run in order (employee,
 * eligibility, day count, optional document upload, remaining balance, leave policy or holiday
 * range, clashes with permissions, duplicate applications), and any of them can stop with an
 * alert. The page field intInsertFlag acts as the gate: only a value of 0 reaches the insert. The
 * approval status comes from licence checks and company approval settings, and the closing alert
 * depends on blnCheckEmail, set by SendMail, and on blnCheckSMS, set by the SMS step here.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using TorvevelPHP;
using System.IO;

public partial class MyCalendar : Base.BasePage
{
    protected void btnLeaveAdd_Click(object sender, EventArgs e)
    {
        // Nothing happens when page validation fails; the validators' own messages are shown
        // instead.
        if (Page.IsValid == true)
        {
            // DateConvertion turns the typed value from the session's date format into a string
            // that DateTime.Parse can read, and ToShortDateString then formats it in the server's
            // current culture; all later date strings and queries use that format.
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            // The application date is taken from the from-date box, not from today's date.
            strApplicationDate = objClassCommon.DateConvertion(gstrDateFormat, this.txtFromDate.Value);
            strApplicationDate = DateTime.Parse(strApplicationDate).ToShortDateString();
            ViewState["vsApplicationDate"] = strApplicationDate;

            strFromDate = objClassCommon.DateConvertion(gstrDateFormat, this.txtFromDate.Value);
            strFromDate = DateTime.Parse(strFromDate).ToShortDateString();
            ViewState["vsFromdate"] = strFromDate;

            strToDate = objClassCommon.DateConvertion(gstrDateFormat, this.txtToDate.Value);
            strToDate = DateTime.Parse(strToDate).ToShortDateString();
            ViewState["vsTodate"] = strToDate;

            ViewState["vsReason"] = Convert.ToString(txtReason.Text);
            strSessionFrom = ddl_SessionFrom.SelectedValue;
            strSessionTo = ddl_SessionTo.SelectedValue;

            // The successive-year radio gives 1; the current-year radio or no selection gives 0.
            if (rbtnCurrentYear.Checked == true)
            {
                intSuccessiveyear = 0;
            }
            else if (rbtnSuccessiveYear.Checked == true)
            {
                intSuccessiveyear = 1;
            }
            else
            {
                intSuccessiveyear = 0;
            }

            // With no employee chosen, the flag is set to -1, the type dropdown is reset to its
            // first entry and the handler stops; most rejections below reset the dropdown the same
            // way.
            if (hdnEmployeeId.Value == "")
            {
                intInsertFlag = -1;
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_SelectanEmployee", ci) + "');", true);
                ddl_Type.SelectedIndex = 0;
                return;
            }

            dsEmployeeDetails = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(hdnEmployeeId.Value));

            // A missing table and a missing row give the same select-employee alert.
            if (dsEmployeeDetails.Tables.Count > 0)
            {
                if (dsEmployeeDetails.Tables[0].Rows.Count > 0)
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
                }
                else
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("lblSelectEmployee", ci) + "');", true);
                    ddl_Type.SelectedIndex = 0;
                    return;
                }
            }
            else
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("lblSelectEmployee", ci) + "');", true);
                ddl_Type.SelectedIndex = 0;
                return;
            }

            // Comp Off and ESI need the matching eligibility flag on the employee record, where 0
            // blocks the application. Any other type needs a leave type id in the hidden field.
            if (ddl_Type.SelectedValue == "Comp Off")
            {
                if (Convert.ToInt32(dsEmployeeDetails.Tables[0].Rows[0]["CompOff_Eligible"]) == 0)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_NoCompOff", ci) + "');", true);
                    intInsertFlag = -1;
                    ddl_Type.SelectedIndex = 0;
                    return;
                }
            }
            else if (ddl_Type.SelectedValue == "ESI")
            {
                if (Convert.ToInt32(dsEmployeeDetails.Tables[0].Rows[0]["ESI_Eligible"]) == 0)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_NoESI", ci) + "');", true);
                    intInsertFlag = -1;
                    ddl_Type.SelectedIndex = 0;
                    return;
                }
            }
            else
            {
                if (hdnTxtLeaveTypeId.Value == "")
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_SelLeaveType", ci) + "');", true);
                    intInsertFlag = -1;
                    ddl_Type.SelectedIndex = 0;
                    return;
                }
            }

            dblNumberOfDaysAppliedCurrently = Convert.ToDouble(hdnNumberofDaysApplied.Value);
            ViewState["vsNumberOfDaysApplied"] = dblNumberOfDaysAppliedCurrently;
            if (dblNumberOfDaysAppliedCurrently <= 0)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_DaysShouldGreater", ci) + "');", true);
                ddl_Type.SelectedIndex = 0;
                return;
            }

            #region Medical Certificate File upload

            // The document is uploaded only when the hidden flag is "1". A false result stops the
            // handler, and the upload method has already shown the reason.
            if (hdnFURequired.Value != null && hdnFURequired.Value != "" && hdnFURequired.Value == "1")
            {
                bool MCFUplaod = LeaveMedicalCertificateFileUpload();
                if (MCFUplaod == false)
                {
                    return;
                }
            }

            #endregion

            // The balance and policy checks below apply to every type except Comp Off and ESI,
            // which skip straight to the permission checks.
            if (ddl_Type.SelectedValue != "Comp Off" && ddl_Type.SelectedValue != "ESI")
            {
                // The remaining balance is the value posted in the hidden field, not one
                // recalculated here.
                dblRemainingLeaveDays_Year = double.Parse(Convert.ToString(hdnleaveRemaining.Value));

                // For this session package, the employee's leave totals are copied into ViewState,
                // or defaults are set by AssignDefaultLeaveValues when no data comes back.
                if (Convert.ToString(Session["packageID"]) != "" && Convert.ToString(Session["packageID"]) == "155")
                {
                    DataSet dsLeaveTotal = new DataSet();
                    dsLeaveTotal = objLeaveApplicationEventData.GetTotalLeavesAvailedDetails_Employee(Convert.ToInt64(hdnEmployeeId.Value));
                    if (dsLeaveTotal.Tables.Count > 0)
                    {
                        if (dsLeaveTotal.Tables[0].Rows.Count > 0)
                        {
                            ViewState["vsLeaveBal"] = Convert.ToDecimal(dsLeaveTotal.Tables[0].Rows[0]["LeaveBal"]);
                            ViewState["vsAvailedLeave"] = Convert.ToDecimal(dsLeaveTotal.Tables[0].Rows[0]["EarnedLeave"]);
                            ViewState["vsAvailedLOPLeave"] = Convert.ToDecimal(dsLeaveTotal.Tables[0].Rows[0]["LOP"]);
                            ViewState["vsTotalLeaveTaken"] = Convert.ToDecimal(dsLeaveTotal.Tables[0].Rows[0]["LeaveTaken"]);
                            ViewState["vsWaiveoff"] = Convert.ToDecimal(dsLeaveTotal.Tables[0].Rows[0]["WaiveOff"]);
                            ViewState["vsConcernName"] = Convert.ToString(dsLeaveTotal.Tables[0].Rows[0]["ConcernName"]);
                        }
                        else
                        {
                            AssignDefaultLeaveValues();
                        }
                    }
                    else
                    {
                        AssignDefaultLeaveValues();
                    }
                }

                // Example: with 2 days remaining and 2.5 applied, 2 - 2.5 = -0.5 is below zero, so
                // the application is refused. This applies to LOP and restricted holidays as well.
                if (dblRemainingLeaveDays_Year - double.Parse(hdnNumberofDaysApplied.Value) < 0)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_NoOfdayslessToRemining", ci) + "');", true);
                    intInsertFlag = -1;
                    return;
                }

                // Every type other than Restricted Holiday must have a leave policy for the
                // employee, type and date range.
                if (ddl_Type.SelectedValue != "Restricted Holiday")
                {
                    dsLeavePolicyDetails = objLeaveApplicationEventData.GetLeavePolicyDetailsLeaveApplication(Convert.ToInt32(hdnEmployeeId.Value), Convert.ToInt32(hdnTxtLeaveTypeId.Value), DateTime.Parse(strFromDate), DateTime.Parse(strToDate));
                    if (dsLeavePolicyDetails.Tables[0].Rows.Count > 0)
                    {
                        // For LOP the only test is the balance difference, which already passed
                        // above, so this branch always sets the flag to 0.
                        if (ddl_Type.SelectedValue == "LOP")
                        {
                            if (dblRemainingLeaveDays_Year - double.Parse(hdnNumberofDaysApplied.Value) >= 0)
                            {
                                intInsertFlag = 0;
                            }
                            else
                            {
                                intInsertFlag = -1;
                                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_exceedSpell", ci) + "');", true);
                            }
                        }
                        else
                        {
                            // The eligibility test is Eligible minus days applied minus days
                            // already availed. Example: eligible 12, availed 9, applying 2 gives
                            // 1, which passes; applying 4 gives -1, which sets the flag to -1 with
                            // an alert but does not return, so the permission checks still run and
                            // only the insert is skipped.
                            if (Convert.ToDouble(dsLeavePolicyDetails.Tables[0].Rows[0]["Eligible"]) - double.Parse(hdnNumberofDaysApplied.Value) - double.Parse(hdnAvailedLeave.Value) >= 0)
                            {
                                // An Eligible value of 0 skips the maximum-days test entirely.
                                if (Convert.ToInt32(dsLeavePolicyDetails.Tables[0].Rows[0]["Eligible"]) != 0)
                                {
                                    if (double.Parse(hdnNumberofDaysApplied.Value) <= (Convert.ToDouble(dsLeavePolicyDetails.Tables[0].Rows[0]["Eligible"]) - double.Parse(hdnAvailedLeave.Value)))
                                    {
                                        // MaxDays_Avail of 0 means no maximum per application;
                                        // otherwise, for example with a maximum of 3, applying 3.5
                                        // days is refused.
                                        if (Convert.ToInt32(dsLeavePolicyDetails.Tables[0].Rows[0]["MaxDays_Avail"]) != 0)
                                        {
                                            if (dblNumberOfDaysAppliedCurrently <= Convert.ToDouble(dsLeavePolicyDetails.Tables[0].Rows[0]["MaxDays_Avail"]))
                                            {
                                                intInsertFlag = 0;
                                            }
                                            else
                                            {
                                                intInsertFlag = -1;
                                                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_Maxdaysexceed", ci) + "');", true);
                                                ddl_Type.SelectedIndex = 0;
                                                return;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        intInsertFlag = -1;
                                        System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_Maxdaysexceed", ci) + "');", true);
                                        ddl_Type.SelectedIndex = 0;
                                        return;
                                    }
                                }

                                // A null, empty or "0" MinDays_Avail means no minimum; otherwise,
                                // for example with a minimum of 2, applying 1 day is refused.
                                if (dsLeavePolicyDetails.Tables[0].Rows[0]["MinDays_Avail"] != DBNull.Value && Convert.ToString(dsLeavePolicyDetails.Tables[0].Rows[0]["MinDays_Avail"]) != "" && Convert.ToString(dsLeavePolicyDetails.Tables[0].Rows[0]["MinDays_Avail"]) != "0")
                                {
                                    if (dblNumberOfDaysAppliedCurrently >= Convert.ToDouble(dsLeavePolicyDetails.Tables[0].Rows[0]["MinDays_Avail"]))
                                    {
                                        intInsertFlag = 0;
                                    }
                                    else
                                    {
                                        intInsertFlag = -1;
                                        System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_MinDayslimit", ci) + "');", true);
                                        ddl_Type.SelectedIndex = 0;
                                        return;
                                    }
                                }

                                // A non-zero Spells value caps how many separate applications of
                                // this type the employee may make. Example: with Spells 3 and an
                                // existing count of 3, the check count >= Spells fails and the
                                // application is refused; Spells 0 means no cap.
                                if (Convert.ToInt32(dsLeavePolicyDetails.Tables[0].Rows[0]["Spells"]) != 0)
                                {
                                    // GetSpellCountByLeaveType must return at least one row, since
                                    // its first row is read without a check.
                                    dsSpellCount = objLeaveApplicationEventData.GetSpellCountByLeaveType(Convert.ToInt32(hdnEmployeeId.Value), Convert.ToInt32(hdnTxtLeaveTypeId.Value));
                                    if (Convert.ToInt32(dsSpellCount.Tables[0].Rows[0]["SpellCount"]) >= Convert.ToInt32(dsLeavePolicyDetails.Tables[0].Rows[0]["Spells"]))
                                    {
                                        intInsertFlag = -1;
                                        System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_exceedSpell", ci) + "');", true);
                                        ddl_Type.SelectedIndex = 0;
                                        return;
                                    }
                                }
                                else
                                {
                                    intInsertFlag = 0;
                                }

                            }
                            else
                            {
                                intInsertFlag = -1;
                                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_exceedLeave", ci) + "');", true);
                                ddl_Type.SelectedIndex = 0;
                            }
                        }
                    }
                    else
                    {
                        intInsertFlag = -1;
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_NoPolicyLeave", ci) + "');", true);
                        ddl_Type.SelectedIndex = 0;
                        return;
                    }
                }
                else if (ddl_Type.SelectedIndex == 2)
                {
                    // Reached only when the selected value is Restricted Holiday and that entry is
                    // the third item in the dropdown; here the hidden leave type field holds the
                    // holiday's id.
                    int intStartUnderId = Convert.ToInt32(hdnTxtLeaveTypeId.Value);
                    string strHoliday_Description = string.Empty;
                    dsHolidayDetails = objHoliday.SelectHolidayDetailsById(intStartUnderId, strHoliday_Description, Convert.ToInt32(ViewState["YearSettings_Id"]));
                    // When no holiday is found, the flag is left unchanged and no alert is shown.
                    if (dsHolidayDetails.Tables[0].Rows.Count > 0)
                    {
                        string strHolidayFromDate = Convert.ToString(dsHolidayDetails.Tables[0].Rows[0]["Holiday_FromDate"]);
                        string strHolidayToDate = Convert.ToString(dsHolidayDetails.Tables[0].Rows[0]["Holiday_ToDate"]);
                        // Both the from and to dates must fall inside the holiday's own date
                        // range, ends included; for a one-day holiday both dates must be that day.
                        if (DateTime.Parse(strFromDate) >= DateTime.Parse(strHolidayFromDate) && DateTime.Parse(strFromDate) <= DateTime.Parse(strHolidayToDate))
                        {
                            if (DateTime.Parse(strToDate) >= DateTime.Parse(strHolidayFromDate) && DateTime.Parse(strToDate) <= DateTime.Parse(strHolidayToDate))
                            {
                                if (dblRemainingLeaveDays_Year - double.Parse(hdnNumberofDaysApplied.Value) >= 0)
                                {
                                    // The flag is set to 0 before CheckRestrictedHolidayCount
                                    // runs, so that method sees an application that has passed
                                    // every check here.
                                    intInsertFlag = 0;
                                    CheckRestrictedHolidayCount();
                                }
                                else
                                {
                                    intInsertFlag = -1;
                                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_exceedRestrictHoliday", ci) + "');", true);
                                }
                            }
                            else
                            {
                                intInsertFlag = -1;
                                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_SelectHolidayToDate", ci) + "');", true);
                            }
                        }
                        else
                        {
                            intInsertFlag = -1;
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_SelectValidHoliday", ci) + "');", true);
                        }
                    }
                }
            }

            // The permission checks from here on run for every leave type, including Comp Off and
            // ESI, and whatever the flag value; each can stop the handler with a message even
            // after an earlier rejection.
            int intLeaveExist = 0;
            DataSet ds = new DataSet();
            DataSet dsPermission1 = new DataSet();
            DateTime dat = new DateTime();
            DateTime dat2 = new DateTime();
            DateTime dat3 = new DateTime();
            string status = string.Empty;
            DataSet dsPermissionCheck = new DataSet();
            // The policy's PermissionBeforeLeave and PermissionAfterLeave columns are compared
            // with the text "False", the form Convert.ToString gives for a boolean false.
            dsPermissionCheck = objPermissionEventData.GetMaxNoOfHours_ByLeavePolicy(Convert.ToInt32(hdnEmployeeId.Value));
            // When a permission may not come before a leave, a permission found next to the leave
            // dates is placed within its day's shift by PermissionStatusonShift. Any result other
            // than "First Half" blocks a leave that starts in the first-half session.
            if (dsPermissionCheck.Tables[0].Rows.Count > 0 && Convert.ToString(dsPermissionCheck.Tables[0].Rows[0]["PermissionBeforeLeave"]) == "False")
            {
                ds = objLeaveApplicationEventData.CheckLeaveBeforeAfterWithPermission(DateTime.Parse(strFromDate).ToShortDateString(), DateTime.Parse(strToDate).ToShortDateString(), "LeaveAfterPermission", Convert.ToInt32(hdnEmployeeId.Value));
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    dat = Convert.ToDateTime(ds.Tables[0].Rows[0]["permission_Date"]);
                    dat2 = Convert.ToDateTime(ds.Tables[0].Rows[0]["Permission_FromTime"]);
                    dat3 = Convert.ToDateTime(ds.Tables[0].Rows[0]["Permission_ToTime"]);
                    dsPermission1 = objPermissionEventData.GetShiftID(strEmployeeCodeId, dat.Year, dat.Month, dat.Day);
                    // GetShiftID must return a row for the permission date; otherwise the read
                    // throws and the exception leaves the handler.
                    int ShiftID = Convert.ToInt32(dsPermission1.Tables[0].Rows[0][0]);
                    string date = dat.ToShortDateString();
                    status = PermissionStatusonShift(date, ShiftID, dat2, dat3);
                    // The shift status is compared with "First Half" while the dropdown value is
                    // compared with "First half"; both comparisons are exact and case-sensitive.
                    if (status != "First Half")
                    {
                        if (Convert.ToString(ddl_SessionFrom.SelectedValue) == "First half")
                        {
                            base.Message(rm.GetString("Msg_LeaveAfterPermission", ci));
                            return;
                        }
                    }
                }
            }

            // When a permission may not follow a leave and the permission falls in the first half,
            // a single-day leave must be first half to first half, and a leave of several days
            // must end in the first-half session.
            if (dsPermissionCheck.Tables[0].Rows.Count > 0 && Convert.ToString(dsPermissionCheck.Tables[0].Rows[0]["PermissionAfterLeave"]) == "False")
            {
                ds = objLeaveApplicationEventData.CheckLeaveBeforeAfterWithPermission(DateTime.Parse(strFromDate).ToShortDateString(), DateTime.Parse(strToDate).ToShortDateString(), "LeaveBeforePermission", Convert.ToInt32(hdnEmployeeId.Value));
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    dat = Convert.ToDateTime(ds.Tables[0].Rows[0]["permission_Date"]);
                    dat2 = Convert.ToDateTime(ds.Tables[0].Rows[0]["Permission_FromTime"]);
                    dat3 = Convert.ToDateTime(ds.Tables[0].Rows[0]["Permission_ToTime"]);
                    dsPermission1 = objPermissionEventData.GetShiftID(strEmployeeCodeId, dat.Year, dat.Month, dat.Day);
                    int ShiftID = Convert.ToInt32(dsPermission1.Tables[0].Rows[0][0]);
                    string date = dat.ToShortDateString();
                    status = PermissionStatusonShift(date, ShiftID, dat2, dat3);
                    if (status == "First Half")
                    {
                        if (strFromDate == strToDate)
                        {
                            // An empty branch means the combination is allowed and the handler
                            // carries on.
                            if (Convert.ToString(ddl_SessionFrom.SelectedValue) == "First half" && Convert.ToString(ddl_SessionTo.SelectedValue) == "First half")
                            {

                            }
                            else
                            {
                                base.Message(rm.GetString("Msg_LeaveBeforePermission", ci));
                                return;
                            }
                        }
                        else
                        {

                            if (Convert.ToString(ddl_SessionTo.SelectedValue) != "First half")
                            {
                                base.Message(rm.GetString("Msg_LeaveBeforePermission", ci));
                                return;
                            }
                        }
                    }
                }
            }

            DataSet dsLeaveandPermissionCheck = new DataSet();
            // Any permission on the leave dates themselves blocks the application, whatever the
            // policy flags say.
            dsLeaveandPermissionCheck = objLeaveApplicationEventData.CheckLeaveBeforeAfterWithPermission(DateTime.Parse(strFromDate).ToShortDateString(), DateTime.Parse(strToDate).ToShortDateString(), "LeaveOnPermission", Convert.ToInt32(hdnEmployeeId.Value));
            if (dsLeaveandPermissionCheck.Tables.Count > 0 && dsLeaveandPermissionCheck.Tables[0].Rows.Count > 0)
            {
                base.Message(rm.GetString("Msg_PermissionApplied", ci));
                return;
            }

            // Only applications that passed every check with a flag of 0 are saved; any other
            // value ends the handler here with its alert already registered.
            if (intInsertFlag == 0)
            {
                int intLeaveTypeId_Exists = 0;
                // Comp Off and ESI usually have no type id, so 0 is passed to the duplicate check.
                if (hdnTxtLeaveTypeId != null && hdnTxtLeaveTypeId.Value != "")
                {
                    intLeaveTypeId_Exists = Convert.ToInt32(hdnTxtLeaveTypeId.Value);
                }
                intLeaveExist = objLeaveApplicationEventData.CheckLeaveApplication(Convert.ToInt32(hdnEmployeeId.Value), strFromDate, strToDate, intLeaveTypeId_Exists);

                intHalfDayCount = objLeaveApplicationEventData.CheckHalfDayLeave(Convert.ToInt32(hdnEmployeeId.Value), strFromDate, strToDate, strSessionFrom, strSessionTo);

                int permissionCheckExist = 0;
                // A second permission clash check; a positive count blocks the save.
                permissionCheckExist = objLeaveApplicationEventData.CheckLeaveWithPermission(strFromDate, strToDate, Convert.ToInt32(hdnEmployeeId.Value));
                if (permissionCheckExist > 0)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_PermissionappliedDates", ci) + "');", true);
                    return;
                }
                // The save goes ahead when either count is zero. Example: an existing overlapping
                // leave (count 1) with no half-day clash (count 0) is still accepted; both
                // non-zero gives the already-applied alert.
                if (intLeaveExist == 0 || intHalfDayCount == 0)
                {
                    intEmployeeId = Convert.ToInt32(hdnEmployeeId.Value);
                    // Comp Off and ESI are stored with leave type id 0, and the type text tells
                    // them apart.
                    if (ddl_Type.SelectedValue == "Comp Off" || ddl_Type.SelectedValue == "ESI")
                    {
                        intLeaveTypeId = 0;
                    }
                    else
                    {
                        intLeaveTypeId = Convert.ToInt32(hdnTxtLeaveTypeId.Value);
                    }
                    strTypeOfLeave = ddl_Type.SelectedValue;
                    // Single quotes in the reason are doubled, and the doubled form is both stored
                    // and passed to the email.
                    strReason = txtReason.Text.Trim().Replace("'", "''");
                    int intBorrowedLeave = 0;
                    if (chkBorrowLeave.Checked == true)
                    {
                        intBorrowedLeave = 1;
                    }

                    ///Reporting Based
                    string strApprovalStatus = string.Empty;
                    // The approval status starts empty, and stays empty when the first licence
                    // check passes but the second does not, or when the approval settings come
                    // back null or with no tables.
                    string strApprovalStatustemp = string.Empty;
                    int PageExistsinlicense = 0;
                    int licenceActCompanyId = 0;
                    // Without the first licensed page, the application is approved at once. With
                    // both pages, the company's approval settings decide: LeaveSanction false
                    // approves at once, otherwise GetApprovalStatus supplies the status from the
                    // current user, the employee and the ReportsBasedOn session flag.
                    PageExistsinlicense = objClassCommon.CheckPageExistsInLicense(248);
                    licenceActCompanyId = objClassCommon.CheckPageExistsInLicense(228);
                    if (PageExistsinlicense == 1)
                    {
                        if (licenceActCompanyId == 1)
                        {
                            int CompanyId = GetCompanyId(intEmployeeId);
                            DataSet dsApprovalSettings = new DataSet();
                            ShiftEvenData objShiftEventData = new ShiftEvenData();
                            dsApprovalSettings = objShiftEventData.SelectApprovalSettings(CompanyId);
                            if (dsApprovalSettings != null && dsApprovalSettings.Tables.Count > 0)
                            {
                                if (dsApprovalSettings.Tables[0].Rows.Count > 0)
                                {
                                    if (!(Convert.ToBoolean(dsApprovalSettings.Tables[0].Rows[0]["LeaveSanction"])))
                                    {
                                        strApprovalStatus = "Approved";
                                    }
                                    else
                                    {
                                        strApprovalStatustemp = objShiftEventData.GetApprovalStatus(Convert.ToInt32(Session["EmpAutoID"]), Convert.ToString(hdnEmployeeId.Value), Convert.ToBoolean(Session["ReportsBasedOn"]));
                                        if (strApprovalStatustemp != string.Empty && strApprovalStatustemp != null)
                                        {
                                            strApprovalStatus = strApprovalStatustemp;
                                        }
                                    }
                                }
                                else
                                {
                                    // Missing approval settings stop the handler before anything
                                    // is inserted.
                                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_ApprovalSettings", ci) + "');", true);
                                    return;
                                }

                            }
                        }
                    }
                    else
                    {
                        strApprovalStatus = "Approved";
                    }

                    ///Reporting Based

                    DataSet dsLeaveApp = new DataSet();
                    string strReportingToEmail = string.Empty;
                    DataSet dsYearSettings = new DataSet();
                    // The first cell is either the year settings id that covers both dates or the
                    // marker text "Apply Induvial records", which stops the save with the
                    // separate-application alert; no row stops it with the year-settings alert.
                    dsYearSettings = ObjEmployeeEventData.GetYearSettingsId(strFromDate, strToDate);
                    if (dsYearSettings.Tables[0].Rows.Count > 0)
                    {
                        if (Convert.ToString(dsYearSettings.Tables[0].Rows[0][0]) != "Apply Induvial records")
                        {
                            // The day count goes from double to decimal through its string form.
                            // The insert returns the new application id, its status and its
                            // approval level.
                            dsLeaveApp = objLeaveApplicationEventData.InsertLeaveApplication(intEmployeeId, strApplicationDate, intLeaveTypeId, strTypeOfLeave, strFromDate, strToDate, strSessionFrom, strSessionTo, decimal.Parse(dblNumberOfDaysAppliedCurrently.ToString()), strReason, intBorrowedLeave, Convert.ToString(Session["EmpAutoId"]), Convert.ToString(dsYearSettings.Tables[0].Rows[0][0]), strApprovalStatus, intSuccessiveyear, Convert.ToString(Intervening.Value), 1);

                            if (dsLeaveApp.Tables.Count > 0 && dsLeaveApp.Tables[0].Rows.Count > 0)
                            {
                                if (dsLeaveApp.Tables[0].Rows[0]["LeaveApplicationId"] != null)
                                {
                                    intLeaveApplicationId = Convert.ToInt32(dsLeaveApp.Tables[0].Rows[0]["LeaveApplicationId"]);
                                }
                                if (dsLeaveApp.Tables[0].Rows[0]["LeaveApplicationStatus"] != null)
                                {
                                    LeaveApplicationStatus = Convert.ToString(dsLeaveApp.Tables[0].Rows[0]["LeaveApplicationStatus"]);
                                }
                                if (dsLeaveApp.Tables[0].Rows[0]["LevelID"] != null)
                                {
                                    LevelID = Convert.ToInt32(dsLeaveApp.Tables[0].Rows[0]["LevelID"]);
                                }
                                // The document name from hdnDocName and the path left in finalfile
                                // by the upload step are recorded against the new application id.
                                objLeaveApplicationEventData.InsertLeaveApplication_FileUpload(Convert.ToString(hdnDocName.Value), finalfile, intEmployeeId, intLeaveApplicationId, "InsertMedicalCertificate");
                            }
                        }
                        else
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_ApplySeparateLeaveforFromdateandToDate", ci) + "');", true);
                            return;
                        }

                    }
                    else
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_ApplyLeaveonavailableYearsettingsDays", ci) + "');", true);
                        return;
                    }

                    DataTable dt = new DataTable();
                    string LeaveType = string.Empty;
                    // The stored application is read back for its leave type text and an email
                    // address, which is passed to SendMail as its copy recipient.
                    dt = objLeaveApplicationEventData.GetLeaveApplicationByLeaveApplicationId(intLeaveApplicationId);
                    if (dt.Rows.Count > 0)
                    {
                        LeaveType = Convert.ToString(dt.Rows[0]["LeaveType"]);
                        strReportingToEmail = Convert.ToString(dt.Rows[0]["emailId"]);
                    }

                    // Applications approved at once update the year-closure balance right away,
                    // with A for normal leave or AB for borrowed leave and only for the Leave
                    // type, and then reset the processed-data flag for the date range to 0.
                    if (strApprovalStatus == "Approved")
                    {
                        if (strTypeOfLeave == "Leave")
                        {
                            if (intBorrowedLeave == 0)
                            {
                                // Convert.ToInt16 requires the year settings value to be numeric
                                // and within the Int16 range.
                                objLeaveApplicationEventData.UpdateYearClosureByLeaveSanction(Convert.ToDouble(dblNumberOfDaysAppliedCurrently), intLeaveTypeId, intEmployeeId, "A", Convert.ToInt32(Session["EmpAutoId"]), Convert.ToInt16(dsYearSettings.Tables[0].Rows[0][0]));
                            }
                            else
                            {
                                objLeaveApplicationEventData.UpdateYearClosureByLeaveSanction(Convert.ToDouble(dblNumberOfDaysAppliedCurrently), intLeaveTypeId, intEmployeeId, "AB", Convert.ToInt32(Session["EmpAutoId"]), Convert.ToInt16(dsYearSettings.Tables[0].Rows[0][0]));
                            }
                        }

                        objLeaveApplicationEventData.UpdateProcessedDataFlag(intEmployeeId, strFromDate, strToDate, 0);
                    }
                    dsEmailIdOfReportingTo = objPermissionEventData.SelectMailIdOfReportingTo(intEmployeeId);
                    dsEmailIdOfSanctionAuthority = objPermissionEventData.SelectMailIdOfSanctionAuthority(intEmployeeId);
                    strEmailIdSanctioningAuthority = string.Empty;
                    // The sanction-authority address is used only when every level of the result
                    // exists and EmailId is neither null nor empty.
                    if (dsEmailIdOfSanctionAuthority != null && dsEmailIdOfSanctionAuthority.Tables.Count > 0 && dsEmailIdOfSanctionAuthority.Tables[0].Rows.Count > 0 && dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"] != DBNull.Value && Convert.ToString(dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"]) != "")
                    {
                        strEmailIdSanctioningAuthority = Convert.ToString(dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"]);
                    }
                    // Email is sent only when the employee has a reporting-to address and the
                    // isRequiredEmail setting is 1; otherwise blnCheckEmail keeps its earlier
                    // value.
                    if (dsEmailIdOfReportingTo != null && dsEmailIdOfReportingTo.Tables.Count > 0 && dsEmailIdOfReportingTo.Tables[0].Rows.Count > 0 && dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"] != DBNull.Value && Convert.ToString(dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"]) != "")
                    {
                        strEmailIdReportingTo = Convert.ToString(dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"]);

                        if(Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail"))==1)
                        {
                            // Dates go into the mail as typed in the text boxes, in the user's
                            // format, not as the converted strings that were stored.
                            SendMail(intLeaveApplicationId, LevelID, strReportingToEmail, strEmailIdReportingTo, strEmailIdSanctioningAuthority, dblNumberOfDaysAppliedCurrently, txtFromDate.Value, txtToDate.Value, txtLeaveDate.Text, strEmployeeName, strEmployeeCodeId, strReason, strlevelName, LeaveType, LeaveApplicationStatus);
                       
                        }

                      
                    }

                    // For this session package, when the hidden policy field is empty,
                    // AddJavascriptCode runs and the handler returns; the application is already
                    // saved, but no SMS and no closing alert follow.
                    if (Convert.ToString(Session["packageID"]) != "" && Convert.ToString(Session["packageID"]) == "155" && PolicyExistsEmployees.Value == string.Empty)
                    {
                        AddJavascriptCode();
                        return;
                    }

                    // SMS failures do not undo the save; an exception here is thrown again and
                    // leaves the handler after the insert and email.
                    try
                    {
                        int Smspage = 0;
                        // Without the licensed SMS page, blnCheckSMS is set to true so the closing
                        // message treats SMS as sent.
                        Smspage = objClassCommon.CheckPageExistsInLicense(244);
                        if (Smspage > 0)
                        {
                            // Check and send SMS Notification.
                            DataSet dsSMS = new DataSet();
                            DataSet dsMsg = new DataSet();
                            Boolean Status = false;
                            string url = string.Empty;
                            string DestinationKey = string.Empty;
                            string MessageKey = string.Empty;
                            string MobileNumber = string.Empty;
                            string TemplateName = string.Empty;
                            bool mailcheck = false;
                            string Message = string.Empty;
                            // The template follows the status returned by the insert: Pending,
                            // Forwarded or Approved each has its own template.
                            if (LeaveApplicationStatus == "Pending")
                            {
                                TemplateName = "Leave Application - Apply";
                            }
                            else if (LeaveApplicationStatus == "Forwarded")
                            {
                                TemplateName = "Leave Application - Forward";
                            }
                            else if (LeaveApplicationStatus == "Approved")
                            {
                                TemplateName = "Leave Application - Approved";
                            }
                            dsMsg = objsms.GetTemplateStauts(TemplateName);
                            string realMessage = string.Empty;
                            if (dsMsg.Tables.Count > 0 && dsMsg.Tables[0].Rows.Count > 0)
                            {
                                // SMS is sent only when the template is enabled and gateway
                                // details exist.
                                if (Convert.ToBoolean(dsMsg.Tables[0].Rows[0]["Status"]) == true)
                                {
                                    dsSMS = objsms.SelectGatewayDetails();
                                    if (dsSMS.Tables.Count > 0 && dsSMS.Tables[0].Rows.Count > 0)
                                    {
                                        if (dsSMS.Tables[0].Rows[0]["ServiceUrl"] != null)
                                        {
                                            url = Convert.ToString(dsSMS.Tables[0].Rows[0]["ServiceUrl"]);
                                        }
                                        if (dsSMS.Tables[0].Rows[0]["DestinationKey"] != null)
                                        {
                                            DestinationKey = Convert.ToString(dsSMS.Tables[0].Rows[0]["DestinationKey"]);
                                        }
                                        if (dsSMS.Tables[0].Rows[0]["MessageKey"] != null)
                                        {
                                            MessageKey = Convert.ToString(dsSMS.Tables[0].Rows[0]["MessageKey"]);
                                        }
                                        // The template's ToEmployee flag decides whether the
                                        // applicant's own mobile number and first name are read
                                        // from the stored application.
                                        if (dsMsg.Tables[0].Rows[0]["ToEmployee"] != null)
                                        {
                                            Status = Convert.ToBoolean(dsMsg.Tables[0].Rows[0]["ToEmployee"]);
                                        }
                                        if (Status && dt.Rows.Count > 0)
                                        {
                                            if (dt.Rows[0]["Mobile_Number"] != null)
                                            {
                                                MobileNumber = Convert.ToString(dt.Rows[0]["Mobile_Number"]);
                                            }
                                            if (dt.Rows[0]["Employee_FirstName"] != null)
                                            {
                                                Message = Convert.ToString(dt.Rows[0]["Employee_FirstName"]);
                                            }
                                        }
                                        DataSet dstemp = new DataSet();
                                        // Only the part of the leave type before the first slash
                                        // goes into the message.
                                        string[] temp = LeaveType.Split('/');
                                        // The result is expected to have the message text in its
                                        // first table and the receivers in its second; Tables[1]
                                        // is read once at least one table exists.
                                        dstemp = objsms.GetReceiversDetails(TemplateName, strEmployeeCodeId, strEmployeeName, strFromDate + " To " + strToDate, temp[0], dblNumberOfDaysAppliedCurrently.ToString());
                                        if (dstemp.Tables.Count > 0 && dstemp.Tables[1].Rows.Count > 0)
                                        {
                                            foreach (DataRow dr in dstemp.Tables[1].Rows)
                                            {
                                                // Every receiver with a mobile number gets the SMS.
                                                // If the applicant appears among them (their
                                                // SwipeCardNo equals the employee code), mailcheck
                                                // stops a second message to the applicant below.
                                                if (Convert.ToString(dr["Mobile_Number"]) != "")
                                                {
                                                    blnCheckSMS = objsms.SendSMSNotifications(url, DestinationKey, MessageKey, Convert.ToString(dr["Receivers"]), Convert.ToString(dstemp.Tables[0].Rows[0]["Message"]), Convert.ToString(dr["Mobile_Number"]), strEmployeeCodeId, TemplateName, Convert.ToString(dr["SwipeCardNo"]));
                                                    if (Convert.ToString(dr["SwipeCardNo"]) == strEmployeeCodeId)
                                                    {
                                                        mailcheck = true;
                                                    }
                                                }
                                                else
                                                {
                                                    // Receivers without a mobile number are logged
                                                    // instead, with {User Name} in the message replaced
                                                    // by the receiver's name, and blnCheckSMS becomes
                                                    // false.
                                                    if (dstemp.Tables[0].Rows[0]["Message"] != null)
                                                    {
                                                        if (Convert.ToString(dstemp.Tables[0].Rows[0]["Message"]).Contains("{User Name}"))
                                                        {
                                                            realMessage = Convert.ToString(dstemp.Tables[0].Rows[0]["Message"]).Replace("{User Name}", Convert.ToString(dr["Receivers"]));
                                                        }
                                                    }
                                                    objsms.InsertLogDetails(TemplateName, Convert.ToString(dr["SwipeCardNo"]), strEmployeeCodeId, false, Convert.ToString(realMessage), "Mobile Number is not configured in employee master");
                                                    blnCheckSMS = false;
                                                }
                                            }
                                        }
                                        // The applicant is texted separately only when a mobile
                                        // number was found and they were not already among the
                                        // receivers; with no number, a log entry is written only
                                        // when the template targets the employee.
                                        if (MobileNumber != string.Empty && !mailcheck)
                                        {
                                            blnCheckSMS = objsms.SendSMSNotifications(url, DestinationKey, MessageKey, Message, Convert.ToString(dstemp.Tables[0].Rows[0]["Message"]), Convert.ToString(MobileNumber), strEmployeeCodeId, TemplateName, Convert.ToString(strEmployeeCodeId));
                                        }
                                        else if (MobileNumber == string.Empty && !mailcheck)
                                        {
                                            if (Status)
                                            {
                                                objsms.InsertLogDetails(TemplateName, Convert.ToString(strEmployeeCodeId), strEmployeeCodeId, false, Convert.ToString(dstemp.Tables[0].Rows[0]["Message"]), "Mobile Number is not configured in employee master");
                                                blnCheckSMS = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            blnCheckSMS = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }

                    // Both cases where the email failed show the same email-not-sent message,
                    // whatever the SMS result; every case redirects to MyCalendar.aspx with
                    // location.replace.
                    string DisplayMessages = "";
                    if (blnCheckEmail == true && blnCheckSMS == true)
                    {
                        DisplayMessages += "<script language='javascript'>";
                        DisplayMessages += "alert('" + rm.GetString("Alert_LeaveApplicationSaved", ci) + "');";
                        DisplayMessages += "location.replace('MyCalendar.aspx');";
                        DisplayMessages += "</script>";
                    }
                    else if (blnCheckEmail == false && blnCheckSMS == true)
                    {
                        DisplayMessages += "<script language='javascript'>";
                        DisplayMessages += "alert('" + rm.GetString("Alert_LeaveApplicationSavedEmailnotsent", ci) + "');";
                        DisplayMessages += "location.replace('MyCalendar.aspx');";
                        DisplayMessages += "</script>";
                    }
                    else if (blnCheckEmail == true && blnCheckSMS == false)
                    {
                        DisplayMessages += "<script language='javascript'>";
                        DisplayMessages += "alert('" + rm.GetString("Alert_LeaveApplicationSavedbutSMSisnottriggered", ci) + "');";
                        DisplayMessages += "location.replace('MyCalendar.aspx');";
                        DisplayMessages += "</script>";
                    }
                    else
                    {
                        DisplayMessages += "<script language='javascript'>";
                        DisplayMessages += "alert('" + rm.GetString("Alert_LeaveApplicationSavedEmailnotsent", ci) + "');";
                        DisplayMessages += "location.replace('MyCalendar.aspx');";
                        DisplayMessages += "</script>";
                    }
                    // The leave type hidden field is cleared so the next application starts
                    // without a selected type.
                    hdnTxtLeaveTypeId.Value = "";
                    // addScriptTags is false because DisplayMessages already includes its own
                    // script tags.
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", DisplayMessages, false);
                }
                else
                {
                    // Both the overlapping-leave and half-day checks found a clash, so nothing is
                    // saved.
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_AlreadyApplied", ci) + "');", true);
                    ddl_Type.SelectedIndex = 0;
                }
            }

        }

    }

}
