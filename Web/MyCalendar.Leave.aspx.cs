/*
 * Handles three jobs for the calendar page's leave applications: saving an uploaded supporting
 * document under a generated name, building and sending the localized new-application email, and
 * deleting an application along with its uploaded file. Deletion starts in btnDelete_Click, which
 * calls ViewDetails to load the application into ViewState and then reads those entries for its
 * status, dates, leave type and employee checks. The methods share page fields such as rm, ci,
 * objLeaveApplicationEventData and several employee-detail strings. GetEmployeeDetails and
 * MailToReportingTo fill those fields, and SendMail reads its values from parameters and controls.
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
using System.Net.Mail;
using System.IO;

public partial class MyCalendar : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    #region File Upload

    /// <summary>
    /// Validates and saves the posted document, and returns true only when the file was written to
    /// disk. Every failure path registers a browser alert and returns false, and so does the case
    /// with no file chosen.
    /// </summary>
    bool LeaveMedicalCertificateFileUpload()
    {
        // MaxFileSize is compared directly with ContentLength, so it is read as a byte count. A
        // missing setting converts to 0, and then every file is rejected as too large.
        int configValueMaxFileSize = Convert.ToInt32(ConfigurationManager.AppSettings["MaxFileSize"]);

        //file formats
        string configValueJPEG = ConfigurationManager.AppSettings["Ex_JPEG"];
        string configValueJPG = ConfigurationManager.AppSettings["Ex_JPG"];
        string configValueBMP = ConfigurationManager.AppSettings["Ex_BMP"];
        string configValuePNG = ConfigurationManager.AppSettings["Ex_PNG"];
        string configValuePDF = ConfigurationManager.AppSettings["Ex_PDF"];
        string configValueDOC = ConfigurationManager.AppSettings["Ex_DOC"];
        string configValueDOCX = ConfigurationManager.AppSettings["Ex_DOCX"];

        // The name prefix is today's date in yyyyMMdd form, so files from different days never
        // share a base name.
        string LeaveAppUploadPrefix = DateTime.Today.ToString("yyyyMMdd");
        string EmpCodeID = Convert.ToString(hdnEmployeeId.Value);
        string LeaveId = string.Empty;

        bool IsReturn = false;

        string Splitter = "_";
        string strEmpCodeID = Convert.ToString(Session["EmployeeCodeId"]);

        // A leave type must be selected, which hdLeaveSelectedText shows. Without one, nothing is
        // uploaded and the generic failure alert is shown.
        if (hdLeaveSelectedText.Value != null && hdLeaveSelectedText.Value != "")
        {
            // The hidden employee field wins. The session's employee code is used only when the
            // hidden field is empty.
            if (EmpCodeID == string.Empty && strEmpCodeID != string.Empty)
            {
                EmpCodeID = strEmpCodeID;
            }

            // The id for the name comes from the first row of GetLeaveApplication_Id. With no rows
            // it falls back to the DefaultLeaveID app setting.
            DataSet objds = objLeaveApplicationEventData.GetLeaveApplication_Id();
            if (objds.Tables[0].Rows.Count > 0)
            {
                LeaveId = Convert.ToString(objds.Tables[0].Rows[0]["LeaveApplicationID"]);
            }
            else
            {
                LeaveId = ConfigurationManager.AppSettings["DefaultLeaveID"];
            }

            // All three name parts must be non-empty, otherwise the upload is refused with the
            // generic alert.
            if (LeaveAppUploadPrefix != string.Empty && EmpCodeID != string.Empty && LeaveId != string.Empty)
            {

                // The base name joins the three parts with underscores, for example prefix "P",
                // code "E7" and id "12" give "P_E7_12". The extension is added later.
                string FileName = LeaveAppUploadPrefix + Splitter + EmpCodeID + Splitter + LeaveId;
                string strFileNameExt;

                if (FileUploadControl.HasFile == true)
                {
                    // Find the extension of the file
                    strFileNameExt = Path.GetExtension(FileUploadControl.FileName);
                    // The extension is compared without regard to case against the DOC, DOCX, PDF,
                    // JPG and JPEG settings only, so ".PDF" and ".pdf" both pass when Ex_PDF holds
                    // either form.
                    if (!string.Equals(strFileNameExt, configValueDOC, StringComparison.OrdinalIgnoreCase) && !string.Equals(strFileNameExt, configValueDOCX, StringComparison.OrdinalIgnoreCase) && !string.Equals(strFileNameExt, configValuePDF, StringComparison.OrdinalIgnoreCase) && !string.Equals(strFileNameExt, configValueJPG, StringComparison.OrdinalIgnoreCase) && !string.Equals(strFileNameExt, configValueJPEG, StringComparison.OrdinalIgnoreCase))
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('Please Upload only PDF,DOC,JPEG.JPG extension file format');", true);
                    }
                    else
                    {
                        // Check whether the file size exceeds the configured limit
                        int FileSize = FileUploadControl.PostedFile.ContentLength;
                        // An empty file of 0 bytes is rejected along with oversized ones, and both
                        // get the same size alert.
                        if (FileSize == 0 || FileSize > configValueMaxFileSize)
                        {
                            //Display Error Message
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('Maximum upload file size is 5MB.');", true);
                        }
                        else
                        {
                            try
                            {
                                string strExternsion = Path.GetExtension(FileUploadControl.PostedFile.FileName);

                                // The upload folder is never created here. If it is absent, the
                                // user is told to create it and the method returns false.
                                DirectoryInfo uploadFilesDir = new DirectoryInfo(Server.MapPath("~/Transactions/LeaveApplicationUploadFiles"));
                                if (!uploadFilesDir.Exists)
                                {
                                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('The Application doest not contain Leave Application Upload Files folder, please create it');", true);
                                    IsReturn = false;
                                }
                                else
                                {
                                    // Path.GetFileName drops any directory part from the combined
                                    // name, so the file always lands directly in the upload
                                    // folder.
                                    string strPath = Server.MapPath("~/Transactions/LeaveApplicationUploadFiles/") + Path.GetFileName(FileName + strExternsion);
                                    // An existing file is never overwritten, because
                                    // AppendFileNumberIfExists picks a free numbered name. That
                                    // chosen path is stored in finalfile and then saved.
                                    finalfile = AppendFileNumberIfExists(strPath, strExternsion);
                                    FileUploadControl.SaveAs(finalfile);
                                    IsReturn = true;
                                }
                            }
                            catch (Exception)
                            {
                                //Display Error Message
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('File Could not be uploaded');", true);
                            }
                        }
                    }
                }
                else
                {
                    // A selected leave type with no attached file is treated as a missing required
                    // document and returns false at once.
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('Upload the necessary document to avail this leave.');", true);
                    return false;
                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('File Could not be uploaded');", true);
            }
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('File Could not be uploaded');", true);
        }

        // Reaching here, IsReturn is true only after SaveAs succeeded. Any exception from the save
        // is caught above and leaves it false.
        return IsReturn;
    }
    /// <summary>
    /// Returns the path unchanged when no file exists there. Otherwise it adds or increases a "(n)"
    /// counter until the name is free. For example, an existing "doc.pdf" gives "doc (1).pdf", and
    /// an existing "doc (1).pdf" gives "doc (2).pdf".
    /// </summary>
    string AppendFileNumberIfExists(string file, string ext)
    {
        if (System.IO.File.Exists(file))
        {
            string folder = System.IO.Path.GetDirectoryName(file);
            string fileSingleName = System.IO.Path.GetFileNameWithoutExtension(file);
            string fileExtension = string.Empty;

            // An empty ext means the extension is taken from the path itself. Otherwise the given
            // extension is used as is.
            if (ext == string.Empty)
            {
                fileExtension = System.IO.Path.GetExtension(file);
            }
            else
            {
                fileExtension = ext;
            }
            int count = 0;
            // Matches a trailing counter such as "(3)" at the end of the name without extension,
            // capturing the digits.
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"\(([0-9]+)\)$");
            System.Text.RegularExpressions.Match m = r.Match(fileSingleName);
            // A new counter is written after a space. When a counter already exists, that space is
            // still in the name after the counter is removed, so no second space is added.
            string spaceChar=" ";
            if (m.Success)
            {
                spaceChar=string.Empty;
                string countStr = m.Groups[1].Captures[0].Value;
                // The loop below adds 1 before the first try, so starting from the old count
                // continues the sequence. "doc (4)" gives count 4 and tries "doc (5)" first.
                count = int.Parse(countStr);

                // remove the counter from the filename
                fileSingleName = fileSingleName.Replace("(" + countStr + ")", "");
            }

            // Checks names one at a time until File.Exists is false. The free name is only chosen
            // here, not reserved.
            do
            {
                count++;
                file = System.IO.Path.Combine(folder, string.Format("{0}{3}({1}){2}", fileSingleName, count, fileExtension, spaceChar));
            }
            while (System.IO.File.Exists(file));
        }

        return file;
    }
    #endregion

    #region Email Functionality
    /// <summary>
    /// Fills the database template "New Leave Application Form" with localized labels and the
    /// application's values, then sends it to ToMailId, with a copy to the employee when they have
    /// an address. If no template exists, blnCheckEmail is set to false and nothing is sent.
    /// </summary>
    private void SendMail(int LeaveApplicationID, int LevelID, string strEmployeeEmailId, string ToMailId, string SanctionMailId, double NumberOfDaysApplied, string FromDate, string ToDate, string ApplicationDate, string EmployeeName, string Employee_Code_Id, string strReason, string strlevelName, string strLeaveType, string LeaveApplicationStatus)
    {
        string strFromAddress = string.Empty;
        MailMessage MyMailMessage = new MailMessage();

        try
        {
            DataTable EmailScripts = new DataTable();
            EmailScripts = objLeaveApplicationEventData.GetEmailScripts("New Leave Application Form");

            if (EmailScripts.Rows.Count > 0)
            {
                string strEmailBody = "";

                // Known internal leave type names are swapped for localized captions. Other names
                // keep their text, except that the word "Leave" inside them is localized.
                switch (strLeaveType)
                {
                    case "Restricted Holiday":
                        strLeaveType = rm.GetString("Holiday_RestrictedHoliday", ci);
                        break;
                    case "Comp Off":
                        strLeaveType = rm.GetString("Caption_CompOff", ci);
                        break;
                    case "LOP":
                        strLeaveType = strLeaveType.Replace("LOP", rm.GetString("lbl_LOP", ci));
                        break;
                    case "ESI":
                        strLeaveType = rm.GetString("Caption_ESI", ci);
                        break;
                    default:
                        // For example, "Casual Leave" becomes "Casual " followed by the
                        // LeaveApplication_Leave resource text.
                        if (strLeaveType.Contains("Leave"))
                        {
                            strLeaveType = strLeaveType.Replace("Leave", rm.GetString("LeaveApplication_Leave", ci));
                        }
                        break;
                }

                // The template passes through cls_Common.LowerCaseMarks first. The placeholders
                // below are all written in lower case except <<LinkData>>.
                strEmailBody = cls_Common.LowerCaseMarks(Convert.ToString(EmailScripts.Rows[0]["ScriptText"]));
                MyMailMessage.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
                strFromAddress = Convert.ToString(ConfigurationManager.AppSettings.Get("FromId"));
                // MailAddress throws on an empty or badly formed ToMailId. The catch below then
                // records the mail instead of sending it.
                MyMailMessage.To.Add(new MailAddress(ToMailId));

                if (strEmployeeEmailId != string.Empty)
                {
                    MyMailMessage.CC.Add(new MailAddress(strEmployeeEmailId));
                }
                // A hidden value of "1" marks a work-from-home request. It swaps the subject and
                // four heading labels for their work-from-home forms, and everything else is
                // shared.
                if (Convert.ToString(hdnisWFH.Value) == "1")
                {
                    MyMailMessage.Subject = rm.GetString("email_WorkFromHomeApplicationForm", ci) + " - " + ApplicationDate + " | " + Employee_Code_Id + " - " + EmployeeName + " | " + strlevelName + " - " + LeaveApplicationStatus;
                    MyMailMessage.Body = strEmailBody.Replace("<<lblleaveapplicationform>>", rm.GetString("email_WFHApplicationForm", ci));
                    MyMailMessage.Body = MyMailMessage.Body.Replace("<<lblapplicationdate>>", rm.GetString("email_WFHApplicationDate", ci));
                    MyMailMessage.Body = MyMailMessage.Body.Replace("<<lblleavetype>>", rm.GetString("lbl_WFHtype", ci));
                    MyMailMessage.Body = MyMailMessage.Body.Replace("<<lblleavedate>>", rm.GetString("email_WFHDate", ci));

                }
                else
                {
                    MyMailMessage.Subject = rm.GetString("email_LeaveApplicationForm", ci) + " - " + ApplicationDate + " | " + Employee_Code_Id + " - " + EmployeeName + " | " + strlevelName + " - " + LeaveApplicationStatus;
                    MyMailMessage.Body = strEmailBody.Replace("<<lblleaveapplicationform>>", rm.GetString("email_LeaveApplicationForm", ci));
                    MyMailMessage.Body = MyMailMessage.Body.Replace("<<lblapplicationdate>>", rm.GetString("email_LeaveApplicationDate", ci));
                    MyMailMessage.Body = MyMailMessage.Body.Replace("<<lblleavetype>>", rm.GetString("lbl_leavetype", ci));
                    MyMailMessage.Body = MyMailMessage.Body.Replace("<<lblleavedate>>", rm.GetString("email_LeaveDate", ci));

                }
                // Each Replace swaps every occurrence. A placeholder missing from the template is
                // simply left out, and an unknown one stays in the text.
                MyMailMessage.Body = MyMailMessage.Body.Replace("<<ltr_rtl>>", rm.GetString("Direction", ci));
                MyMailMessage.Body = MyMailMessage.Body.Replace("<<lblemployeeid>>", rm.GetString("email_EmployeeId", ci));
                MyMailMessage.Body = MyMailMessage.Body.Replace("<<employeeid>>", Employee_Code_Id);
                MyMailMessage.Body = MyMailMessage.Body.Replace("<<employeename>>", EmployeeName);
                MyMailMessage.Body = MyMailMessage.Body.Replace("<<lblemployeename>>", rm.GetString("email_EmployeeName", ci));
                MyMailMessage.Body = MyMailMessage.Body.Replace("<<applicationdate>>", ApplicationDate);
                MyMailMessage.Body = MyMailMessage.Body.Replace("<<leavetype>>", strLeaveType);
                MyMailMessage.Body = MyMailMessage.Body.Replace("<<numberdaysapplied>>", Convert.ToString(NumberOfDaysApplied));
                MyMailMessage.Body = MyMailMessage.Body.Replace("<<lblnumberdaysapplied>>", rm.GetString("email_NumberOfDaysApplied", ci));
                MyMailMessage.Body = MyMailMessage.Body.Replace("<<fromdate>>", FromDate);
                MyMailMessage.Body = MyMailMessage.Body.Replace("<<lblfromdate>>", rm.GetString("email_FromDate", ci));
                MyMailMessage.Body = MyMailMessage.Body.Replace("<<todate>>", ToDate);
                MyMailMessage.Body = MyMailMessage.Body.Replace("<<lbltodate>>", rm.GetString("email_ToDate", ci));
                MyMailMessage.Body = MyMailMessage.Body.Replace("<<lblsession>>", rm.GetString("email_Session", ci));
                // The session texts come from the current drop-down selections, not from the
                // stored application. SelectedItem must not be null here, or the exception routes
                // to the catch.
                MyMailMessage.Body = MyMailMessage.Body.Replace("<<fromsession>>", ddl_SessionFrom.SelectedItem.Text);
                MyMailMessage.Body = MyMailMessage.Body.Replace("<<lblfromsession>>", rm.GetString("email_FromDate", ci));
                MyMailMessage.Body = MyMailMessage.Body.Replace("<<tosession>>", ddl_SessionTo.SelectedItem.Text);
                MyMailMessage.Body = MyMailMessage.Body.Replace("<<lbltosession>>", rm.GetString("email_ToDate", ci));
                MyMailMessage.Body = MyMailMessage.Body.Replace("<<reason>>", strReason);
                MyMailMessage.Body = MyMailMessage.Body.Replace("<<lblreason>>", rm.GetString("email_Reason", ci));
                // The approval link is the session's HostServerURL with a query string, for
                // example "?LeaveApplication_Id=12&LevelId=3&Status=Pending&ApprovalType=Leave".
                MyMailMessage.Body = MyMailMessage.Body.Replace("<<LinkData>>", (Convert.ToString(Session["HostServerURL"]) + "?LeaveApplication_Id=" + Convert.ToString(LeaveApplicationID) + "&LevelId=" + LevelID + "&Status=" + LeaveApplicationStatus + "&ApprovalType=Leave"));

                objClassCommon.SendMail(MyMailMessage);
            }
            else
            {
                // blnCheckEmail is cleared both when no template is found and on any exception
                // during building or sending.
                blnCheckEmail = false;
            }
        }
        catch
        {
            blnCheckEmail = false;
            // On failure the mail is stored through InsertLeaveApplicationDetailsInEmailTrigger
            // with the sender, recipients, the leave-form subject and whatever body was built
            // before the error. An exception that comes before the body is set stores an empty or
            // partial body.
            objLeaveApplicationEventData.InsertLeaveApplicationDetailsInEmailTrigger(intLeaveApplicationId, strFromAddress, ToMailId, strEmployeeEmailId, rm.GetString("email_LeaveApplicationForm", ci) + " - " + ApplicationDate + " | " + Employee_Code_Id + " - " + EmployeeName + " | " + strlevelName + " - " + LeaveApplicationStatus, Convert.ToString(MyMailMessage.Body), "", "LeaveApplication");
        }
    }
    #endregion

    #region Button Events
    protected void btnCancel_Click(object sender, EventArgs e)
    {
    }
    protected void btnDelete_Click(object sender, EventArgs e)
    {

        // The sender is used as a LinkButton below, so this handler is only valid for LinkButton
        // clicks.
        LinkButton btnDelete = sender as LinkButton;
        iLeaveApplication_Id = Convert.ToInt32(hdnLeaveApplicationID.Value);

        // ViewDetails must run first, because the status, dates, leave type and employee id read
        // below all come from the ViewState entries it fills.
        ViewDetails();
        // The button's ValidationGroup and CommandArgument carry the employee code and name.
        // MailToReportingTo may overwrite both later.
        ViewState["EmpID"] = btnDelete.ValidationGroup.ToString();
        ViewState["EmpName"] = btnDelete.CommandArgument;

        string strLeaveStatus = string.Empty;

        int Check = 0;

        // The licence page checked depends on payrollConfig: 110 when it is 1, otherwise 228. A
        // result of 1 means the approval settings must be consulted.
        if (payrollConfig == 1)
        {
            Check = objClassCommon.CheckPageExistsInLicense(110);
        }
        else
        {
            Check = objClassCommon.CheckPageExistsInLicense(228);
        }

        if (Check == 1)
        {
            int companyID = base.GetCompanyId(Convert.ToInt32(ViewState["iEmployeeID"]));

            DataSet dsApprovalSettings = new DataSet();
            ShiftEvenData ObjShty = new ShiftEvenData();

            dsApprovalSettings = ObjShty.SelectApprovalSettings(companyID);
            // A null dataset or one with no tables leaves strLeaveStatus empty, so only a Pending
            // status can then reach the normal delete path.
            if (dsApprovalSettings != null && dsApprovalSettings.Tables.Count > 0)
            {
                if (dsApprovalSettings.Tables[0].Rows.Count > 0)
                {
                    // When the company does not require leave sanction, the application can be
                    // deleted whatever its status, through the Pending branch below.
                    if (Convert.ToBoolean(dsApprovalSettings.Tables[0].Rows[0]["LeaveSanction"]) == false)
                    {
                        strLeaveStatus = "ApprovalNotRequired";
                    }
                }
                else
                {
                    // A settings table with no rows stops the delete and shows the
                    // approval-settings message.
                    Message(rm.GetString("Msg_ApprovalSettings", ci));
                    return;
                }
            }
        }
        else
        {
            // Without the licensed page, approvals are not used at all, so any non-rejected
            // application is deletable like a pending one.
            strLeaveStatus = "ApprovalNotRequired";
        }

        // Rejected applications are handled first, so approval-not-required never applies to them.
        // Only SuperAdmin or users with special rights may delete them.
        if (Convert.ToString(ViewState["StatusOfApplication"]) == "Rejected")
        {
            if ((Convert.ToString(Session["UserGroupName"]) == "SuperAdmin") || (Convert.ToString(Session["HasSpecialRights"]) == "True"))
            {
                if (payrollConfig == 1)
                {
                    // The rejected path deletes without the borrow-leave check, YearClosureUpdate
                    // or the reporting-to mail.
                    objLeaveApplicationEventData.Delete_LeaveApplication(iLeaveApplication_Id, Convert.ToInt32(Session["EmpAutoId"]));
                    DeleteAlertMessage();
                    RemoveUploadedFiles(iLeaveApplication_Id);
                }
                else
                {
                    // Outside payroll mode, the IndividualUsers session flag blocks deletion of
                    // rejected applications even for privileged users.
                    if (Convert.ToString(Session["IndividualUsers"]) == "True")
                    {
                        Page.RegisterStartupScript("statusalert", "<script language='javascript'>alert('Rejected Leave Application Cannot be Deleted');</script>");
                    }
                    else
                    {
                        objLeaveApplicationEventData.Delete_LeaveApplication(iLeaveApplication_Id, Convert.ToInt32(Session["EmpAutoId"]));
                        DeleteAlertMessage();
                        RemoveUploadedFiles(iLeaveApplication_Id);
                    }
                }

                return;
            }
            else
            {
                Page.RegisterStartupScript("statusalert", "<script language='javascript'>alert('Rejected Leave Application Cannot be Deleted');</script>");
                return;
            }
        }
        else if (Convert.ToString(ViewState["StatusOfApplication"]) == "Pending" || strLeaveStatus == "ApprovalNotRequired")
        {

            // Deletion is refused while borrowed leave exists for the same dates, leave type and
            // employee. A count above 0 stops it with a message.
            int intbl = objLeaveApplicationEventData.CheckBorrowLeaveExists(this.ViewState["LeaveFromDate"].ToString(), this.ViewState["LeaveToDate"].ToString(), Convert.ToInt32(this.ViewState["LeaveTypeId"]), Convert.ToInt32(this.ViewState["iEmployeeID"]));
            if (intbl > 0)
            {
                Message(rm.GetString("Msg_BorrowLeavesareavailabletodelete", ci));
                return;
            }

            // The delete order is record, uploaded file, year-closure update, reporting-to mail
            // and then the alert. The alert script also navigates away.
            objLeaveApplicationEventData.Delete_LeaveApplication(iLeaveApplication_Id, Convert.ToInt32(Session["EmpAutoId"]));
            RemoveUploadedFiles(iLeaveApplication_Id);

            YearClosureUpdate(strLeaveStatus);

            MailToReportingTo();
            DeleteAlertMessage();
            return;
        }
        else
        {
            // Any other status, such as an approved one, can only be deleted by SuperAdmin or
            // users with special rights. Everyone else falls through to the cannot-delete alert
            // below.
            if ((Convert.ToString(Session["UserGroupName"]) == "SuperAdmin") || (Convert.ToString(Session["HasSpecialRights"]) == "True"))
            {
                if (payrollConfig == 1)
                {
                    int intbl = objLeaveApplicationEventData.CheckBorrowLeaveExists(this.ViewState["LeaveFromDate"].ToString(), this.ViewState["LeaveToDate"].ToString(), Convert.ToInt32(this.ViewState["LeaveTypeId"]), Convert.ToInt32(this.ViewState["iEmployeeID"]));
                    if (intbl > 0)
                    {
                        Message(rm.GetString("Msg_BorrowLeavesareavailabletodelete", ci));
                        return;
                    }

                    objLeaveApplicationEventData.Delete_LeaveApplication(iLeaveApplication_Id, Convert.ToInt32(Session["EmpAutoId"]));
                    RemoveUploadedFiles(iLeaveApplication_Id);
                    YearClosureUpdate(strLeaveStatus);
                    MailToReportingTo();
                    DeleteAlertMessage();
                }
                else
                {
                    if (Convert.ToString(Session["IndividualUsers"]) == "True")
                    {
                        Page.RegisterStartupScript("statusalert", "<script language='javascript'>alert('" + rm.GetString("Alert_Cannotdeletethisrecordd", ci) + "');</script>");
                    }
                    else
                    {
                        int intbl = objLeaveApplicationEventData.CheckBorrowLeaveExists(this.ViewState["LeaveFromDate"].ToString(), this.ViewState["LeaveToDate"].ToString(), Convert.ToInt32(this.ViewState["LeaveTypeId"]), Convert.ToInt32(this.ViewState["iEmployeeID"]));
                        if (intbl > 0)
                        {
                            Message(rm.GetString("Msg_BorrowLeavesareavailabletodelete", ci));
                            return;
                        }

                        objLeaveApplicationEventData.Delete_LeaveApplication(iLeaveApplication_Id, Convert.ToInt32(Session["EmpAutoId"]));
                        YearClosureUpdate(strLeaveStatus);
                        MailToReportingTo();
                        DeleteAlertMessage();
                        RemoveUploadedFiles(iLeaveApplication_Id);
                    }
                }
                return;
            }

            // Reached only by users without SuperAdmin or special rights on a status that is
            // neither rejected nor pending, and with approval required.
            Page.RegisterStartupScript("statusalert", "<script language='javascript'>alert('" + rm.GetString("Alert_Cannotdeletethisrecordd", ci) + "');</script>");

        }
    }

    /// <summary>
    /// Collects the employee's level, code and name and the email addresses of the reporting-to
    /// person and sanction authority into fields and ViewState. It is called after a deletion, with
    /// strStatusType set to "deleted".
    /// </summary>
    private void MailToReportingTo()
    {
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        // Session["MTimeFormat"] must be set. ToString on a null session value throws
        // NullReferenceException, while the date format line above turns null into an empty
        // string.
        gstrTimeFormat = Session["MTimeFormat"].ToString();

        strStatusType = "deleted";

        ds_EmployeeDetails = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(ViewState["iEmployeeID"]));

        if (ds_EmployeeDetails.Tables[0].Rows.Count > 0)
        {
            strlevelName = Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["levelName"]);

            string strEmailId = Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["emailId"]);
            // These overwrite the employee code and name that btnDelete_Click took from the
            // button, using the employee record instead. With no employee row they keep the
            // button's values.
            ViewState["EmpID"] = Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["Employee_Code_Id"]);
            ViewState["EmpName"] = Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["Employee_FirstName"]) + " " + Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["Employee_LastName"]);

            strlevelName = Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["levelName"]);

        }

        // Both lookups use the employee id that ViewDetails stored in ViewState.
        ds_EmailIdOfReportingTo = objPermissionEventData.SelectMailIdOfReportingTo(Convert.ToInt32(ViewState["iEmployeeID"]));

        dsEmailIdOfSanctionAuthority = objPermissionEventData.SelectMailIdOfSanctionAuthority(Convert.ToInt32(ViewState["iEmployeeID"]));

        string strEmailIdSanctionAuthority = string.Empty;
        // The sanction authority address stays empty unless the dataset has a table, a row and a
        // non-null, non-empty EmailId.
        if (dsEmailIdOfSanctionAuthority != null)
        {
            if (dsEmailIdOfSanctionAuthority.Tables.Count > 0)
            {
                if (dsEmailIdOfSanctionAuthority.Tables[0].Rows.Count > 0)
                {
                    if (dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"] != DBNull.Value)
                    {
                        if (dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"].ToString() != "")
                        {
                            strEmailIdSanctionAuthority = dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"].ToString();
                        }
                    }
                }
            }
        }

        // strEmailIdReportingTo is only assigned when a non-empty address is found. Otherwise it
        // keeps any earlier value of that field.
        if (ds_EmailIdOfReportingTo.Tables[0].Rows.Count > 0)
        {
            if (ds_EmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"] != DBNull.Value)
            {
                if (ds_EmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"].ToString() != string.Empty)
                {
                    strEmailIdReportingTo = ds_EmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"].ToString();

                    int isRequiredEmail = Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail"));
                }
            }
        }
    }
    #endregion

    #region Remove Uploaded File
    /// <summary>
    /// Deletes the uploaded document recorded for the given application and returns true only if a
    /// file was found and deleted. It returns false when there is no record or no file on disk.
    /// </summary>
    private bool RemoveUploadedFiles(int LeaveApplication_ID)
    {
        string ProcedureName = "SelectMedicalCertificate";
        bool blnRemove = false;
        int intLeaveID = LeaveApplication_ID;

        // The stored file path is read through the SelectMedicalCertificate procedure. Only the
        // first row is used.
        DataSet Ds = objLeaveApplicationEventData.EditLeaveApplication_FileUpload(intLeaveID, ProcedureName);
        if (Ds.Tables[0].Rows.Count > 0)
        {
            string strFilePath = Ds.Tables[0].Rows[0]["FilePath"].ToString();
            // Only the file name part of the stored path is kept, so the delete always targets the
            // upload folder whatever directory the stored path names.
            string strFileName = Path.GetFileName(strFilePath);

            string strPath = Server.MapPath("~/Transactions/LeaveApplicationUploadFiles/" + strFileName);
            FileInfo fileFile = new FileInfo(strPath);
            if (fileFile.Exists)
            {
                File.Delete(strPath);
                blnRemove = true;
            }
            else
            {
                blnRemove = false;
            }
        }
        else
        {
            blnRemove = false;
        }

        return blnRemove;
    }
    #endregion

    #region View Details
    /// <summary>
    /// Loads the application for iLeaveApplication_Id and stores its fields in iEmployeeID,
    /// YearSettingID and ViewState as strings. With no table or no row, nothing is changed, and
    /// earlier ViewState values remain.
    /// </summary>
    public void ViewDetails()
    {
        DataSet objds = new DataSet();

        objds = objLeaveApplicationEventData.SelectLeaveApplication(iLeaveApplication_Id);

        if (objds.Tables.Count > 0)
        {
            if (objds.Tables[0].Rows.Count > 0)
            {
                iEmployeeID = Convert.ToInt32(objds.Tables[0].Rows[0]["Employee_Id"]);
                YearSettingID = Convert.ToInt32(objds.Tables[0].Rows[0]["YearSettings_Id"]);

                // The id is stored as a string. Readers convert it back with Convert.ToInt32,
                // which gives 0 for a missing entry.
                ViewState["iEmployeeID"] = iEmployeeID.ToString();

                ViewState["StatusOfApplication"] = Convert.ToString(objds.Tables[0].Rows[0]["Status"]);
                ViewState["lblType"] = Convert.ToString(objds.Tables[0].Rows[0]["Type"]);
                ViewState["LeaveTypeId"] = Convert.ToString(objds.Tables[0].Rows[0]["LeaveType_Id"]);
                ViewState["LeaveFromDate"] = Convert.ToString(objds.Tables[0].Rows[0]["Leave_FromDate"]);
                ViewState["LeaveToDate"] = Convert.ToString(objds.Tables[0].Rows[0]["Leave_ToDate"]);
                ViewState["IsBorrow"] = Convert.ToString(objds.Tables[0].Rows[0]["IsBorrow"]);
                ViewState["NumberOfDays"] = Convert.ToString(objds.Tables[0].Rows[0]["NumberOfDays"]);
                ViewState["Application_Date"] = Convert.ToString(objds.Tables[0].Rows[0]["Leave_ApplicationDate"]);
                ViewState["Leave_Reason"] = Convert.ToString(objds.Tables[0].Rows[0]["Reason"]);
                ViewState["Leave_Type"] = Convert.ToString(objds.Tables[0].Rows[0]["LeaveType"]);
                ViewState["From_session"] = Convert.ToString(objds.Tables[0].Rows[0]["Leave_SessionFrom"]);
                ViewState["To_session"] = Convert.ToString(objds.Tables[0].Rows[0]["Leave_SessionTo"]);
                ViewState["isWFH"] = Convert.ToString(objds.Tables[0].Rows[0]["isWFH"]);
            }
        }
    }
    #endregion

    #region Alert Message

    /// <summary>
    /// Shows the localized deleted message and then moves the browser to the leave application
    /// list.
    /// </summary>
    private void DeleteAlertMessage()
    {
        string strScript = "";

        strScript += "<script language='javascript'>";
        strScript += "alert('" + rm.GetString("Alert_LeaveApplicationDeleted", ci) + "');";
        // location.replace swaps the current history entry, so Back does not return to the page of
        // the deleted application. The path is relative to the current page's folder.
        strScript += "location.replace('Transactions/TA_UI_Transactions_LeaveApplication.aspx');";
        strScript += "</script>";

        Page.RegisterStartupScript("AlertLDel65507866", strScript);
    }

    #endregion

    /// <summary>
    /// Fills the employee name, code, level, LevelID and the three email address fields from the
    /// first row of the employee details. With no row, all of them keep their earlier values.
    /// </summary>
    private void GetEmployeeDetails(int EmpID)
    {

        DataSet objDataset = new DataSet();

        objDataset = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(EmpID));

        // Only Tables[0] is read. A null LevelID value makes Convert.ToInt32 return 0.
        if (objDataset.Tables[0].Rows.Count > 0)
        {
            strEmpFirstName = Convert.ToString(objDataset.Tables[0].Rows[0]["Employee_FirstName"]);
            strEmpLastName = Convert.ToString(objDataset.Tables[0].Rows[0]["Employee_LastName"]);
            strEmployeeCodeId = Convert.ToString(objDataset.Tables[0].Rows[0]["Employee_Code_Id"]);
            strEmployeeName = strEmpFirstName + " " + strEmpLastName;

            strlevelName = Convert.ToString(objDataset.Tables[0].Rows[0]["levelName"]);

            strEmployeeEmailId = Convert.ToString(objDataset.Tables[0].Rows[0]["EmailID"]);
            strEmailIdSanctioningAuthority = Convert.ToString(objDataset.Tables[0].Rows[0]["ApprovalAuthorityEmailID"]);
            strEmailIdReportingTo = Convert.ToString(objDataset.Tables[0].Rows[0]["ReportingToEmailID"]);
            LevelID = Convert.ToInt32(objDataset.Tables[0].Rows[0]["LevelID"]);
        }

    }
}
