/*
 * Imports on-duty records from an uploaded CSV file, checks each row against employee,
 * active-year, payroll-lock, joining-date and shift data, and passes the valid set to a stored
 * procedure as XML. The page also sends on-duty notification mail, serves the import template,
 * works out approval status and sets time-zone details for an employee. The upload handler saves
 * the file under Uploads and picks the short ("N") or full ("Y") column layout from the session
 * package id. It then calls the import method and shows either a success alert or the returned
 * invalid rows, and always deletes the saved file. The import method uses the page's text boxes as
 * per-row working fields. It shares the aFile stream with the handler and the alert helper, and
 * both of them dispose it.
 */
using System;
using Base;
using System.Data;
using System.Web.Configuration;
using System.Globalization;
using System.IO;

public partial class Transactions_TA_UI_Transactions_OnDutyAdd : BasePage, System.Web.SessionState.IRequiresSessionState
{
    #region Fields

    string strScript = "";
    /// <summary>
    /// Set to "Y" during import once a row has both a joining date and a converted from date.
    /// </summary>
    string strIsINPunchPresent = "N";
    string strRowValue = "";
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    ManualEntryEventData objManualEntry = new ManualEntryEventData();
    SMSNotification objsms = new SMSNotification();
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    EntranceEventData objEntrance = new EntranceEventData();
    ShiftAllocationEvendata objShiftAllocation = new ShiftAllocationEvendata();
    EmployeeEventData objEmployee = new EmployeeEventData();
    cls_Master_Transportation objRoute = new cls_Master_Transportation();
    ShiftExchangeEventData objShiftExchange = new ShiftExchangeEventData();
    cls_Common objCommon = new cls_Common();
    ShiftEvenData objShift = new ShiftEvenData();
    DiscrepancyEventData objDis = new DiscrepancyEventData();
    LeaveApplicationEventData objLeave = new LeaveApplicationEventData();
    PunchTypesEventdata objPunchTypes = new PunchTypesEventdata();
    HolidayEventData objHolidayEventData = new HolidayEventData();
    MonthClosureEventData objMonthClosure = new MonthClosureEventData();
    DataSet ds = new DataSet();
    DateTime dttShiftIn = new DateTime();
    DateTime dttShiftOut = new DateTime();
    bool blnCheckSMS = true;
    string strEmployeeEmailId = string.Empty;
    /// <summary>
    /// Compared with "HH:mm" when the employee code changes, to choose 24-hour or 12-hour display
    /// of the entry time.
    /// </summary>
    string TimeFormat = string.Empty;
    /// <summary>
    /// Filled by SendMail from the session time format and used to format the from and to times in
    /// the mail body.
    /// </summary>
    string TimeFormatMail = string.Empty;
    string gstrEmployeeIds = string.Empty;
    string gstrUserGroupName = string.Empty;
    string gstrDOJValidation = string.Empty;
    string gstrPermissionValidation = string.Empty;
    string gstrShiftValidation = string.Empty;
    string strEmployeeIds = string.Empty;
    string strEmailIdSanctioningAuthority = string.Empty;
    string strEmailIdReportingTo = string.Empty;
    string strEmployeeName = string.Empty;
    string onDuty = string.Empty;
    /// <summary>
    /// Cleared by SendMail when no mail template exists or anything in building or sending the mail
    /// throws.
    /// </summary>
    bool blnCheckEmail = true;
    /// <summary>
    /// Hold the parsed start and end date-times of the row being imported; strIn and strOut hold
    /// the joined date and time text they are parsed from.
    /// </summary>
    DateTime dtmIn = new DateTime();
    DateTime dtmOut = new DateTime();
    string strIn = string.Empty;
    string strOut = string.Empty;
    /// <summary>
    /// Holds the table returned by the import: either the invalid rows to show in the grid or the
    /// procedure's result on success.
    /// </summary>
    DataTable dtOndutyRecords = new DataTable();
    string strManualTimeEntryStatus = "Pending";
    #endregion Fields

    #region Methods

