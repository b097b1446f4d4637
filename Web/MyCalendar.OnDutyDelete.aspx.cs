/*
 * Deletes an on-duty entry for the employee in hdnEmployeeId and can mail a notice about it.
 * Btn_OnDutyDelete_Click loads the employee and finds the entry from the date in TxtOnDuty. The
 * licence check and the company approval settings then decide whether the entry's stored status
 * still matters. A SuperAdmin or a user with special rights may delete any entry; other users
 * cannot delete one that is Approved or Forwarded. Details read before the delete feed SendMail,
 * which fills a stored template and records failure in blnCheckEmail instead of throwing.
 */
using System;
using System.Data;

public partial class MyCalendar : Base.BasePage
{
    protected void Btn_OnDutyDelete_Click(object sender, EventArgs e)
    {
        // The lookup also caches the employee code, name, level and joining date in ViewState. The
        // first row is read directly, so the lookup is expected to return a row whenever it
        // returns a table.
        dsEmployeeDetails = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(hdnEmployeeId.Value));
        if (dsEmployeeDetails.Tables.Count > 0)
        {
            strEmpFirstName = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["Employee_FirstName"]);
            strEmpLastName = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["Employee_LastName"]);
            strEmployeeCodeId = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["Employee_Code_Id"]);
            ViewState["vsEmployeeID"] = strEmployeeCodeId;
            strEmployeeName = strEmpFirstName + ' ' + strEmpLastName;
            ViewState["vsEmployeeName"] = strEmployeeName;
            strlevelName = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["levelName"]);
            ViewState["vslevelName"] = strlevelName;
            strDateofJoining = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["DateOfJoining"]);
            ViewState["vsDateofJoining"] = strDateofJoining;

            // Finds the on-duty record from the date in TxtOnDuty, the employee code and the "OD"
            // type, and reads its first row; OnDutyId drives every later call. EmpID and iUserID
            // both come from the Employee_Id column, so the delete is recorded against the entry's
            // own employee.
            DataSet ds = objDashh.GetIndividualEmployeeLeavePolicy(TxtOnDuty.Text, strEmployeeCodeId, "OD");
            int OnDutyId = Convert.ToInt32(ds.Tables[0].Rows[0]["Onduty_ID"]);
            int EmpID = Convert.ToInt32(ds.Tables[0].Rows[0]["Employee_Id"]);
            string strOndutyStatus = Convert.ToString(ds.Tables[0].Rows[0]["Onduty_Status"]);
            int iUserID = Convert.ToInt32(ds.Tables[0].Rows[0]["Employee_Id"]);

            DataSet dsManualAttendance = new DataSet();
            int iResult = 0;
            // When the licence check returns 1, the company's approval settings decide. Any other
            // result treats the entry as not needing approval, so the status guard below never
            // blocks the delete.
            iResult = objClassCommon.CheckPageExistsInLicense(228);
            if (iResult == 1)
            {
                int CompanyId = GetCompanyId(EmpID);
                DataSet dsApprove = new DataSet();
                ShiftEvenData objShiftEventData = new ShiftEvenData();
                dsApprove = objShiftEventData.SelectApprovalSettings(CompanyId);
                // A null or table-less settings result leaves the stored status in force. A table
                // with no rows stops the whole operation with a message before anything is
                // deleted.
                if (dsApprove != null && dsApprove.Tables.Count > 0)
                {
                    if (dsApprove.Tables[0].Rows.Count > 0)
                    {
                        // ODEntry false means this company's on-duty entries need no approval. The
                        // stored status is replaced, so a non-privileged user may delete even an
                        // Approved entry.
                        if (Convert.ToBoolean(dsApprove.Tables[0].Rows[0]["ODEntry"]) == false)
                        {
                            strOndutyStatus = "ApprovalNotRequired";
                        }
                    }
                    else
                    {
                        Message(rm.GetString("Msg_ApprovalSettings", ci));
                        return;
                    }
                }
            }
            else
            {
                strOndutyStatus = "ApprovalNotRequired";
            }
            // Read before the delete so the mail can describe the entry. If no row comes back,
            // strInDate and the other fields keep whatever values they already held on this page
            // instance.
            dsManualAttendance = objManualTimeEntry.SelectODEntryById(OnDutyId);
            if (dsManualAttendance.Tables.Count > 0)
            {
                if (dsManualAttendance.Tables[0].Rows.Count > 0)
                {
                    strInDate = Convert.ToString(dsManualAttendance.Tables[0].Rows[0]["Onduty_FromDate"]);
                    strInTime = Convert.ToString(dsManualAttendance.Tables[0].Rows[0]["Onduty_FromTime"]);
                    strOutDate = Convert.ToString(dsManualAttendance.Tables[0].Rows[0]["Onduty_ToDate"]);
                    strOutTime = Convert.ToString(dsManualAttendance.Tables[0].Rows[0]["Onduty_ToTime"]);
                    strEntryDate = Convert.ToString(dsManualAttendance.Tables[0].Rows[0]["Onduty_EntryDate"]);
                    strReason = Convert.ToString(dsManualAttendance.Tables[0].Rows[0]["Onduty_Reason"]);
                }
            }

            // Both session values are compared as strings, so HasSpecialRights must be exactly
            // "True". Users who fail both tests go through the status guard; everyone else deletes
            // unconditionally.
            if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin" && Convert.ToString(Session["HasSpecialRights"]) != "True")
            {
                if (strOndutyStatus != "ApprovalNotRequired")
                {
                    // Only these two statuses block; any other stored status, such as Pending,
                    // goes on to the delete.
                    if (strOndutyStatus == "Approved" || strOndutyStatus == "Forwarded")
                    {
                        Message(rm.GetString("Msg_ApprovedOnDutyEntryCannotbeDeleted", ci));
                        return;
                    }
                    objManualTimeEntry.DeleteOndutyEntry(OnDutyId, iUserID);
                    // Runs after the delete and before SendMail, which takes LevelID and the
                    // page's e-mail address fields as arguments.
                    GetEmployeeDetails(EmpID);
                    // An absent isRequiredEmail setting converts to 0, so mail goes out only when
                    // the setting is exactly 1.
                    if (Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                    {
                        // This branch and the non-privileged one below pass an empty reason; only
                        // the SuperAdmin branch sends strReason.
                        SendMail(Convert.ToInt32(OnDutyId), LevelID, strEmployeeEmailId, strEmailIdReportingTo, strEmailIdSanctioningAuthority, strInDate, strInTime, strOutDate, strOutTime, strEntryDate, strEmployeeName, strEmployeeCodeId, "", strlevelName, "Deleted", strlevelName);
                    }
                    Message(rm.GetString("Alert_OnDutyEntryhasbeendeletedsucessfully", ci));
                    return;
                }
                else
                {
                    objManualTimeEntry.DeleteOndutyEntry(OnDutyId, iUserID);
                    GetEmployeeDetails(EmpID);
                    if (Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                    {
                        SendMail(Convert.ToInt32(OnDutyId), LevelID, strEmployeeEmailId, strEmailIdReportingTo, strEmailIdSanctioningAuthority, strInDate, strInTime, strOutDate, strOutTime, strEntryDate, strEmployeeName, strEmployeeCodeId, "", strlevelName, "Deleted", strlevelName);
                    }
                    Message(rm.GetString("Alert_OnDutyEntryhasbeendeletedsucessfully", ci));
                    return;
                }
            }
            else//loggedin sadmin
            {
                objManualTimeEntry.DeleteOndutyEntry(OnDutyId, iUserID);
                GetEmployeeDetails(EmpID);
                if (Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                {
                    SendMail(Convert.ToInt32(OnDutyId), LevelID, strEmployeeEmailId, strEmailIdReportingTo, strEmailIdSanctioningAuthority, strInDate, strInTime, strOutDate, strOutTime, strEntryDate, strEmployeeName, strEmployeeCodeId, strReason, strlevelName, "Deleted", strlevelName);
                }
                Message(rm.GetString("Alert_OnDutyEntryhasbeendeletedsucessfully", ci));
                return;
            }
        }
    }

    /// <summary>
    /// Builds and sends the deletion notice from the "Onduty Application From" script. If no script
    /// row is found, or any exception occurs while building or sending, blnCheckEmail is set to
    /// false and the method returns quietly. The caller shows its success message either way.
    /// </summary>
    private void SendMail(int OnDutyID, int LevelID, string strEmployeeEmailId, string ToMailId, string SanctionMailId, string FromDate, string FromTime, string ToDate, string ToTime, string ApplicationDate, string EmployeeName, string Employee_Code_Id, string strReason, string strlevelName, string OndutyStatus, string Levelname)
    {
        string ScriptMail = string.Empty;
        System.Net.Mail.MailMessage msgMail = new System.Net.Mail.MailMessage();
        string strMailtemplate = string.Empty;

        try
        {
            System.Data.DataTable Dt = new System.Data.DataTable();
            string myStringVariable = "Onduty Application From";
            Dt = objLeaveApplicationEventData.GetEmailScripts(myStringVariable);
            if (Dt.Rows.Count > 0)
            {

                ScriptMail = Convert.ToString(Dt.Rows[0]["ScriptText"]);
                msgMail.From = new System.Net.Mail.MailAddress(System.Configuration.ConfigurationManager.AppSettings.Get("FromId"));

                // Recipients are added only for the "Deleted" status: the sanctioning authority as
                // To and the employee as CC, each skipped when empty. For any other status no
                // recipient is added here.
                if (OndutyStatus == "Deleted")
                {
                    if (SanctionMailId != string.Empty)
                    {
                        msgMail.To.Add(new System.Net.Mail.MailAddress(SanctionMailId));
                    }
                    if (strEmployeeEmailId != string.Empty)
                    {
                        msgMail.CC.Add(new System.Net.Mail.MailAddress(strEmployeeEmailId));
                    }
                }
                // Any session format other than exactly "HH:mm" gives 12-hour output; for example,
                // a stored time of 14:30 is written as 02:30 PM.
                TimeFormatMail = Convert.ToString(Session["ITimeFormat"]);
                if (TimeFormatMail == "HH:mm")
                {
                    TimeFormatMail = "HH:mm";
                }
                else
                {
                    TimeFormatMail = "hh:mm tt";
                }

                // The subject reads as "<prefix> - <application date> | <code> - <name> | <level>
                // - Deleted", with each separator padded by single spaces.
                msgMail.Subject = rm.GetString("email_YourOndutyApplicationFor", ci) + ' ' + '-' + ' ' + ApplicationDate + ' ' + '|' + ' ' + Employee_Code_Id + ' ' + '-' + ' ' + EmployeeName + ' ' + '|' + ' ' + strlevelName + ' ' + '-' + ' ' + OndutyStatus;
                msgMail.Body = ScriptMail.Replace("<<lblOndutyForm>>", rm.GetString("email_OndutyApplicationForm", ci));
                msgMail.Body = msgMail.Body.Replace("<<ltr_rtl>>", rm.GetString("Direction", ci));
                msgMail.Body = msgMail.Body.Replace("<<lblEmployeeID>>", rm.GetString("email_EmployeeId", ci));
                msgMail.Body = msgMail.Body.Replace("<<EmployeeID>>", Employee_Code_Id);
                msgMail.Body = msgMail.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
                msgMail.Body = msgMail.Body.Replace("<<EmployeeName>>", EmployeeName);
                msgMail.Body = msgMail.Body.Replace("<<EmployeeName>>", EmployeeName);
                msgMail.Body = msgMail.Body.Replace("<<lbldepartment>>", "Department");
                msgMail.Body = msgMail.Body.Replace("<<department>>", Levelname);
                msgMail.Body = msgMail.Body.Replace("<<lblApplicationDate>>", rm.GetString("ODEntry_ODEntryDate", ci));
                msgMail.Body = msgMail.Body.Replace("<<ApplicationDate>>", ApplicationDate);
                msgMail.Body = msgMail.Body.Replace("<<lblODDate>>", rm.GetString("OnDutyDate", ci));
                msgMail.Body = msgMail.Body.Replace("<<lblFromDate>>", rm.GetString("email_FromDate", ci));
                // Convert.ToDateTime throws on an empty or unparsable time string; the catch below
                // then records the failure and no mail is sent.
                msgMail.Body = msgMail.Body.Replace("<<FromDate>>", FromDate + ' ' + Convert.ToDateTime(FromTime).ToString(TimeFormatMail));
                msgMail.Body = msgMail.Body.Replace("<<lblToDate>>", rm.GetString("email_ToDate", ci));
                msgMail.Body = msgMail.Body.Replace("<<ToDate>>", ToDate + ' ' + Convert.ToDateTime(ToTime).ToString(TimeFormatMail));
                msgMail.Body = msgMail.Body.Replace("<<lblStatus>>", rm.GetString("email_Status", ci));
                msgMail.Body = msgMail.Body.Replace("<<Status>>", OndutyStatus);
                msgMail.Body = msgMail.Body.Replace("<<lblReason>>", rm.GetString("email_Reason", ci));
                msgMail.Body = msgMail.Body.Replace("<<Reason>>", strReason);


                // Forwarded and Pending notices get a link: the HostServerURL session value plus
                // the entry id, level, status and ApprovalType=Onduty. For other statuses the
                // anchor holding the placeholder is removed, which works only if the template
                // contains that markup exactly as written here.
                if (OndutyStatus == "Forwarded" || OndutyStatus == "Pending")
                {
                    msgMail.Body = msgMail.Body.Replace("<<LinkData>>", Session["HostServerURL"] + "?ODID=" + Convert.ToString(OnDutyID) + "&LevelId=" + LevelID + "&Status=" + OndutyStatus + "&ApprovalType=Onduty");
                }
                else
                {
                    strMailtemplate = "<font face=\"Arial\" size=\"2\"><a href=\"<<LinkData>>\">Click here for approval </a></font>";
                    msgMail.Body = msgMail.Body.Replace(strMailtemplate, string.Empty);
                }

                objClassCommon.SendMail(msgMail);
            }
            else
            {
                blnCheckEmail = false;
            }
        }
        catch
        {
            blnCheckEmail = false;
        }
    }
}
