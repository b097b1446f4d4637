/*
 * Supports the MyCalendar page. It includes a rights check that redirects unauthorised users,
 * redirects to the leave, permission and on-duty forms, and a dropdown of employees whose
 * calendars may be viewed. It can also e-mail the rendered calendar image to comma-separated
 * addresses. Changing the dropdown stores the chosen employee in session and asks the browser to
 * reload its calendar data. Helpers classify a permission into a shift half, build a confirm
 * prompt that posts back through btnCancel, reset leave totals in ViewState and flag
 * restricted-holiday conflicts through intInsertFlag.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Globalization;
using System.Resources;
using System.Web.Security;
using System.Data.SqlClient;
using System.Data;
using System.Web.Configuration;
using DataAccessLayer;

public partial class MyCalendar : Base.BasePage
{
    private void UserRights()
    {
        // An empty first table from the rights query means the user group lacks this page; the
        // redirect then ends the request.
        ds_Checkuser = objCheckUser.checkRights(246, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("Landing.aspx");
        }
    }
    protected void btnApply_Click(object sender, EventArgs e)
    {
        // The first checked radio button wins; with none checked, the click does nothing.
        if (rbtLeaveApplication.Checked == true)
        {
            Response.Redirect("Transactions/TA_UI_Transactions_LeaveApplicationAdd.aspx");
        }
        else if (rbtPermissionApplication.Checked == true)
        {
            Response.Redirect("Transactions/TA_UI_Transactions_LeavePermissionAdd.aspx");
        }
        else if (rbtOnduty.Checked == true)
        {

            Response.Redirect("Transactions/TA_UI_Transactions_OnDutyAdd.aspx");
        }
    }
    protected System.IO.Stream Base64ToImageStream(string base64String)
    {
        // Throws FormatException when the text is not valid Base64. The returned stream covers the
        // whole byte array and goes to the caller, which attaches it to the mail.
        byte[] imageBytes = Convert.FromBase64String(base64String);
        var aStream = new System.IO.MemoryStream(imageBytes, 0, imageBytes.Length);


        return aStream;
    }
    protected void btnSendMail_Click(object sender, EventArgs e)
    {
        EmbeddedImagesLinked();
    }

    protected void LoadEmployee()
    {
        try
        {
            DataSet ds_Employee = new DataSet();

            // Rows come for the logged-in employee (EmpAutoID); after binding, the first entry is
            // selected.
            ds_Employee = ObjEmployeeEventData.SelectUserandReporting(Convert.ToInt32(Session["EmpAutoID"]));

            ddlUser.Items.Clear();
            if (ds_Employee.Tables.Count > 0)
            {
                if (ds_Employee.Tables[0].Rows.Count > 0)
                {
                    ddlUser.DataTextField = "EmployeeName";
                    ddlUser.DataValueField = "Employee_Id";
                    ddlUser.DataSource = ds_Employee.Tables[0];
                    ddlUser.DataBind();
                    ddlUser.SelectedIndex = 0;
                }
                else
                {
                    divUserList.Style.Add("display", "none");
                }
                // Exactly one row hides both the individual-calendar item and the list. Zero rows
                // hide only the list, and no table at all hides both.
                if (ds_Employee.Tables[0].Rows.Count == 1)
                {
                    liUserMyCalenderIndividual.Style.Add("display", "none");
                    divUserList.Style.Add("display", "none");
                }
            }
            else
            {
                divUserList.Style.Add("display", "none");
                liUserMyCalenderIndividual.Style.Add("display", "none");
            }
        }
        catch (Exception ex)
        {
            throw;
        }
    }

    /// <summary>
    /// Sends the calendar image in hdnImage as an inline picture to every address in txtEmail, from
    /// a fixed sender. The first invalid address stops the send and clears the box. The result
    /// message depends on objCommon.SendMail returning "Success".
    /// </summary>
    protected void EmbeddedImagesLinked()
    {
        string[] emailTo;

        System.Net.Mail.MailMessage message = new System.Net.Mail.MailMessage();
        message.From = new System.Net.Mail.MailAddress("admin@mailer.example", "no-reply");

        string add = txtEmail.Text;
        // Empty pieces from doubled or trailing commas are skipped, but a piece of only spaces is
        // not. It trims to empty, fails the pattern and aborts the whole send. Input ending in a
        // comma therefore sends to the earlier addresses, while input ending in ", " is rejected.
        emailTo = add.Split(',');
        foreach (string emailTo1 in emailTo)
        {
            if (emailTo1.ToString() != "")
            {
                // The local part may hold letters, digits, underscore, hyphen and dot. The domain
                // is either a bracketed three-number prefix or dotted host labels, ending in a 2–4
                // letter suffix or 1–3 digits. A suffix like "info" matches; a six-letter suffix
                // does not.
                System.Text.RegularExpressions.Regex pattern = new System.Text.RegularExpressions.Regex(
                    @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" +
                    @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\" +
                    @".)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$", System.Text.RegularExpressions.RegexOptions.Singleline |
                          System.Text.RegularExpressions.RegexOptions.CultureInvariant);

                bool isValidEmail = pattern.IsMatch(emailTo1.ToString().Trim());

                if (!isValidEmail)
                {
                    Message("The email is invalid: " + emailTo1.ToString().Trim()); ;
                    this.txtEmail.Text = "";
                    return;
                }
                else
                {
                    message.To.Add(emailTo1.ToString().Trim());
                }
            }
        }



        message.Subject = "My Calendar | " + Convert.ToString(Session["user"]) + " | " + Convert.ToString(DateTime.Now.ToString("dd-MMM-yyyy"));

        // The greeting uses the session user's name when the calendar shown is the user's own, and
        // otherwise the text of the selected dropdown entry.
        string messageBody = "<b>Dear " + (Convert.ToString(Session["MyCalendarEmployeeID"]) == Convert.ToString(Session["EmpAutoID"]) ? Convert.ToString(Session["user"]) : ddlUser.SelectedItem.Text) + "</b><br/><DIV> Kindly find the below image for your my Calendar. </DIV>";


        // The cid value must equal embeddedLogo.ContentId set below, or the mail client cannot
        // resolve the inline image.
        messageBody += "<img alt=\"\" hspace=0  src=\"cid:uniqueId\" align=baseline border=0 >";

        messageBody += "<br/>Regards, <br/>TimeCheck";

        System.Net.Mail.AlternateView htmlView = System.Net.Mail.AlternateView.CreateAlternateViewFromString(messageBody, null, "text/html");

        String ofile_content = hdnImage.Value;
        // Only the octet-stream and JPEG data-URL prefixes are stripped; any other prefix stays in
        // the text and the Base64 decode throws. The image is always attached as image/jpeg.
        ofile_content = ofile_content.Replace("data:image/octet-stream;base64,", "");
        ofile_content = ofile_content.Replace("data:image/jpeg;base64,", "");
        System.IO.Stream stream = Base64ToImageStream(ofile_content);
        System.Net.Mail.LinkedResource embeddedLogo = new System.Net.Mail.LinkedResource(stream, "image/jpeg");
        embeddedLogo.ContentId = "uniqueId";
        embeddedLogo.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;

        htmlView.LinkedResources.Add(embeddedLogo);

        message.AlternateViews.Add(htmlView);

        // Any result other than "Success" shows the mail-configuration message; the address box is
        // cleared in both cases.
        string mailresult = objCommon.SendMail(message).ToString();

        if (mailresult == "Success")
        {
            Message("Mail Send Successfully");
        }
        else
        {
            Message("Mail configuration missing. Please configure the mail.");
        }
        this.txtEmail.Text = "";
    }
    protected void ddlUser_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Both session keys get the selected Employee_Id. The startup script then calls
        // ajaxGetmyCalendars with today's date in yyyy-MM-dd form, so the browser reloads calendar
        // data for that employee.
        Session["MyCalendarEmployeeID"] = ddlUser.SelectedValue.ToString();
        Session["MyCalendarEmployeeIDSelected"] = ddlUser.SelectedValue.ToString();
        string TakenDate = DateTime.Now.ToString("yyyy-MM-dd"); ;
        string script = "";
        script += "<script language='javascript'>";
        script += "ajaxGetmyCalendars('" + TakenDate + "');";
        script += "</script>";

        Page.RegisterStartupScript("CallCalendarDataLoad", script);

        lblUserNames3.Text = Convert.ToString(ddlUser.SelectedItem.Text);
        lblUserNames4.Text = Convert.ToString(ddlUser.SelectedItem.Text);

    }
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Picks the saved-with-mail or saved-without-mail message from blnCheckEmail, then registers a
    /// confirm prompt. Either answer sets PolicyExistsEmployees to 'true' or 'cancel' and clicks
    /// btnCancel, so the choice reaches the server on that postback. The message text sits inside
    /// single quotes in the script.
    /// </summary>
    private void AddJavascriptCode()
    {
        string jsInclude = "";

        # region Alert messages for PermissionsApplicationMaster --> SavedSuccessfully

        if (blnCheckEmail)
        {
            jsInclude = rm.GetString("Alert_LeaveApplicationSaved", ci);
        }
        else if (!blnCheckEmail)
        {
            jsInclude = rm.GetString("Alert_LeaveApplicationSavedEmailnotsent", ci);
        }

        #endregion

        string script = " objHiddenField = document.getElementById('" + this.PolicyExistsEmployees.ClientID +
                        "'); objSubmit = document.getElementById('" + this.btnCancel.ClientID + "'); if(confirm('" + jsInclude +
                        ", Do You want to print this application?') == true){ objHiddenField.value = 'true'; objSubmit.click();}else {" +
                        " objHiddenField.value = 'cancel'; objSubmit.click();}";
        ScriptManager.RegisterStartupScript(this, GetType(), "confirm1", script, true);
    }
    /// <summary>
    /// Returns "First Half" or "Second Half" when that half of the shift wholly contains the
    /// permission, with both bounds inclusive, and an empty string otherwise. Half times are placed
    /// on PermissionDate. If the shift has no row, every bound stays DateTime.MinValue and the
    /// result is empty.
    /// </summary>
    protected string PermissionStatusonShift(string PermissionDate, int shiftId, DateTime PermissionFromTime, DateTime PermissionToTime)
    {
        DataSet dsShift = new DataSet();
        string FromTime = string.Empty;
        string ToTime = string.Empty;
        string ShiftHalf_FirstFromTime = string.Empty;
        string ShiftHalf_FirstToTime = string.Empty;
        string ShiftHalf_SecondFromTime = string.Empty;
        string ShiftHalf_SecondToTime = string.Empty;
        string Half = string.Empty;
        DateTime FirstFromTime = default(DateTime);
        DateTime FirstToTime = default(DateTime);
        DateTime SecondFromTime = default(DateTime);
        DateTime SecondToTime = default(DateTime);
        dsShift = objPermissionEventData.GetShiftTime(shiftId);
        if (dsShift.Tables.Count > 0 && dsShift.Tables[0].Rows.Count > 0)
        {
            if ((dsShift.Tables[0].Rows[0]["shift_StartTime"]) != DBNull.Value)
                FromTime = Convert.ToString(dsShift.Tables[0].Rows[0]["shift_StartTime"]);
            if ((dsShift.Tables[0].Rows[0]["shift_EndTime"]) != DBNull.Value)
                ToTime = Convert.ToString(dsShift.Tables[0].Rows[0]["shift_EndTime"]);
            if ((dsShift.Tables[0].Rows[0]["Shift_FirstHalf_StartTime"]) != DBNull.Value)
            { FirstFromTime = DateTime.Parse(PermissionDate + " " + Convert.ToString(dsShift.Tables[0].Rows[0]["Shift_FirstHalf_StartTime"])); ShiftHalf_FirstFromTime = Convert.ToString(dsShift.Tables[0].Rows[0]["Shift_FirstHalf_StartTime"]); }
            if ((dsShift.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"]) != DBNull.Value)
            { FirstToTime = DateTime.Parse(PermissionDate + " " + Convert.ToString(dsShift.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"])); ShiftHalf_FirstToTime = Convert.ToString(dsShift.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"]); }
            if ((dsShift.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"]) != DBNull.Value)
            { SecondFromTime = DateTime.Parse(PermissionDate + " " + Convert.ToString(dsShift.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"])); ShiftHalf_SecondFromTime = Convert.ToString(dsShift.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"]); }
            if ((dsShift.Tables[0].Rows[0]["Shift_SecondHalf_EndTime"]) != DBNull.Value)
            { SecondToTime = DateTime.Parse(PermissionDate + " " + Convert.ToString(dsShift.Tables[0].Rows[0]["Shift_SecondHalf_EndTime"])); ShiftHalf_SecondToTime = Convert.ToString(dsShift.Tables[0].Rows[0]["Shift_SecondHalf_EndTime"]); }

            // A shift starting at or after noon and ending before noon crosses midnight, so half
            // boundaries before noon move to the next day. Take a 20:00–06:00 shift on date D with
            // halves 20:00–01:00 and 01:00–06:00. The first half ends D+1 01:00, the second runs
            // D+1 01:00 to 06:00, and a permission from D 22:00 to 23:30 is First Half. The first
            // half's start is never moved.
            if (DateTime.Parse(FromTime).Hour >= 12 && DateTime.Parse(ToTime).Hour < 12)
            {
                if (ShiftHalf_FirstToTime != string.Empty && DateTime.Parse(ShiftHalf_FirstToTime).Hour < 12) { FirstToTime = FirstToTime.AddDays(1); }
                if (ShiftHalf_SecondFromTime != string.Empty && DateTime.Parse(ShiftHalf_SecondFromTime).Hour < 12) { SecondFromTime = SecondFromTime.AddDays(1); }
                if (ShiftHalf_SecondToTime != string.Empty && DateTime.Parse(ShiftHalf_SecondToTime).Hour < 12) { SecondToTime = SecondToTime.AddDays(1); }
            }

        }
        if (PermissionFromTime >= FirstFromTime && PermissionFromTime <= FirstToTime && PermissionToTime >= FirstFromTime && PermissionToTime <= FirstToTime)
        { Half = "First Half"; }
        else if ((PermissionFromTime >= SecondFromTime && PermissionFromTime <= SecondToTime && PermissionToTime >= SecondFromTime) && (PermissionToTime <= SecondToTime))
        {
            Half = "Second Half";
        }
        return Half;
    }
    private void AssignDefaultLeaveValues()
    {
        // Resets the five leave totals kept in ViewState to 0.
        ViewState["vsLeaveBal"] = 0;
        ViewState["vsAvailedLeave"] = 0;
        ViewState["vsAvailedLOPLeave"] = 0;
        ViewState["vsTotalLeaveTaken"] = 0;
        ViewState["vsWaiveoff"] = 0;
    }

    public void CheckRestrictedHolidayCount()
    {
        // A count above zero for this employee and leave type sets intInsertFlag to -1 and shows
        // the restricted-holiday message; a zero count leaves intInsertFlag as it was. gintCount
        // is reset to 0 either way, so the count is not available after the call.
        int intLeaveTypeId = Convert.ToInt32(hdnTxtLeaveTypeId.Value);
        gintCount = objLeaveApplicationEventData.CheckLeaveApplicationRestrictedHolidays(Convert.ToInt32(hdnEmployeeId.Value), intLeaveTypeId);

        if (gintCount > 0)
        {
            intInsertFlag = -1;
            Message(rm.GetString("Msg_RestirctHolidays", ci));
        }
        gintCount = 0;
    }
}