    /// <summary>
    /// To send the notification email
    /// </summary>
    /// <param name="OnDutyID"></param>
    /// <param name="LevelID"></param>
    /// <param name="strEmployeeEmailId"></param>
    /// <param name="ToMailId"></param>
    /// <param name="SanctionMailId"></param>
    /// <param name="OndutyType"></param>
    /// <param name="FromDate"></param>
    /// <param name="FromTime"></param>
    /// <param name="ToDate"></param>
    /// <param name="ToTime"></param>
    /// <param name="ApplicationDate"></param>
    /// <param name="EmployeeName"></param>
    /// <param name="Employee_Code_Id"></param>
    /// <param name="strReason"></param>
    /// <param name="strlevelName"></param>
    /// <param name="OndutyStatus"></param>
    /// <param name="Levelname"></param>
    private void SendMail(int OnDutyID, int LevelID, string strEmployeeEmailId, string ToMailId, string SanctionMailId, string OndutyType, string FromDate, string FromTime, string ToDate, string ToTime, string ApplicationDate, string EmployeeName, string Employee_Code_Id, string strReason, string strlevelName, string OndutyStatus, string Levelname)
    {
        string strCCID = string.Empty;

        // The whole message is built before it is sent, and every exception in the try only clears
        // blnCheckEmail. This covers a bad address, a missing setting and an unparsable time, so
        // no error reaches the caller.
        System.Net.Mail.MailMessage objMail = new System.Net.Mail.MailMessage();
        try
        {
            string strFormat;
            DataTable dtbl = new DataTable();
            string strLeaveApplicationForm = "Onduty Application From";
            // The template row is found by its literal form name, and its ScriptText column is the
            // body whose <<...>> placeholders are replaced below.
            dtbl = objLeaveApplicationEventData.GetEmailScripts(strLeaveApplicationForm);
            if (dtbl.Rows.Count > 0)
            {
                strFormat = Convert.ToString(dtbl.Rows[0]["ScriptText"]);
                // The sender comes from the FromId app setting; a missing setting makes
                // MailAddress throw, which lands in the catch.
                objMail.From = new System.Net.Mail.MailAddress(System.Configuration.ConfigurationManager.AppSettings.Get("FromId"));
                string strFromID = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings.Get("FromId"));
                objMail.To.Add(new System.Net.Mail.MailAddress(ToMailId));
                // The applicant is copied only when an address is supplied, because an empty
                // string would make MailAddress throw.
                if (strEmployeeEmailId != string.Empty)
                {
                    objMail.CC.Add(new System.Net.Mail.MailAddress(strEmployeeEmailId));
                }


                // Only an exact "HH:mm" session value gives 24-hour times; any other value,
                // including a missing one, falls back to "hh:mm tt".
                this.TimeFormatMail = Convert.ToString(Session["ITimeFormat"]);
                if (this.TimeFormatMail == "HH:mm")
                {
                    this.TimeFormatMail = "HH:mm";
                }
                else
                {
                    this.TimeFormatMail = "hh:mm tt";
                }

                // The subject joins the localized form title, application date, employee code and
                // name, level name and status with " - " and " | " separators.
                objMail.Subject = rm.GetString("email_OndutyApplicationForm", ci) + " - " + ApplicationDate + " | " + Employee_Code_Id + " - " + EmployeeName + " | " + strlevelName + " - " + OndutyStatus;
                objMail.Body = strFormat.Replace("<<lblOndutyForm>>", rm.GetString("email_OndutyApplicationForm", ci));
                objMail.Body = objMail.Body.Replace("<<ltr_rtl>>", rm.GetString("Direction", ci));
                objMail.Body = objMail.Body.Replace("<<lblEmployeeID>>", rm.GetString("email_EmployeeId", ci));
                objMail.Body = objMail.Body.Replace("<<EmployeeID>>", Employee_Code_Id);
                objMail.Body = objMail.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
                objMail.Body = objMail.Body.Replace("<<EmployeeName>>", EmployeeName);

                // The department label is a fixed English word, unlike the other labels, which
                // come from the resource manager for the current culture.
                objMail.Body = objMail.Body.Replace("<<lbldepartment>>", "Department");
                objMail.Body = objMail.Body.Replace("<<department>>", Levelname);


                objMail.Body = objMail.Body.Replace("<<lblApplicationDate>>", rm.GetString("ODEntry_ODEntryDate", ci));
                objMail.Body = objMail.Body.Replace("<<ApplicationDate>>", ApplicationDate);

                objMail.Body = objMail.Body.Replace("<<lblODDate>>", rm.GetString("OnDutyDate", ci));

                objMail.Body = objMail.Body.Replace("<<lblFromDate>>", rm.GetString("email_FromDate", ci));
                // The time text must parse with Convert.ToDateTime; for example, FromTime "14:30"
                // with "hh:mm tt" is appended after the date as "02:30 PM".
                objMail.Body = objMail.Body.Replace("<<FromDate>>", FromDate + " " + Convert.ToDateTime(FromTime).ToString(this.TimeFormatMail));
                objMail.Body = objMail.Body.Replace("<<lblToDate>>", rm.GetString("email_ToDate", ci));
                objMail.Body = objMail.Body.Replace("<<ToDate>>", ToDate + " " + Convert.ToDateTime(ToTime).ToString(this.TimeFormatMail));
                objMail.Body = objMail.Body.Replace("<<lblStatus>>", rm.GetString("email_Status", ci));
                objMail.Body = objMail.Body.Replace("<<Status>>", OndutyStatus);
                objMail.Body = objMail.Body.Replace("<<lblReason>>", rm.GetString("email_Reason", ci));
                objMail.Body = objMail.Body.Replace("<<Reason>>", strReason);

                // Only forwarded or pending applications get an approval link: HostServerURL plus
                // ODID, LevelId, Status, ApprovalType=Onduty and the session parent level id. For
                // any other status the anchor markup is removed, which only matches when the
                // template holds exactly that string.
                if (OndutyStatus == "Forwarded" || OndutyStatus == "Pending")
                {
                    objMail.Body = objMail.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"]) + "?ODID=" + Convert.ToString(OnDutyID) + "&LevelId=" + LevelID + "&Status=" + OndutyStatus + "&ApprovalType=Onduty&ParentID=" + Convert.ToString(Session["parentLevelId"]));
                }
                else
                {
                    string refLinkData = "<font face=\"Arial\" size=\"2\"><a href=\"<<LinkData>>\">Click here for approval </a></font>";
                    objMail.Body = objMail.Body.Replace(refLinkData, string.Empty);
                }
                // Sending goes through the shared cls_Common helper; a failure there is caught
                // below like any other.
                objCommon.SendMail(objMail);
            }
            else
            {
                // Without a template no mail is built, and the flag records that no mail went out.
                blnCheckEmail = false;
            }
        }
        catch (Exception)
        {
            blnCheckEmail = false;
        }
    }

    /// <summary>
    /// To upload the onduty records using import file
    /// </summary>
    /// <param name="fileInfo"></param>
    /// <param name="IsProduct"></param>
    /// <returns></returns>
    private DataTable ImportOndutyEntryCSV(FileInfo fileInfo, string IsProduct)
    {
        // Dates in the import are always read as dd-MMM-yyyy, whatever date format the user works
        // with; the value is set again for every row.
        gstrDateFormat = "dd-MMM-yyyy";

        string[] lines;
        char[] delimiterChars = { ',', ';' };
        DataSet oneCSVDataset = new DataSet("Onduty");
        DataTable oneCSVTable = oneCSVDataset.Tables.Add("Data");
        // aFile is a page field so that the upload handler's finally block and commonAlertMessage
        // can dispose it on every exit path. FileMode.Open throws if the saved file is missing.
        aFile = new FileStream(fileInfo.FullName.ToString(), FileMode.Open);
        StreamReader sr = new StreamReader(aFile);

        // The first line is the header. An empty file gives null here, so Split throws and the
        // upload handler shows the exception text.
        string strline = sr.ReadLine();

        // Comma and semicolon both split fields and quotes are not honoured, so neither character
        // may appear inside a value.
        lines = strline.Split(delimiterChars);
        int columnCount = lines.Length;

        for (int j = 0; j <= lines.GetUpperBound(0); j++)
        {
            // Header names are normalised by removing quotes, asterisks and spaces and cutting at
            // the first "(". For example, "Employee Id*(Code)" becomes "EmployeeId". The filters
            // below depend on names such as EmployeeId, Date, FromDate, ToDate, FromTime and
            // ToTime, and two headers that normalise to the same name make Columns.Add throw.
            oneCSVTable.Columns.Add(lines[j].Trim().Replace("\"", "").Replace("*", "").Replace(" ", "").Split('(')[0]);
        }
        // Bookkeeping columns are added after the data columns, so data fields keep the positions
        // 0 to n-1 that are read by index later. A flag of 1 marks a row still valid and 0 marks
        // an invalid one.
        oneCSVTable.Columns.Add("flag", typeof(int));
        oneCSVTable.Columns.Add("Errormessage", typeof(string));
        oneCSVTable.Columns.Add("recordNumber", typeof(int));
        oneCSVTable.Columns.Add("ShiftID", typeof(int));
        oneCSVTable.Columns.Add("Userid", typeof(double));
        oneCSVTable.Columns.Add("Status", typeof(string));
        strline = sr.ReadLine();

        // The header counts as record 1, so the first data row is numbered 2, which matches its
        // line in the file.
        int intRecordNumber = 1;
        while (strline != null)
        {
            intRecordNumber += 1;
            lines = strline.Split(delimiterChars);
            gstrDateFormat = "dd-MMM-yyyy";
            //Check for separator
            if (lines.Length > columnCount)
            {
                Message(rm.GetString("Alert_Commashouldnotbeusedinanyofthedata", ci));
                sr.Dispose();
                aFile.Dispose();
                return null;
            }
            // A line with one field or none, including a blank line, also stops the whole import
            // with null.
            if (lines.Length <= 1)
            {
                Message(rm.GetString("ImportFiles_Separation", ci));
                sr.Dispose();
                aFile.Dispose();
                return null;
            }


            DataRow dr = oneCSVTable.NewRow();
            // A line with fewer fields than the header leaves the rest of its columns DBNull,
            // which the IS NULL checks below catch.
            for (int i = 0; i <= lines.GetUpperBound(0); i++)
            {
                dr[i] = lines[i].Trim().Replace("\"", "");
            }
            dr["recordNumber"] = intRecordNumber;
            dr["flag"] = 1;
            dr["Errormessage"] = "";
            // Each row is stamped with the importing user's id for the procedure.
            dr["Userid"] = gintUserId;


            oneCSVTable.Rows.Add(dr);
            strline = sr.ReadLine();
        }
        sr.Dispose();
        aFile.Dispose();

        // To check whether atleast one record is available in given file for import
        if (oneCSVDataset.Tables[0].Rows.Count == 0)
        {
            // A file with a header and no data rows is rejected here before any field checks.
            Message(rm.GetString("Alert_ThereisnorecordintheImportfile", ci));
            sr.Dispose();
            aFile.Dispose();
            return null;
        }
        // To verify Empty Employee ID records
        DataRow[] drEmpty = oneCSVDataset.Tables[0].Select("EmployeeId IS NULL OR EmployeeId = ''");
        if (drEmpty.Length > 0)
        {
            foreach (DataRow dr in drEmpty)
            {
                dr["flag"] = 0;
                dr["Errormessage"] = rm.GetString("Alert_PleasefillEmployeeCodeforallemployees", ci);
            }
        }
        // To verify empty from date records
        DataRow[] drEmptyInDate;
        // The short layout names its date column Date and checks only rows still valid; the full
        // layout checks FromDate on every row.
        if (IsProduct == "N")
        {
            drEmptyInDate = oneCSVDataset.Tables[0].Select("(Date IS NULL OR Date = '') and flag='1'");
        }
        else
        {
            drEmptyInDate = oneCSVDataset.Tables[0].Select("(FromDate IS NULL OR FromDate = '')");
        }
        if (drEmptyInDate.Length > 0)
        {
            foreach (DataRow dr in drEmptyInDate)
            {
                dr["flag"] = 0;
                // Messages build up with ";" between them, so a row with no code and no date reads
                // "<code message>;Please fill from date for all employees in correct format".
                dr["Errormessage"] = Convert.ToString(dr["Errormessage"]) != "" ? Convert.ToString(dr["Errormessage"]) + ";Please fill from date for all employees in correct format" : "Please fill from date for all employees in correct format";
            }
        }

        // The full layout also requires the to date, start time and end time.
        if (IsProduct == "Y")
        {
            //// To verify empty to date records
            DataRow[] drEmptyOutDate = oneCSVDataset.Tables[0].Select("(ToDate IS NULL OR ToDate = '')");
            if (drEmptyOutDate.Length > 0)
            {
                foreach (DataRow dr in drEmptyOutDate)
                {
                    dr["flag"] = 0;
                    dr["Errormessage"] = Convert.ToString(dr["Errormessage"]) != "" ? Convert.ToString(dr["Errormessage"]) + ";Please fill to date for all employees in correct format" : "Please fill to date for all employees in correct format";
                }
            }

            //// To verify empty start time records
            DataRow[] drEmptyStartTime = oneCSVDataset.Tables[0].Select("(FromTime IS NULL OR FromTime = '')");
            if (drEmptyStartTime.Length > 0)
            {
                foreach (DataRow dr in drEmptyStartTime)
                {
                    dr["flag"] = 0;
                    dr["Errormessage"] = Convert.ToString(dr["Errormessage"]) != "" ? Convert.ToString(dr["Errormessage"]) + ";Please fill to date for all employees in correct format" : "Please fill to date for all employees in correct format";
                }
            }

            ////To verify empty end time records
            DataRow[] drEmptyEndTime = oneCSVDataset.Tables[0].Select("(ToTime IS NULL OR ToTime = '')");
            if (drEmptyEndTime.Length > 0)
            {
                foreach (DataRow dr in drEmptyEndTime)
                {
                    dr["flag"] = 0;
                    dr["Errormessage"] = Convert.ToString(dr["Errormessage"]) != "" ? Convert.ToString(dr["Errormessage"]) + ";Please fill to date for all employees in correct format" : "Please fill to date for all employees in correct format";
                }
            }
        }

        //To Get the Invalid records
        oneCSVDataset.Tables[0].DefaultView.RowFilter = "flag=0";
        // If any row failed the blank-field checks, only the invalid rows are returned, and no
        // database lookups or later checks run.
        if (oneCSVDataset.Tables[0].DefaultView.Count > 0)
        {
            return oneCSVDataset.Tables[0].DefaultView.ToTable();
        }
        // To check Employee entry exists in database employees
        oneCSVDataset.Tables[0].DefaultView.RowFilter = "flag='1'";
        // The second pass checks only rows that passed the blank-field checks, one database round
        // of lookups per row.
        foreach (DataRowView drv in oneCSVDataset.Tables[0].DefaultView)
        {
            DataSet dsAllowedEmployee = new DataSet();

            // Fields are read by position: 0 is the employee code and 1 the from date. In the
            // short layout 3 is the reason; in the full layout 2, 3, 4 and 5 are from time, to
            // date, to time and reason. In the short layout the time and to-date boxes are not
            // filled from the row.
            string strEmpEncodedID = drv[0].ToString();
            txt_EmployeeId.Text = drv[0].ToString();
            txt_InDate.Text = Convert.ToString(drv[1]).Replace("'", "");
            if (IsProduct == "N")
            {
                txt_Reason.Text = drv[3].ToString();
            }
            else
            {
                txt_ShiftIn.Text = drv[2].ToString();
                txt_OutDate.Text = Convert.ToString(drv[3]).Replace("'", "");
                txt_ShiftOut.Text = drv[4].ToString();
                txt_Reason.Text = drv[5].ToString();
            }
            string strInDate = "";
            string strOutDate = "";
            Rpt_Common objRptCommon;
            objRptCommon = new Rpt_Common();
            string strNodesfilteringUnit;
            // getNodes with the session LevelRights gives the organisation nodes the user may act
            // on. SelectEmpName then finds the code only within those nodes and the user's group
            // and grade.
            strNodesfilteringUnit = objRptCommon.getNodes(Convert.ToInt32(0), Convert.ToString(Session["LevelRights"]));
            dsAllowedEmployee = objManualEntry.SelectEmpName(Convert.ToInt32(Session["EmpAutoId"]), strEmpEncodedID, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), strNodesfilteringUnit, Convert.ToInt32(0), "");
            if (dsAllowedEmployee != null && dsAllowedEmployee.Tables[0].Rows.Count == 0)
            {
                drv["flag"] = 0;
                drv["Errormessage"] = "Invalid Employee id / You are not eligible to apply onduty for this employee.";
            }
            try
            {
                // On a conversion failure strInDate stays empty, which skips the year, time and
                // lock checks below and the joining-date check later.
                strInDate = objCommon.DateConvertion(gstrDateFormat, txt_InDate.Text);

            }
            catch
            {
                drv["flag"] = 0;
                drv["Errormessage"] = Convert.ToString(drv["Errormessage"]) != "" ? Convert.ToString(drv["Errormessage"]) + ";From Date - Invalid Date Format" : "From Date - Invalid Date Format";
            }

            if (IsProduct == "Y")
            {
                try
                {
                    strOutDate = objCommon.DateConvertion(gstrDateFormat, txt_OutDate.Text);
                }
                catch
                {
                    drv["flag"] = 0;
                    drv["Errormessage"] = Convert.ToString(drv["Errormessage"]) != "" ? Convert.ToString(drv["Errormessage"]) + ";To Date - Invalid Date Format" : "To Date - Invalid Date Format";
                }
            }

            DateTime StartDate = new DateTime();
            DateTime EndDate = new DateTime();
            DataSet dsYeaSettings = new DataSet();
            // The active year is fetched for every row. A missing FromDate or ToDate leaves that
            // bound at DateTime's minimum value, and its id is kept in ViewState.
            dsYeaSettings = objCommon.GetYearsetting();
            if ((dsYeaSettings != null) && (dsYeaSettings.Tables[0].Rows.Count > 0))
            {
                if (dsYeaSettings.Tables[0].Rows[0]["FromDate"] != DBNull.Value)
                {
                    StartDate = DateTime.Parse(dsYeaSettings.Tables[0].Rows[0]["FromDate"].ToString());
                }
                if (dsYeaSettings.Tables[0].Rows[0]["ToDate"] != DBNull.Value)
                {
                    EndDate = DateTime.Parse(dsYeaSettings.Tables[0].Rows[0]["ToDate"].ToString());
                }
                ViewState["YearSettings_Id"] = dsYeaSettings.Tables[0].Rows[0]["YearSettings_Id"].ToString();
            }

            // The latest payroll closure date bounds which dates ordinary users may import; an
            // empty string means no closure has been recorded.
            string strLockDate = objManualEntry.SelectMaxPayrollClosureDate();

            if (txt_InDate.Text != string.Empty && strInDate != string.Empty)
            {
                DateTime InDate = DateTime.Parse(strInDate);
                // The from date must lie within the active year, with both ends included.
                if (!((StartDate <= InDate) && (InDate <= EndDate)))
                {
                    string strmsg = rm.GetString("Msg_ActiveYear", ci);
                    drv["flag"] = 0;
                    drv["Errormessage"] = Convert.ToString(drv["Errormessage"]) != "" ? Convert.ToString(drv["Errormessage"]) + ";" + strmsg : strmsg;

                }

                // The date and time texts are joined with a space and parsed with DateTime.Parse
                // in the current culture.
                strIn = strInDate + " " + txt_ShiftIn.Text;
                try
                {
                    dtmIn = DateTime.Parse(strIn);
                }
                catch
                {
                    drv["flag"] = 0;
                    // This and the out-time message replace any earlier messages on the row
                    // instead of appending to them.
                    drv["Errormessage"] = "InTime - Invalid Time Format.";
                }
                strOut = strOutDate + " " + txt_ShiftOut.Text;
                try
                {
                    dtmOut = DateTime.Parse(strOut);
                }
                catch
                {
                    drv["flag"] = 0;
                    drv["Errormessage"] = "OutTime - Invalid Time Format.";
                }
                // The length is checked only when out is later than in and all four fields are
                // filled. For example, in at 08:00 and out at 09:00 the next day is 25 hours and
                // is flagged, while exactly 24 hours passes.
                if ((dtmOut > dtmIn) && txt_InDate.Text != "" && txt_ShiftIn.Text != "" && txt_OutDate.Text != "" && txt_ShiftOut.Text != "")
                {
                    TimeSpan objTs;
                    objTs = dtmOut.Subtract(dtmIn);

                    double strHrs = objTs.TotalHours;
                    if (strHrs > 24)
                    {
                        drv["flag"] = 0;
                        drv["Errormessage"] = rm.GetString("Msg_DiffBetInandOutTime", ci);
                    }
                    else if (strHrs < 0)
                    {
                        drv["Errormessage"] = rm.GetString("Msg_InDatetimeGreater", ci);
                    }
                }
                // Users outside the SuperAdmin group may not import a from date on or before the
                // payroll closure date.
                if (gstrUserGroupName != "SuperAdmin" & strLockDate != "")
                {
                    DateTime InDate1 = DateTime.Parse(strLockDate);
                    if (InDate <= InDate1)
                    {
                        string strLockdate = rm.GetString("Msg_InDateProcessed", ci);

                        drv["flag"] = 0;
                        drv["Errormessage"] = Convert.ToString(drv["Errormessage"]) != "" ? Convert.ToString(drv["Errormessage"]) + ";" + strLockdate : strLockdate;

                    }
                }
            }

            // To verify Existing In Employee_Id
            DataSet Employee = new DataSet();
            // The code must belong to an active employee. When it does, the approval status for
            // that employee is stored in the row's Status column for the procedure.
            Employee = objManualEntry.getEmployeeAutoIdForImport(txt_EmployeeId.Text);
            if (Employee.Tables[0].Rows.Count == 0)
            {
                string strEmpPresent = "Unable to Upload.Employee ID - " + txt_EmployeeId.Text + " is not Active Status ";
                drv["flag"] = 0;
                drv["Errormessage"] = Convert.ToString(drv["Errormessage"]) != "" ? Convert.ToString(drv["Errormessage"]) + ";" + strEmpPresent : strEmpPresent;
            }
            else
            {
                int empId = Convert.ToInt32(Employee.Tables[0].Rows[0]["Employee_Id"]);
                string status = getStatus(empId);
                drv["Status"] = status;
            }
            string strInDatetimeVal = string.Empty;

            DataSet dsEmployeeDOJ = new DataSet();
            // The joining date is read only for a single employee ("S") matching the code; a
            // missing or null date skips the checks below.
            dsEmployeeDOJ = objEmployee.GetEmployeeDateOfJoining(txt_EmployeeId.Text, "", "", "S");
            if (dsEmployeeDOJ.Tables[0].Rows.Count > 0)
            {
                if (dsEmployeeDOJ.Tables[0].Rows[0]["DateOfJoining"] != DBNull.Value)
                {
                    strInDatetimeVal = dsEmployeeDOJ.Tables[0].Rows[0]["DateOfJoining"].ToString();
                }
            }

            if (strInDatetimeVal != string.Empty)
            {
                DateTime dateofjoing = DateTime.Parse(strInDatetimeVal);
                if (strInDate != string.Empty)
                {
                    strIsINPunchPresent = "Y";
                    DateTime InDateVal = DateTime.Parse(strInDate);
                    // An on-duty date before the joining date is rejected.
                    if (InDateVal < dateofjoing)
                    {
                        string DOJValidation = rm.GetString("Msg_IndateGreaterThanEmpDOJ", ci);
                        drv["flag"] = 0;
                        drv["Errormessage"] = Convert.ToString(drv["Errormessage"]) != "" ? Convert.ToString(drv["Errormessage"]) + ";" + DOJValidation : DOJValidation;
                    }
                    // The short layout also needs a shift on that date: SelectShiftId returns 0
                    // when none is allocated. Otherwise the shift id is kept on the row, and an
                    // existing on-duty entry for that shift and date marks a duplicate.
                    if (IsProduct == "N")
                    {
                        intShiftId = objShiftExchange.SelectShiftId(strEmpEncodedID, InDateVal.Year.ToString(), InDateVal.Month.ToString(), InDateVal.Day.ToString());
                        if (intShiftId == 0)
                        {
                            string ManualTimeEntry = rm.GetString("Msg_ManualTimeEntry", ci);
                            drv["flag"] = 0;
                            drv["Errormessage"] = Convert.ToString(drv["Errormessage"]) != "" ? Convert.ToString(drv["Errormessage"]) + ";" + ManualTimeEntry : ManualTimeEntry;
                        }
                        else
                        {
                            drv["ShiftID"] = intShiftId;
                            count = objManualEntry.CheckManualODEntry(txt_EmployeeId.Text, intShiftId, strInDate);
                            if (count > 0)
                            {
                                drv["flag"] = 0;
                                drv["Errormessage"] = Convert.ToString(drv["Errormessage"]) != "" ? Convert.ToString(drv["Errormessage"]) + ";Onduty entry already available for " + strInDate : "Onduty entry already available for " + strInDate;
                            }
                        }
                    }
                }
            }


        }

        //To Get the invalid records
        oneCSVDataset.Tables[0].DefaultView.RowFilter = "flag=0";
        // Any row flagged in the second pass makes the method return all invalid rows and import
        // nothing.
        if (oneCSVDataset.Tables[0].DefaultView.Count > 0)
        {
            return oneCSVDataset.Tables[0].DefaultView.ToTable();
        }
        else
        {
            //To Get the Valid Records
            StringWriter dsSwriter = new StringWriter();
            // Valid rows are written to XML and sent to the procedure for the chosen layout,
            // together with the session employee id and user group. The procedure's result table
            // goes back to the caller, which reads a "message" column as success.
            oneCSVDataset.Tables[0].DefaultView.RowFilter = "flag=1";
            oneCSVDataset.Tables[0].DefaultView.ToTable().WriteXml(dsSwriter);
            {
                string strdataset = Convert.ToString(dsSwriter);
                aFile.Dispose();
                return objManualEntry.ImportOndutyData(strdataset, IsProduct == "N" ? "Proc_ImportOndutyEntry_Nordanix" : "Proc_TA_ImportOndutyData", Convert.ToString(Session["EmpAutoID"]), Convert.ToString(Session["UserGroupName"]));

            }
        }
    }
    #endregion Methods

    #region Events


    /// <summary>
    /// To upload onduty records from the import file and validate data also
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Upload_Click(object sender, EventArgs e)
    {
        try
        {
            if (fup_ShiftImport.HasFile)
            {
                // Any directory part after the last backslash is dropped, so the file is saved
                // straight into Uploads under its own name.
                string strFileName = Path.GetFileName(fup_ShiftImport.FileName.Substring(fup_ShiftImport.FileName.LastIndexOf("\\") + 1));
                string strExtension = Path.GetExtension(strFileName);
                // The extension check is case-sensitive, so ".CSV" is rejected with the
                // not-a-valid-file alert.
                if (strExtension == ".csv")
                {
                    string FolderPath = Server.MapPath("Uploads");
                    FileInfo fileInfo = new FileInfo(FolderPath + "\\" + strFileName);
                    fup_ShiftImport.SaveAs(FolderPath + "\\" + strFileName);
                    // Matching the posted length against the saved file's length confirms the
                    // whole upload was written before it is read.
                    if (fup_ShiftImport.PostedFile.ContentLength == fileInfo.Length)
                    {
                        if (strExtension == ".csv")
                        {
                            // Package id "155" selects the short layout; an empty or any other
                            // value selects the full layout.
                            if (Convert.ToString(Session["packageID"]) != "")
                            {
                                if ((Convert.ToString(Session["packageID"]) == "155"))
                                {
                                    dtOndutyRecords = ImportOndutyEntryCSV(fileInfo, "N");
                                }
                                else
                                {
                                    dtOndutyRecords = ImportOndutyEntryCSV(fileInfo, "Y");

                                }
                            }
                            else
                            {
                                dtOndutyRecords = ImportOndutyEntryCSV(fileInfo, "Y");
                            }
                            // Null means the import has already shown its own alert. A "message"
                            // column marks the procedure's success result, so the grid is cleared.
                            if (dtOndutyRecords != null && dtOndutyRecords.Rows.Count > 0)
                            {
                                if (dtOndutyRecords.Columns.Contains("message"))
                                {
                                    grvImportDetails.DataSource = null;
                                    grvImportDetails.DataBind();
                                    commonAlertMessage("Onduty Data Imported Successfully");
                                    return;
                                }
                                grdControl.Style.Add("display", "");
                                // Otherwise the table holds invalid rows. Their count and the rows
                                // are shown and kept in ViewState so the remove link can clear
                                // them; a table with neither id column shows nothing.
                                if (dtOndutyRecords.Columns.Contains("EmployeeId") || dtOndutyRecords.Columns.Contains("Employee_Id"))
                                {
                                    this.lblInvalidDataCount.Text = "Total Invalid Record(s): " + Convert.ToString(dtOndutyRecords.Rows.Count);
                                    grvImportDetails.DataSource = dtOndutyRecords;
                                    grvImportDetails.DataBind();
                                    commonAlertMessage("Some invalid data found in the imported file,please Correct it first and then import the file once again");
                                    ViewState["OndutyRecords"] = dtOndutyRecords;
                                }
                             
                            }

                        }
                    }
                    else
                    {
                        commonAlertMessage(rm.GetString("Alert_ErrorinImportingEmployee", ci));
                    }
                }
                else
                {
                    commonAlertMessage(rm.GetString("Alert_TheUploadedfileisnotExcelfile", ci));

                }
            }
            else
            {
                commonAlertMessage(rm.GetString("Alert_Youhavenotspecifiedafile", ci));
            }

        }

        catch (Exception ex)
        {
            string exmessage = Convert.ToString(ex.Message);
            // Line breaks are removed so the exception text fits in a single alert.
            commonAlertMessage(exmessage.Replace("\r", "").Replace("\n", ""));

        }
        finally
        {
            // The saved upload is deleted whether the import succeeded or failed, and errors from
            // the delete are ignored.
            try
            {
                if (fup_ShiftImport.HasFile)
                {
                    string Importpath = Convert.ToString(Server.MapPath("Uploads")) + "\\" + Path.GetFileName(fup_ShiftImport.FileName.Substring(fup_ShiftImport.FileName.LastIndexOf("\\") + 1));

                    System.IO.File.Delete(Importpath);
                }
            }
            catch (Exception)
            {

            }
            if (aFile != null)
            {
                aFile.Dispose();
            }
        }

    }

    /// <summary>
    /// Switches the page to the import panel, hides the manual panel, shows the message and
    /// disposes the import stream if one is open.
    /// </summary>
    private void commonAlertMessage(string alertmsg)
    {
        divImport.Style.Add("display", "block");
        divManual.Style.Add("display", "none");
        Message(alertmsg);
        if (aFile != null)
        {
            aFile.Dispose();
        }
    }
    /// <summary>
    ///  To Download import template for ondutyentry
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Template_Click(object sender, EventArgs e)
    {
        try
        {
            // Package id "155" gets its own template, and every other package gets the default
            // one.
            string fileName = Server.MapPath("Templates/OndutyImportTemplate.xls");
            if (Convert.ToString(Session["packageID"]) != "" && Convert.ToString(Session["packageID"]) == "155")
            {
                fileName = Server.MapPath("Templates/OndutyImport.xls");
            }
            if (fileName != "")
            {
                if (System.IO.File.Exists(fileName))
                {
                    // The template bytes are sent as an attachment named OndutyImport.csv with an
                    // Excel content type, whichever template was chosen; Response.End then ends
                    // the response.
                    byte[] strFileDownload = System.IO.File.ReadAllBytes(fileName);
                    Response.Clear();
                    Response.AddHeader("Content-Type", "application/Excel");
                    Response.AddHeader("Content-Disposition", "attachment;filename=OndutyImport.csv");
                    Response.BinaryWrite(strFileDownload);
                    Response.End();
                }
                else
                {
                    Message("Template file is not available in the source file,Please contact stake holders. Path : " + fileName);
                    return;
                }
            }
            else
            {
                Message("Template file is not available in the following path,Please contact stake holders. Path : " + fileName);
                return;
            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    /// <summary>
    /// To Get Onduty entry status
    /// </summary>
    /// <param name="loginempID"></param>
    /// <returns></returns>
    public string getStatus(int loginempID)
    {
        // Starts as "Pending" and stays so when the approval settings page flag is off or the
        // company has no approval settings row.
        string strStatus = "Pending";
        if (manualEntryExists == 1)
        {
            if (approvalSettingsPageExists == 1)
            {
                // The company is found from the employee id passed in, and its approval settings
                // decide whether on-duty entries need approval.
                int intCompanyId = GetCompanyId(loginempID);
                DataSet dsttA_Company_Organization_Approval;
                dsttA_Company_Organization_Approval = new DataSet();
                dsttA_Company_Organization_Approval = objShift.SelectApprovalSettings(intCompanyId);
                if ((dsttA_Company_Organization_Approval != null) && (dsttA_Company_Organization_Approval.Tables.Count > 0) && (dsttA_Company_Organization_Approval.Tables[0].Rows.Count > 0))
                {

                    // A false ODEntry setting means on-duty entries need no approval, so they are
                    // approved at once.
                    if ((Convert.ToBoolean(dsttA_Company_Organization_Approval.Tables[0].Rows[0]["ODEntry"])) == false)
                    {
                        strStatus = "Approved";
                    }
                    else
                    {
                        // Otherwise the approval helper decides the status from the logged-in
                        // user, the employee and the session ReportsBasedOn flag.
                        strStatus = objShift.GetApprovalStatus(Convert.ToInt32(Session["EmpAutoID"]), Convert.ToString(loginempID), Convert.ToBoolean(Session["ReportsBasedOn"]));
                    }
                }
            }
        }
        else
        {
            // When the manual entry flag is off, entries are treated as approved.
            strStatus = "Approved";
        }
        // An empty status from the approval helper is turned back into "Pending".
        if (strStatus != "")
        {
            return strStatus;
        }
        return "Pending";
    }

    /// <summary>
    /// Discards the stored invalid rows, unbinds the grid and hides its container.
    /// </summary>
    protected void lnkbtnRemove_Click(object sender, EventArgs e)
    {
        if (ViewState["OndutyRecords"] != null)
        {
            ViewState["OndutyRecords"] = null;
            dtOndutyRecords = null;
            grvImportDetails.DataSource = ViewState["OndutyRecords"];
            grvImportDetails.DataBind();
            grdControl.Style.Add("display", "none");

        }
    }
    protected void txt_EmployeeId_TextChanged(object sender, EventArgs e)
    {
        string strempcode = Convert.ToString(txt_EmployeeId.Text);
        org_levelsEventData objEvents = new org_levelsEventData();
        DataSet dtstimezone = new DataSet();
        // Looks up the employee's time zone. When a row is found, its id, name, description and
        // hour and minute offsets are kept in session for later pages.
        dtstimezone = objEvents.GetUTCTimeZoneEmployeeCheck(strempcode);
        int rowCount = dtstimezone.Tables[0].Rows.Count;
        if (rowCount != 0)
        {
            Session["TimezoneId"] = dtstimezone.Tables[0].Rows[0]["TimezoneId"].ToString();
            Session["TimeZoneName"] = dtstimezone.Tables[0].Rows[0]["TimeZoneName"].ToString();
            Session["TimeZoneDesc"] = dtstimezone.Tables[0].Rows[0]["TimeZoneDesc"].ToString();
            Session["HoursToBeAdded"] = dtstimezone.Tables[0].Rows[0]["HoursToBeAdded"].ToString();
            Session["MinToBeAdded"] = dtstimezone.Tables[0].Rows[0]["MinToBeAdded"].ToString();

            DateTime CountryGetDateTime = new DateTime();
            int Hours = Convert.ToInt32(dtstimezone.Tables[0].Rows[0]["HoursToBeAdded"]);
            int Min = Convert.ToInt32(dtstimezone.Tables[0].Rows[0]["MinToBeAdded"]);
            // The employee's local time comes from the server time shifted by the zone's hour and
            // minute offsets, and it is kept in ViewState.
            CountryGetDateTime = objCommon.TimezoneGetDateTime(Hours, Min);
            ViewState["CountryGetDateTime"] = CountryGetDateTime;
            if (Convert.ToString(TimeFormat) == "HH:mm")
            {
                lbl_EntryDate.Text = CountryGetDateTime.ToString(Convert.ToString(Session["MDateFormat"]) + " HH:mm");
            }
            else
            {
                lbl_EntryDate.Text = CountryGetDateTime.ToString(Convert.ToString(Session["MDateFormat"]) + " hh:mm tt");
            }
            // The local time is stored as text with the pattern "dd/MM/yyyy HH:mm:ss tt".
            Session["CurrentCountryDatetime"] = CountryGetDateTime.ToString("dd/MM/yyyy HH:mm:ss tt");

            string dateTimeString = Session["CurrentCountryDatetime"].ToString();

            DateTime dateTimeObject;

            // That text is parsed back with the same pattern in the invariant culture. On success
            // the DateTime itself is stored under CurrentCountryDatetimes.
            bool parseSuccess = DateTime.TryParseExact(dateTimeString, "dd/MM/yyyy HH:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dateTimeObject);
            if (parseSuccess)
            {
                string dateString = dateTimeObject.ToString(Convert.ToString(Session["MDateFormat"]));
                string timeString = dateTimeObject.ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
                Session["CurrentCountryDatetimes"] = dateTimeObject;
                string dateString1 = Session["CurrentCountryDatetimes"].ToString();

            }
        }
        else
        {

            // Without a time-zone row, the server's local time is shown instead.
            lbl_EntryDate.Text = DateTime.Now.ToString(Convert.ToString(Session["MDateFormat"]) + " HH:mm tt");
        }
    }
    #endregion Events
}
