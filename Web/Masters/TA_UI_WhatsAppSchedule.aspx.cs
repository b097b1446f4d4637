/*
 * Lets a user create or edit a WhatsApp report schedule. On the first request it fills the report
 * list. When a WhatsAppScheduleID query value is present, it also reloads that schedule's name,
 * report, frequency, send type, filters and recipient choice into the controls. Recipients are
 * ticked in grv_EmpDetails from one of two DataSets cached in ViewState: "EmployeesList" for the
 * employee option and "Employees" for the reporting-to option. Every checkbox event writes its
 * flag back into whichever set is active. Saving validates the form, writes the schedule details
 * to get an id, then the filters, then the whole recipient set as XML, and sends the browser back
 * to the schedule list.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Text.RegularExpressions;
using System.IO;
using System.Text;
using System.Globalization;
using System.Threading;

public partial class Masters_TA_UI_WhatsAppSchedule : Base.BasePage
{
    /// <summary>
    /// Data gateway for every schedule read and write on this page: loading a saved schedule, the
    /// report list, inserting or updating details and filters, recipient XML and the deletes.
    /// </summary>
    EmailConfiguration objEmailConfiguration = new EmailConfiguration();
    /// <summary>
    /// Used only once, on the first request, to set the menu entry for this page.
    /// </summary>
    cls_Common objcommon = new cls_Common();
    ShiftAllocationEvendata obj = new ShiftAllocationEvendata();
    #region Variables

    /// <summary>
    /// Built on every request from the session's language name; every caption and alert text on the
    /// page is looked up through it together with ci.
    /// </summary>
    private System.Resources.ResourceManager rm;
    private CultureInfo ci;
    private string source_Language;

    private enum LoginRequired { NO = 0, YES = 1 };
    /// <summary>
    /// The numeric value of this enum is what gets stored as WhatsAppSendType: LINK is 0 and
    /// ATTACHMENT is 1. The load and save code map the two radio buttons to and from these values.
    /// </summary>
    private enum EmailSendtype { LINK = 0, ATTACHMENT = 1 };

    int totRecords;
    bool checkRecordExists;
    bool checkLevel;
    string strFromdate;

    /// <summary>
    /// Working DataSet shared by the grid-binding, checkbox and save methods. It is a plain field,
    /// so it starts empty on every postback, and each handler refills it from a ViewState cache or
    /// from the database before reading it.
    /// </summary>
    DataSet ds = new DataSet();
    /// <summary>
    /// Supplies the recipient lists through GetReportingToWhatsAppIds and, when no cache exists,
    /// Search_EmployeeDetailsbyName.
    /// </summary>
    EmployeeEventData objEmployee = new EmployeeEventData();
    string gstrDateFormat;

    #endregion

    #region Page Load
    #region Page Load Override

    /// <summary>
    /// Runs on every request. It builds the resource manager and captions, then on the first
    /// request only fills the report list and, in edit mode, copies the saved schedule row into the
    /// controls.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        try
        {
            base.Page_Load(sender, e);

            #region ResourceManager

            // The active language name from session is used as the base resource name inside the
            // App_GlobalResources assembly, so captions follow the user's chosen language.
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new System.Resources.ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;

            // With no language in session, the window shows an alert and closes itself. The method
            // returns before LoadStrings, so no caption or data is filled on that request.
            if (Session["Session_ActiveLanguage"] == null)
            {

                string newscript = "<script language='javascript' type='text/javascript'>";
                newscript = newscript + "alert('" + "Session expired." + "');self.close();";
                newscript = newscript + " </script>";
                RegisterStartupScript("closeScript1", newscript);
                return;
            }

            // Called on postbacks too, so captions are set again on every request.
            LoadStrings(ci);

            #endregion

            // The report dropdown must be filled before the edit-mode block below, because that
            // block assigns ddlReportName.SelectedValue and needs the items to exist. Clearing
            // ViewState["Report"] makes the first Choose Filters click reset any filter session
            // values.
            if (!Page.IsPostBack)
            {
                LoadReportName();
                ViewState["Report"] = string.Empty;
                objcommon.menu("Masters_WhatsAPPConfiguration", "327");
            }

            if (!Page.IsPostBack)
            {
                // Edit mode: the schedule id comes from the query string. Convert.ToInt32 is used
                // on it here and throughout the save path.
                if (Request.QueryString["WhatsAppScheduleID"] != null)
                {
                    // Modify existing WhatsApp schedule
                    btnChooseFilters.Enabled = true;

                    DataSet ds = new DataSet();
                    ds = objEmailConfiguration.SelectWhatsAppScheduleBasedOnId(Convert.ToInt32(Request.QueryString["WhatsAppScheduleID"]));

                    // If the id matches no row, every control keeps its markup default and the
                    // WhatsAppScheduleID session value is not set.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Kept in session as a string. New schedules store the integer 0 under the
                        // same key instead.
                        Session["WhatsAppScheduleID"] = Convert.ToString(Request.QueryString["WhatsAppScheduleID"]);
                        // Each column is copied only when its text is not empty, so a blank column
                        // leaves the control at its default rather than clearing it.
                        if (Convert.ToString(ds.Tables[0].Rows[0]["ScheduleName"]) != "")
                        {
                            txtScheduleName.Text = Convert.ToString(ds.Tables[0].Rows[0]["ScheduleName"]);
                        }
                        if (Convert.ToString(ds.Tables[0].Rows[0]["ReportId"]) != "")
                        {
                            ddlReportName.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["ReportId"]);
                        }
                        if (Convert.ToString(ds.Tables[0].Rows[0]["FileType"]) != "")
                        {
                            ddlFileType.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["FileType"]);
                        }
                        // Held back until after the recipient fields, where it decides which group
                        // of day or date dropdowns gets restored.
                        string strFrequency = "";
                        if (Convert.ToString(ds.Tables[0].Rows[0]["Frequency"]) != "")
                        {
                            strFrequency = Convert.ToString(ds.Tables[0].Rows[0]["Frequency"]);
                        }
                        if (Convert.ToString(ds.Tables[0].Rows[0]["DateTo"]) != "")
                        {
                            ddlDateTo.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["DateTo"]);
                        }

                        int emailSendType = 0;
                        if (Convert.ToString(ds.Tables[0].Rows[0]["WhatsAppSendType"]) != "")
                        {
                            emailSendType = Convert.ToInt32(ds.Tables[0].Rows[0]["WhatsAppSendType"]);
                        }
                        if (Convert.ToString(ds.Tables[0].Rows[0]["Filters"]) != "")
                        {
                            this.hdnFilters.Value = Convert.ToString(ds.Tables[0].Rows[0]["Filters"]);
                        }
                        if (Convert.ToString(ds.Tables[0].Rows[0]["ReportType"]) != "")
                        {
                            this.hdnReportType.Value = Convert.ToString(ds.Tables[0].Rows[0]["ReportType"]);
                        }
                        if (Convert.ToString(ds.Tables[0].Rows[0]["CompanyId"]) != "")
                        {
                            hdnCompanyId.Value = Convert.ToString(ds.Tables[0].Rows[0]["CompanyId"]);
                        }
                        // Mirrors whatever hdnCompanyId holds after the line above. That is the
                        // markup value when the CompanyId column is blank.
                        Session["parentLevelId_modify"] = hdnCompanyId.Value;

                        divTowhom.Style.Add("display", "");
                        divTimeOption.Style.Add("display", "");
                        // A ToWhom of "1" means the employee option. The reminder panel is shown
                        // only when Reminder_afterDays is also neither blank nor "0". For example,
                        // "3" ticks chkboxReporting, enables txtAfter and shows 3, while "0" or
                        // any other ToWhom hides the panel.
                        if (Convert.ToString(ds.Tables[0].Rows[0]["ToWhom"]) == "1")
                        {
                            if (Convert.ToString(ds.Tables[0].Rows[0]["Reminder_afterDays"]) != "" && Convert.ToString(ds.Tables[0].Rows[0]["Reminder_afterDays"]) != "0")
                            {
                                divAfterDays.Style.Add("display", "");
                                chkboxReporting.Checked = true;
                                txtAfter.Enabled = true;
                                txtAfter.Text = Convert.ToString(ds.Tables[0].Rows[0]["Reminder_afterDays"]);
                            }
                            else
                            {
                                divAfterDays.Style.Add("display", "none");
                                chkboxReporting.Checked = false;
                                txtAfter.Enabled = false;
                            }
                        }
                        else
                        {
                            divAfterDays.Style.Add("display", "none");
                            chkboxReporting.Checked = false;
                            txtAfter.Enabled = false;
                        }

                        // Both branches load TimeToSend into the same textbox and differ only in
                        // the radio they tick. "1" selects rbtnEmployee; any other value,
                        // including blank, selects rbtnReportingTo.
                        if (Convert.ToString(ds.Tables[0].Rows[0]["ToWhom"]) == "1")
                        {
                            if (Convert.ToString(ds.Tables[0].Rows[0]["TimeToSend"]) != "")
                            {
                                txtTimeToSendEmp.Text = Convert.ToString(ds.Tables[0].Rows[0]["TimeToSend"]);
                            }
                            rbtnEmployee.Checked = true;
                        }
                        else
                        {
                            if (Convert.ToString(ds.Tables[0].Rows[0]["TimeToSend"]) != "")
                            {
                                txtTimeToSendEmp.Text = Convert.ToString(ds.Tables[0].Rows[0]["TimeToSend"]);
                            }
                            rbtnReportingTo.Checked = true;
                        }

                        // A blank TimeSendOption falls back to the item with value "1".
                        if (Convert.ToString(ds.Tables[0].Rows[0]["TimeSendOption"]) != "")
                        {
                            ddlTimeOption.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["TimeSendOption"]);
                        }
                        else
                        {
                            ddlTimeOption.SelectedValue = Convert.ToString(1);
                        }

                        // "Daily" only sets the radio. "Monthly" restores the three date dropdowns
                        // by value. Every other string, including blank, is treated as weekly, and
                        // the stored day names are converted back to the 1–7 list values.
                        if (strFrequency == "Daily")
                        {
                            rbDaily.Checked = true;
                            rbWeekly.Checked = false;
                            rbMonthly.Checked = false;
                        }
                        else if (strFrequency == "Monthly")
                        {
                            rbMonthly.Checked = true;
                            rbWeekly.Checked = false;
                            rbDaily.Checked = false;
                            if (Convert.ToString(ds.Tables[0].Rows[0]["DateToSend"]) != "")
                            {
                                ddlDateToSend.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["DateToSend"]);
                            }
                            if (Convert.ToString(ds.Tables[0].Rows[0]["DateFrom"]) != "")
                            {
                                ddlDateFrom.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["DateFrom"]);
                            }
                            if (Convert.ToString(ds.Tables[0].Rows[0]["DateTo"]) != "")
                            {
                                ddlDateTo.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["DateTo"]);
                            }
                        }
                        else
                        {
                            rbWeekly.Checked = true;
                            rbDaily.Checked = false;
                            rbMonthly.Checked = false;
                            if (Convert.ToString(ds.Tables[0].Rows[0]["DayToSend"]) != "")
                            {
                                // Day names are saved as text (see btnSave_Click), so they are
                                // mapped back to list values here. For example, "Tuesday" becomes
                                // "3".
                                ddlDayToSend.SelectedValue = SelectDropDownItem(Convert.ToString(ds.Tables[0].Rows[0]["DayToSend"]));
                            }
                            if (Convert.ToString(ds.Tables[0].Rows[0]["DayFrom"]) != "")
                            {
                                ddlDayFrom.SelectedValue = SelectDropDownItem(Convert.ToString(ds.Tables[0].Rows[0]["DayFrom"]));
                            }
                            if (Convert.ToString(ds.Tables[0].Rows[0]["DayTo"]) != "")
                            {
                                ddlDayTo.SelectedValue = SelectDropDownItem(Convert.ToString(ds.Tables[0].Rows[0]["DayTo"]));
                            }
                        }

                        // Send type
                        if ((Convert.ToInt32(EmailSendtype.ATTACHMENT)) == emailSendType)
                        {
                            // Reached only when the stored WhatsAppSendType equals 1. Every other
                            // value, including the 0 default used for a blank column, selects the
                            // link option.
                            rbAttachment.Checked = true;
                            rbLink.Checked = false;
                        }
                        else
                        {
                            rbLink.Checked = true;
                            rbAttachment.Checked = false;
                        }

                        string jString = string.Empty;
                        jString = "<script language='javascript'>";
                        // Runs the client-side SetFrequency and SetAuthentication functions after
                        // the page loads, so panels that depend on the restored radios are shown
                        // or hidden in the browser.
                        jString += "SetFrequency();SetAuthentication();";
                        jString += "</script>";
                        Page.RegisterStartupScript("Script", jString);
                        // The handler is called directly because no postback event fires here.
                        // That call binds the employee grid from the database, or from the cache,
                        // with the saved ticks.
                        if (rbtnEmployee.Checked == true)
                        {
                            rbtnEmployee_CheckedChanged(sender, e);
                            grv_EmpDetails.Visible = true;
                        }
                    }
                }
                else
                {
                    // New schedule: the id is stored as 0. The grid is bound only if the employee
                    // radio is checked in markup.
                    Session["WhatsAppScheduleID"] = 0;

                    if (rbtnEmployee.Checked == true)
                    {
                        rbtnEmployee_CheckedChanged(sender, e);
                        grv_EmpDetails.Visible = true;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            throw;
        }
    }
    #endregion Page Load

    #region LoadStrings
    /// <summary>
    /// Fills every caption from resources in the given culture. The buttons get two non-breaking
    /// spaces before the text.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        btnSave.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lblSelectEmployee.Text = rm.GetString("lblSelectEmployee", ci);
        lbl_EmailSchedule.Text = rm.GetString("Masters_WhatsAPPConfiguration", ci);
        lblScheduleName.Text = rm.GetString("lblWhatsAppScheduleName", ci);
        lblReportName.Text = rm.GetString("lblEmailReportName", ci);
        lblFrequency.Text = rm.GetString("lblEmailFrequency", ci);
        btnChooseFilters.Text = "&nbsp;&nbsp;" + rm.GetString("lnkbtnChooseFilter", ci);
        rbDaily.Text = rm.GetString("lblEmailDaily", ci);
        rbWeekly.Text = rm.GetString("lblEmailWeekly", ci);
        rbMonthly.Text = rm.GetString("lblEmailMonthly", ci);
        lblTimeToSend.Text = rm.GetString("lblEmailTimeToSend", ci);
        lblDayToSend.Text = rm.GetString("lblEmailDayToSend", ci);
        lblDayFrom.Text = rm.GetString("lblEmailPreviousWeek", ci);
        lblDayTo.Text = rm.GetString("email_ToDate", ci);
        lblSample.Text = rm.GetString("lblEmailSample", ci);
        lblDateToSend.Text = rm.GetString("lblEmailDateToSend", ci);
        lblDateFrom.Text = rm.GetString("lblEmailPreviousMonth", ci);
        lblDateTo.Text = rm.GetString("email_ToDate", ci);
        Label3.Text = rm.GetString("lblEmailSample", ci);
        lblEmailSendType.Text = rm.GetString("lblWhatsAppSendtype", ci);
        rbAttachment.Text = rm.GetString("lblEmailAttachment", ci);
        rbLink.Text = rm.GetString("lblEmailLink", ci);
    }
    #endregion LoadStrings
    #endregion Page Load

    #region FillStaticReportName
    /// <summary>
    /// Fetches the reports allowed for the session's user group and caches the table in
    /// ViewState["ReportNames"], where btnChooseFilters later looks up each report's page path by
    /// pageId. If no rows come back, nothing is bound and the loop below only touches items
    /// declared in markup.
    /// </summary>
    public void LoadReportName()
    {
        DataSet ds = new DataSet();
        ds = objEmailConfiguration.SelectReportsForWhatsAppSchedule(Convert.ToString(Session["UserGroupName"]));
        if (ds.Tables[0].Rows.Count > 0)
        {
            ViewState["ReportNames"] = ds.Tables[0];
            ddlReportName.DataSource = ds;
            ddlReportName.DataValueField = "pageId";
            ddlReportName.DataTextField = "displayName";
            ddlReportName.DataBind();
        }
        // Display names from the database are treated as resource keys. Three texts are fixed in
        // English here, and the rest are replaced by their translation. Because ReportName is
        // later saved from this text, the stored name depends on the language in use when saving.
        foreach (ListItem li in ddlReportName.Items)
        {
            if (li.Text == "Report_CountFactor_WorkingDays")
            {
                li.Text = "Count factor Working days";
            }
            else if (li.Text == "Leave Approval")
            {
                li.Text = "Leave Approval";
            }
            else if (li.Text == "Onduty Approval")
            {
                li.Text = "Onduty Approval";
            }
            else
            {
                // This overload of GetString uses the thread's current UI culture rather than ci.
                li.Text = Convert.ToString(rm.GetString(li.Text));
            }
        }
    }
    #endregion FillStaticReportName

    #region btnSave_Click
    /// <summary>
    /// Builds filters for two report ids, then validates the form and returns at the first problem.
    /// It then saves in a fixed order: details first, because they yield the id; filters next;
    /// recipients last. Finally it redirects to the list page through client script.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        string freqType = "Daily";
        StringBuilder strFilters = new StringBuilder();

        // For report id 248, and for 249 below, the filter string is composed here in a fixed
        // "@name=value," form. This replaces anything chosen in the filter window. Report type and
        // company are forced to "0", and the user group, grade level and parent level come from
        // session. Duration_From and Duration_To are written as literal text.
        if (Convert.ToInt32(ddlReportName.SelectedValue) == 248)
        {
            hdnReportType.Value = "0";
            strFilters.Append("@fromDat= Duration_From ,");
            strFilters.Append("@ToDat= Duration_To ,");
            strFilters.Append("@empId=,");
            strFilters.Append("@shift= 0,");
            strFilters.Append("@EmployeeName=,");
            strFilters.Append("@LevelID=0,");
            strFilters.Append("@EmployeeCategory=0,");
            strFilters.Append("@EmployeeType=0,");
            strFilters.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
            strFilters.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
            strFilters.Append("@EmpSwipeCard=,");
            // Convert.ToInt32 on a missing session value yields 0, so "@ParentId=0," is written in
            // that case.
            strFilters.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + ",");
            strFilters.Append("@DesignationID=0,");
            strFilters.Append("@Gender=Both,");
            strFilters.Append("@LeaveType=All,");
            strFilters.Append("@LeaveStatus=All,");
            strFilters.Append("@EmpAutoId=0");
            this.hdnFilters.Value = Convert.ToString(strFilters);
            hdnCompanyId.Value = "0";
        }
        else if (Convert.ToInt32(ddlReportName.SelectedValue) == 249)
        {
            hdnReportType.Value = "0";
            strFilters.Append("@fromDate= Duration_From ,");
            strFilters.Append("@ToDate= Duration_To ,");
            strFilters.Append("@EmployeeId=,");
            strFilters.Append("@EmployeeName=,");
            strFilters.Append("@LevelID=0,");
            strFilters.Append("@EmployeeCategory=0,");
            strFilters.Append("@EmployeeType=0,");
            strFilters.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
            strFilters.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
            strFilters.Append("@EmpSwipeCard=,");
            strFilters.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + ",");
            strFilters.Append("@Status=All,");
            strFilters.Append("@DesignationID=0,");
            strFilters.Append("@EmpAutoId=0,");
            strFilters.Append("@Gender=Both");
            this.hdnFilters.Value = Convert.ToString(strFilters);
            hdnCompanyId.Value = "0";
        }

        // Validation order is schedule name, report, filters, then time to send. Each failure
        // shows a localized alert and returns before anything is written to the database.
        if (txtScheduleName.Text.Trim() == "")
        {
            Message(rm.GetString("Alert_EnterScheduleName", ci));
            return;
        }
        else if (ddlReportName.SelectedIndex == -1)
        {
            Message(rm.GetString("Alert_Selectreportname", ci));
            return;
        }
        else if (hdnFilters.Value == "")
        {
            Message(rm.GetString("Alert_SelectChooseFilters", ci));
            return;
        }
        if (txtTimeToSendEmp.Text.Trim() == "")
        {
            Message(rm.GetString("Alert_EnterTimeToSend", ci));
            return;
        }
        // Stays 0 when neither recipient radio is checked. In that case the recipient checks are
        // skipped, and in edit mode the saved recipients are deleted further down.
        int ToWhom = 0;
        int TimeSendOption = 0;
        if (rbtnEmployee.Checked)
        {
            // Inside this branch rbtnEmployee is checked, so the expression always gives 1.
            ToWhom = (rbtnEmployee.Checked) ? 1 : 2;

            // Recipient checks run only when the cached list exists. With no cache the save goes
            // ahead without checking recipients.
            if (ViewState["EmployeesList"] != null)
            {
                ds = (DataSet)ViewState["EmployeesList"];
                // At least one cached row must carry a flag of 1, and every flagged row must have
                // a Mobile_Number. The message names the first flagged Employee_Code_Id that has
                // no number.
                DataRow[] drr = ds.Tables[0].Select("WhatsAppScheduler_flag=1");
                if (drr.Length == 0)
                {
                    // Display styles are set from the server, so the recipient, time and grid
                    // panels are re-shown here so the user can correct the selection after the
                    // alert.
                    divTowhom.Style.Add("display", "");
                    divTimeOption.Style.Add("display", "");
                    divgrid.Style.Add("display", "");
                    Message("Select any one employee in the listview");
                    return;
                }
                else
                {
                    for (int i = 0; i < drr.Length; i++)
                    {
                        if (Convert.ToString(drr[i]["Mobile_Number"]) == "")
                        {
                            divTowhom.Style.Add("display", "");
                            divTimeOption.Style.Add("display", "");
                            divgrid.Style.Add("display", "");
                            Message("WhatsApp Number is not availabe for this employee id : " + Convert.ToString(drr[i]["Employee_Code_Id"]));
                            return;
                        }
                    }
                }
            }
        }
        else if (rbtnReportingTo.Checked)
        {
            // Gives 2 whenever rbtnEmployee is not checked.
            ToWhom = (rbtnEmployee.Checked) ? 1 : 2;
            if (ViewState["Employees"] != null)
            {
                int i;
                ds = (DataSet)ViewState["Employees"];
                // The same checks as the employee branch, made against the reporting-to cache.
                DataRow[] drr = ds.Tables[0].Select("WhatsAppScheduler_flag=1");
                if (drr.Length == 0)
                {
                    divTowhom.Style.Add("display", "");
                    divTimeOption.Style.Add("display", "");
                    divgrid.Style.Add("display", "");
                    Message("Select any one employee in the listview");
                    return;
                }
                else
                {
                    for (i = 0; i < drr.Length; i++)
                    {
                        if (Convert.ToString(drr[i]["Mobile_Number"]) == "")
                        {
                            divTowhom.Style.Add("display", "");
                            divTimeOption.Style.Add("display", "");
                            divgrid.Style.Add("display", "");
                            Message("WhatsApp Number is not availabe for this employee id : " + Convert.ToString(drr[i]["Employee_Code_Id"]));
                            return;
                        }
                    }
                }
            }
        }
        // Taken from the dropdown whichever recipient option is chosen.
        TimeSendOption = Convert.ToInt16(ddlTimeOption.SelectedItem.Value);

        // Monthly takes precedence over Weekly, and Daily is the fallback when neither radio is
        // checked.
        freqType = rbMonthly.Checked ? "Monthly" : rbWeekly.Checked ? "Weekly" : "Daily";

        int emailSendType = Convert.ToInt32(EmailSendtype.LINK);
        if (rbAttachment.Checked)
        {
            emailSendType = Convert.ToInt32(EmailSendtype.ATTACHMENT);
        }

        int transRefId = 0;
        string ReportName = string.Empty;

        // Kept only for employee recipients with chkboxReporting ticked and text in txtAfter. For
        // example, "5" saves 5; in every other case 0 is saved.
        int Reminder_AfterDays = 0;
        if (ToWhom == 1 && chkboxReporting.Checked == true && txtAfter.Text != "")
        {
            Reminder_AfterDays = Convert.ToInt32(txtAfter.Text);

        }
        // Insert mode passes id 0 and "I", while update passes the query id and "U". In both modes
        // a returned 0 is shown as a duplicate schedule name and stops the save before filters or
        // recipients are written.
        if (Request.QueryString["WhatsAppScheduleID"] == null)
        {

            // Report id 183 with report type "0" is saved under the fixed name "RawDataDetailed".
            // Every other report saves the translated text of the selected item.
            if (Convert.ToString(hdnReportType.Value) == "0" && Convert.ToInt32(ddlReportName.SelectedValue) == 183)
            {
                ReportName = "RawDataDetailed";
            }
            else
            {
                ReportName = Convert.ToString(ddlReportName.SelectedItem.Text);
            }

            // All day and date dropdowns are sent whatever the frequency. Days go by their text (a
            // day name) and dates by their value, which is why the load path converts day names
            // back with SelectDropDownItem.
            transRefId = objEmailConfiguration.InsertUpdateWhatsAppScheduleDetails(
                              Convert.ToString(txtScheduleName.Text),
                             Convert.ToInt32(ddlReportName.SelectedValue), freqType,
                              Convert.ToString(ddlDayToSend.SelectedItem.Text),
                              Convert.ToString(ddlDayFrom.SelectedItem.Text),
                              Convert.ToString(ddlDayTo.SelectedItem.Text),
                              Convert.ToInt32(ddlDateToSend.SelectedValue),
                              Convert.ToInt32(ddlDateFrom.SelectedValue),
                              Convert.ToInt32(ddlDateTo.SelectedValue),
                              txtTimeToSendEmp.Text, Convert.ToInt32(Session["EmpAutoId"]),
                              emailSendType, ddlFileType.SelectedValue,
                              1, 0, "I", ReportName, ToWhom, TimeSendOption, Reminder_AfterDays);
            if (transRefId == 0)
            {
                Message(rm.GetString("Alert_ScheduleNamealreadyexists", ci));
                return;
            }

            // Filters are keyed by the id just returned for the new schedule.
            objEmailConfiguration.InsertUpdateWhatsAppScheduleFilters(transRefId, hdnFilters.Value, hdnReportType.Value, "I", Convert.ToInt32(hdnCompanyId.Value));
        }
        else
        {
            if (Convert.ToString(hdnReportType.Value) == "0" && Convert.ToInt32(ddlReportName.SelectedValue) == 183)
            {
                ReportName = "RawDataDetailed";
            }
            else
            {
                ReportName = Convert.ToString(ddlReportName.SelectedItem.Text);
            }


            transRefId = objEmailConfiguration.InsertUpdateWhatsAppScheduleDetails(Convert.ToString(txtScheduleName.Text),
                              Convert.ToInt32(ddlReportName.SelectedValue), freqType,
                              Convert.ToString(ddlDayToSend.SelectedItem.Text),
                              Convert.ToString(ddlDayFrom.SelectedItem.Text),
                              Convert.ToString(ddlDayTo.SelectedItem.Text),
                              Convert.ToInt32(ddlDateToSend.SelectedValue),
                              Convert.ToInt32(ddlDateFrom.SelectedValue),
                              Convert.ToInt32(ddlDateTo.SelectedValue), txtTimeToSendEmp.Text,
                              Convert.ToInt32(Session["EmpAutoId"]),
                              emailSendType, ddlFileType.SelectedValue,
                              1, Convert.ToInt32(Request.QueryString["WhatsAppScheduleID"]),
                              "U", ReportName, ToWhom, TimeSendOption, Reminder_AfterDays);

            if (transRefId == 0)
            {
                Message(rm.GetString("Alert_ScheduleNamealreadyexists", ci));
                return;
            }
            // In update mode, filters are updated first and then DeleteWhatsAppIDBeforeInserting
            // runs for the same id, both before the recipient XML below is written.
            objEmailConfiguration.InsertUpdateWhatsAppScheduleFilters(Convert.ToInt32(Request.QueryString["WhatsAppScheduleID"]), hdnFilters.Value, hdnReportType.Value, "U", Convert.ToInt32(hdnCompanyId.Value));
            objEmailConfiguration.DeleteWhatsAppIDBeforeInserting(Convert.ToInt32(Request.QueryString["WhatsAppScheduleID"]));
        }

        #region Reportingto and Employees
        // The whole cached set is serialized with DataSet.WriteXml, including unticked rows with
        // their flag values, so the receiving method sees every recipient row and its flag.
        if (rbtnEmployee.Checked)
        {
            if (ViewState["EmployeesList"] != null)
            {
                ds = (DataSet)ViewState["EmployeesList"];
                StringWriter SW;
                SW = new System.IO.StringWriter();
                ds.WriteXml(SW);
                // Convert.ToString on a StringWriter returns the text written into it.
                string xmlString = Convert.ToString(SW);

                // New schedules use the id returned by the insert; edits use the id from the query
                // string.
                if (Request.QueryString["WhatsAppScheduleID"] == null)
                {
                    objEmailConfiguration.InsertAndUpdatWhatsAppEmployeeDetails(transRefId, xmlString);
                }
                else
                {
                    objEmailConfiguration.InsertAndUpdatWhatsAppEmployeeDetails(Convert.ToInt32(Request.QueryString["WhatsAppScheduleID"]), xmlString);
                }
            }
        }
        else if (rbtnReportingTo.Checked)
        {
            if (ViewState["Employees"] != null)
            {
                ds = (DataSet)ViewState["Employees"];
                StringWriter SW;
                SW = new System.IO.StringWriter();
                ds.WriteXml(SW);
                string xmlString = Convert.ToString(SW);

                if (Request.QueryString["WhatsAppScheduleID"] == null)
                {
                    objEmailConfiguration.InsertAndUpdatWhatsAppEmployeeDetails(transRefId, xmlString);
                }
                else
                {
                    objEmailConfiguration.InsertAndUpdatWhatsAppEmployeeDetails(Convert.ToInt32(Request.QueryString["WhatsAppScheduleID"]), xmlString);
                }
            }
        }
        else if (Request.QueryString["WhatsAppScheduleID"] != null)
        {
            objEmailConfiguration.DeleteEmployeeDetails(Convert.ToInt32(Request.QueryString["WhatsAppScheduleID"]));
        }
        #endregion
        // The success text depends on mode. location.replace swaps the history entry, so the
        // browser's Back button does not return to this form.
        string msg = (Request.QueryString["WhatsAppScheduleID"] == null) ? rm.GetString("Alert_WhatsAppSchedulerSavedSuccessfully", ci) : rm.GetString("Alert_WhatsAppSchedulerUpdatedSuccessfully", ci);

        string newscript = "<script language='javascript'>";
        newscript = newscript + "alert('" + msg + "');location.replace('TA_UI_WhatsAppScheduleList.aspx');";
        newscript = newscript + "</script>";
        Page.RegisterStartupScript("inserted successfully", newscript);
        // A chained assignment that sets all three to null, so the next schedule starts with no
        // filter session or reporting-to cache.
        Session["EmployeeDetails"] = Session["hdnReportFilters"] = ViewState["Employees"] = null;
    }
    #endregion btnSave_Click

    #region ValidateEmailID
    public bool ValidateEmailID(string EmailID)
    {
        string strRegex = "^([a-zA-Z0-9_\\-\\.]+)@((\\[[0-9]{1,3}\\." +  //Purpose: Validation of e-mail ID.
                          "[0-9]{1,3}\\.[0-9]{1,3}\\.)|(([a-zA-Z0-9\\-]+\\.)+))" +
                          "([a-zA-Z]{2,4}|[0-9]{1,3})(\\]?)$";
        Regex re = new Regex(strRegex);
        if (re.IsMatch(EmailID))
            return true;
        else
            return false;
    }
    #endregion ValidateEmailID

    #region btnBack_Click

    protected void btnBack_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_WhatsAppScheduleList.aspx");
    }
    #endregion btnBack_Click

    #region btnChooseFilters_Click
    /// <summary>
    /// Opens the chosen report's filter page in a client window. A selected value of "0" is treated
    /// as no report and gives an alert instead.
    /// </summary>
    protected void btnChooseFilters_Click(object sender, EventArgs e)
    {
        if (ddlReportName.SelectedValue != "0")
        {

            // ViewState["Report"] remembers the report whose filters are currently in session.
            // Choosing the same report again leaves the session values as they are, since the
            // assignments below copy each value onto itself. Choosing a different report clears
            // them, along with LateReportName, so filters from another report are not carried
            // over.
            if (Convert.ToString(ViewState["Report"]) != string.Empty)
            {
                if (Convert.ToString(ViewState["Report"]) == Convert.ToString(ddlReportName.SelectedValue))
                {
                    Session["hdnReportFilters"] = Session["hdnReportFilters"];
                    Session["EMailParentId"] = Session["EMailParentId"];
                    Session["ReportTypeID"] = Session["ReportTypeID"];
                    Session["LateReportName"] = Session["LateReportName"];
                }
                else
                {
                    ClearSessions();
                    Session["LateReportName"] = string.Empty;
                    ViewState["Report"] = ddlReportName.SelectedValue;
                }
            }
            else
            {
                // First click after loading: record the report and start with cleared filter
                // sessions.
                ViewState["Report"] = ddlReportName.SelectedValue;
                ClearSessions();
            }
            // Re-applies the client script for the recipient panels after this postback.
            showToAndCC();
            DataTable dt = new DataTable();
            dt = (DataTable)ViewState["ReportNames"];
            // The view is filtered to the selected pageId, and ToTable copies only matching rows,
            // so Rows[0] is the selected report's entry and supplies its page path.
            dt.DefaultView.RowFilter = "pageId='" + ddlReportName.SelectedValue + "'";
            if (Request.QueryString["WhatsAppScheduleID"] != null)
            {

                string newviewer = "<script language='javascript'>";
                // In edit mode the schedule id is appended so the filter page opens for this
                // schedule; new schedules pass only Source=WhatsApp.
                newviewer += "openURL('" + Convert.ToString(dt.DefaultView.ToTable().Rows[0]["path"]) + "?Source=WhatsApp&ScheduleID=" + Convert.ToInt32(Request.QueryString["WhatsAppScheduleID"]) + "');";
                newviewer += "</script>";
                Page.RegisterStartupScript("open report window", newviewer);
            }
            else
            {
                string newviewer = "<script language='javascript'>";
                newviewer = newviewer + "openURL('" + Convert.ToString(dt.DefaultView.ToTable().Rows[0]["path"]) + "?Source=WhatsApp');";
                newviewer = newviewer + "</script>";
                Page.RegisterStartupScript("open report window", newviewer);
            }

        }
        else
        {
            string test = "<script language='javascript' type='text/javascript'>";
            test = test + "alert('" + rm.GetString("Alert_Selectreportnamefirst", ci) + "');";
            test = test + " </script>";
            RegisterStartupScript("Select Report Name", test);
        }
    }

    /// <summary>
    /// Blanks the three filter-related session values. Callers handle LateReportName themselves.
    /// </summary>
    private void ClearSessions()
    {
        Session["hdnReportFilters"] = string.Empty;
        Session["EMailParentId"] = string.Empty;
        Session["ReportTypeID"] = string.Empty;
    }

    #endregion btnChooseFilters_Click

    #region ddlDayFrom_SelectedIndexChanged
    protected void ddlDayFrom_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    #endregion ddlDayFrom_SelectedIndexChanged

    #region ddlDayTo_SelectedIndexChanged
    protected void ddlDayTo_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    #endregion ddlDayTo_SelectedIndexChanged

    #region dropdownItem
    /// <summary>
    /// Returns the seven weekdays (Sunday=1 through Saturday=7, stored as strings) with the row
    /// whose Value equals itemID removed. For example, itemID 3 leaves six rows without Tuesday,
    /// while an itemID outside 1–7 removes nothing.
    /// </summary>
    public DataSet dropdownItem(int itemID)
    {
        DataTable dt = new DataTable();
        dt.Columns.Add("Text", typeof(string));
        dt.Columns.Add("Value", typeof(string));
        dt.Rows.Add("Sunday", 1);
        dt.Rows.Add("Monday", 2);
        dt.Rows.Add("Tuesday", 3);
        dt.Rows.Add("Wednesday", 4);
        dt.Rows.Add("Thursday", 5);
        dt.Rows.Add("Friday", 6);
        dt.Rows.Add("Saturday", 7);
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            DataRow[] drr = dt.Select("Value='" + itemID + "'");
            foreach (DataRow r in drr)
                dt.Rows.Remove(r);
        }
        DataSet ds = new DataSet();
        ds.Tables.Add(dt);
        return ds;
    }
    #endregion dropdownItem

    #region BinddropdownItem
    /// <summary>
    /// Binds ddlDayTo to the six days other than itemID and preselects the day before it, wrapping
    /// around the week. For example, 1 (Sunday) selects 7 (Saturday) and 3 (Tuesday) selects 2
    /// (Monday). An itemID outside 1–7 returns without changing the selection.
    /// </summary>
    public void BinddropdownItem(int itemID)
    {
        DataSet ds = new DataSet();
        ds = dropdownItem(itemID);
        if (ds.Tables[0].Rows.Count > 0)
        {
            ddlDayTo.DataSource = ds;
            ddlDayTo.DataValueField = "Value";
            ddlDayTo.DataTextField = "Text";
            ddlDayTo.DataBind();
        }
        switch (itemID)
        {
            case 1:
                ddlDayTo.SelectedValue = "7";
                break;
            case 2:
                ddlDayTo.SelectedValue = "1";
                break;
            case 3:
                ddlDayTo.SelectedValue = "2";
                break;
            case 4:
                ddlDayTo.SelectedValue = "3";
                break;
            case 5:
                ddlDayTo.SelectedValue = "4";
                break;
            case 6:
                ddlDayTo.SelectedValue = "5";
                break;
            case 7:
                ddlDayTo.SelectedValue = "6";
                break;
            default:
                return;
        }
    }
    #endregion BinddropdownItem

    #region BindPreviousWeekDates
    private void BindPreviousWeekDates(int Frequency, string DayFrom, string DayTo, int DateFrom, int DateTo)
    {

    }
    #endregion BindPreviousWeekDates

    #region SelectDropDownItem
    /// <summary>
    /// Maps an English day name to its list value 1–7. The switch is case-sensitive, so "sunday",
    /// an unknown name or a blank value all return "1".
    /// </summary>
    private string SelectDropDownItem(string WeekName)
    {
        string itemValue = "1";
        switch (WeekName)
        {
            case "Sunday":
                itemValue = "1";
                break;
            case "Monday":
                itemValue = "2";
                break;
            case "Tuesday":
                itemValue = "3";
                break;
            case "Wednesday":
                itemValue = "4";
                break;
            case "Thursday":
                itemValue = "5";
                break;
            case "Friday":
                itemValue = "6";
                break;
            case "Saturday":
                itemValue = "7";
                break;
            default:
                break;
        }
        return itemValue;
    }
    #endregion SelectDropDownItem

    #region employee check event
    /// <summary>
    /// Resets the select-all and employee-id session values. When checked, it binds the employee
    /// list and shows the recipient, time and reminder panels. When unchecked, it hides the
    /// reminder and time panels and empties the grid. Only ViewState["Employees"] is dropped on
    /// that path, so "EmployeesList" stays cached and the earlier ticks return if the employee
    /// option is chosen again.
    /// </summary>
    protected void rbtnEmployee_CheckedChanged(object sender, EventArgs e)
    {
        Session["SelectAllStatus"] = "False";
        Session["EmployeeIds"] = "";
        showToAndCC();
        if (rbtnEmployee.Checked == true)
        {
            shiftDataBind();
            divTowhom.Style.Add("display", "");
            divTimeOption.Style.Add("display", "");
            divAfterDays.Style.Add("display", "");
        }
        else
        {
            divAfterDays.Style.Add("display", "none");
            divTowhom.Style.Add("display", "");
            divTimeOption.Style.Add("display", "none");
            ViewState["Employees"] = null;
            grv_EmpDetails.DataSource = null;
            grv_EmpDetails.DataBind();
            // Keeps the emptied grid out of view state. Paging turns it back on.
            grv_EmpDetails.EnableViewState = false;
            ddlTimeOption.SelectedIndex = -1;
            
        }
    }
    #endregion employee check event

    #region showToAndCC
    /// <summary>
    /// Registers a client call to EnableDisableToAndCC under the key "Script". Most grid and radio
    /// handlers call this so the browser re-applies that state after each postback.
    /// </summary>
    private void showToAndCC()
    {
        string jString = String.Empty;
        jString = "<script language='javascript'>";
        jString += "EnableDisableToAndCC();";
        jString += "</script>";
        Page.RegisterStartupScript("Script", jString);
    }
    #endregion showToAndCC

    #region Grid Page Change
    /// <summary>
    /// Rebinds the page from the cache that matches the active radio, then re-ticks the visible
    /// checkboxes from the cached flags.
    /// </summary>
    protected void grv_EmpDetails_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        grv_EmpDetails.EnableViewState = true;
        grv_EmpDetails.PageIndex = e.NewPageIndex;
        if (rbtnReportingTo.Checked)
            ReportingToDataBind();
        else
            shiftDataBind();
        showToAndCC();
        CheckEmployeeId_CheckBox();
    }
    #endregion Grid Page Change

    #region Grid Page Check
    /// <summary>
    /// Ticks each visible row from the cached data. When ViewState["Employees"] is empty it uses
    /// whatever ds already holds, which after a shiftDataBind call is the employee-list set.
    /// </summary>
    public void CheckEmployeeId_CheckBox()
    {
       
        if (ViewState["Employees"] != null)
        {
            ds = (DataSet)ViewState["Employees"];
        }

        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            CheckBox chkbox = new CheckBox();
            foreach (GridViewRow gvr in grv_EmpDetails.Rows)
            {
                string Employeeid = ((Label)gvr.FindControl("lbl_EmpId")).Text.ToString();
                // Grid rows are matched to data rows by the Employee_Code_Id text shown in
                // lbl_EmpId.
                DataRow[] dr = ds.Tables[0].Select("Employee_Code_Id='" + Employeeid + "'");
                if (dr.Length > 0)
                {
                    chkbox = (CheckBox)gvr.Cells[0].FindControl("deletethis");
                    // The box is ticked only when the value at column index 6 reads "1"; any other
                    // value clears it.
                    if (Convert.ToString(dr[0][6]) == "1")
                    {
                        chkbox.Checked = true;
                    }
                    else
                    {
                        chkbox.Checked = false;
                    }
                }
            }
        }
    }
    #endregion Grid Page Check

    #region CheckAll Employe
    /// <summary>
    /// The header checkbox state is applied to every cached row, including rows on pages not
    /// currently shown.
    /// </summary>
    protected void grv_CheckAll_CheckedChanged(object sender, EventArgs e)
    {
        CheckBox ch = new CheckBox();
        ch = (CheckBox)grv_EmpDetails.HeaderRow.Cells[0].FindControl("checkall");
        GetEmployeeIdsInOtherPagesOfGrid(ch.Checked);
        showToAndCC();
    }
    #endregion CheckAll Employee

    #region Check bocked employee
    /// <summary>
    /// Stores one row's tick in the cache for the active option. The grid row is found through the
    /// checkbox's naming container, the data row by employee code, and the checkbox state is
    /// written into column index 6.
    /// </summary>
    protected void grv_Check_CheckedChanged(object sender, EventArgs e)
    {
        if (rbtnEmployee.Checked == true)
        {
            GridViewRow gr = ((Control)sender).NamingContainer as GridViewRow;
            Label lblEmpId = new Label();
            lblEmpId = (Label)gr.FindControl("lbl_EmpId");
            if (lblEmpId != null && lblEmpId.Text != "" && Convert.ToString(ViewState["EmployeesList"]) != null)
            {
                ds = (DataSet)ViewState["EmployeesList"];
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    DataRow[] dr = ds.Tables[0].Select("Employee_Code_Id='" + lblEmpId.Text + "'");
                    if (dr.Length > 0)
                    {
                        CheckBox chk = (CheckBox)gr.FindControl("deletethis");
                        if (chk != null)
                        {
                            dr[0][6] = chk.Checked;
                        }
                    }
                    // Commits the edit so the cached row carries no pending change state.
                    ds.AcceptChanges();
                }
            }
            // Written back so the tick survives the next postback and is seen by btnSave_Click.
            ViewState["EmployeesList"] = ds;
            showToAndCC();
        }
        else
        {
            GridViewRow gr = ((Control)sender).NamingContainer as GridViewRow;
            Label lblEmpId = new Label();
            lblEmpId = (Label)gr.FindControl("lbl_EmpId");
            if (lblEmpId != null && lblEmpId.Text != "" && Convert.ToString(ViewState["Employees"]) != null)
            {
                ds = (DataSet)ViewState["Employees"];
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    DataRow[] dr = ds.Tables[0].Select("Employee_Code_Id='" + lblEmpId.Text + "'");
                    if (dr.Length > 0)
                    {
                        CheckBox chk = (CheckBox)gr.FindControl("deletethis");
                        if (chk != null)
                        {
                            dr[0][6] = chk.Checked;
                        }
                    }
                    ds.AcceptChanges();
                }
            }
            // Same flow as above for the reporting-to cache.
            ViewState["Employees"] = ds;
            showToAndCC();
        }
    }
    #endregion Check bocked employee

    #region shiftDataBind
    /// <summary>
    /// On first use it fetches recipients with the tag "ToEmployee" and the schedule id, and caches
    /// only rows whose Employee_Status is 'Active'. The grid binds the original set's filtered
    /// view, so it also shows only active rows. Later calls bind straight from the cache.
    /// </summary>
    public void shiftDataBind()
    {
        if (ViewState["EmployeesList"] == null)
        {
            Hashtable htIn = new Hashtable();
            htIn.Add("@tag", "ToEmployee");
            if (Convert.ToString(Request.QueryString["WhatsAppScheduleID"]) != null)
                htIn.Add("@ScheduleId", Convert.ToString(Request.QueryString["WhatsAppScheduleID"]));
            else
                htIn.Add("@ScheduleId", " ");
            ds = objEmployee.GetReportingToWhatsAppIds(htIn);
            ds.Tables[0].DefaultView.RowFilter = "Employee_Status='Active'";
            // ToTable copies just the rows passing the filter into a new table, which is moved
            // into its own DataSet for caching.
            DataTable dt = ds.Tables[0].DefaultView.ToTable();
            DataSet dsActive = new DataSet();
            dsActive.Tables.Add(dt);
            ViewState["EmployeesList"] = dsActive;
        }
        else
        {
            ds = (DataSet)ViewState["EmployeesList"];
        }
        grv_EmpDetails.DataSource = ds.Tables[0].DefaultView;
        grv_EmpDetails.DataBind();
    }
    #endregion shiftDataBind

    #region GetEmployeeIdsInOtherPagesOfGrid
    /// <summary>
    /// Sets WhatsAppScheduler_flag to 1 or 0 on every cached row that has a Mobile_Number, covering
    /// pages not shown; rows without a number keep their flag. It then ticks or clears the visible
    /// checkboxes, again only for rows whose lblEmailId label has text.
    /// </summary>
    protected void GetEmployeeIdsInOtherPagesOfGrid(bool chkboxstatus)
    {
        if (rbtnEmployee.Checked == true)
        {
            if (ViewState["EmployeesList"] != null)
                ds = (DataSet)ViewState["EmployeesList"];
            else
                ds = objEmployee.Search_EmployeeDetailsbyName("", "", Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), Convert.ToString(Session["GradeLevel"]), "0", "0", 0, 0, Convert.ToBoolean(Session["ApplnMode"]), 0, 0, 0, "Both", Convert.ToInt32(Session["EmpAutoID"]), Request.QueryString["WhatsAppScheduleID"] != null ? Convert.ToInt32(Request.QueryString["WhatsAppScheduleID"]) : 0, 0, 0, 0, 0, 0, 0);
            foreach (DataRow rr in ds.Tables[0].Rows)
            {
                if (Convert.ToString(rr["Mobile_Number"]) != "")
                {
                    // Convert.ToInt16 turns true into 1 and false into 0, matching the "=1" filter
                    // used when saving.
                    rr["WhatsAppScheduler_flag"] = Convert.ToInt16(chkboxstatus);
                }
            }
            ds.Tables[0].AcceptChanges();
            ViewState["EmployeesList"] = ds;
            CheckBox chk = new CheckBox();
            foreach (GridViewRow grRow in grv_EmpDetails.Rows)
            {
                chk = (CheckBox)grRow.Cells[0].FindControl("deletethis");
                // The label named lblEmailId in cell 3 is the same one RowDataBound uses to decide
                // whether a row has a number.
                Label lblEmail = (Label)grRow.Cells[3].FindControl("lblEmailId");
                if (lblEmail != null && lblEmail.Text != "")
                {
                    if (chk != null)
                    {
                        chk.Checked = chkboxstatus;
                    }
                }
            }
        }
        else
        {
            if (ViewState["Employees"] != null)
                ds = (DataSet)ViewState["Employees"];
            else
                ds = objEmployee.Search_EmployeeDetailsbyName("", "", Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), Convert.ToString(Session["GradeLevel"]), "0", "0", 0, 0, Convert.ToBoolean(Session["ApplnMode"]), 0, 0, 0, "Both", Convert.ToInt32(Session["EmpAutoID"]), Request.QueryString["WhatsAppScheduleID"] != null ? Convert.ToInt32(Request.QueryString["WhatsAppScheduleID"]) : 0, 0, 0, 0, 0, 0, 0);
            foreach (DataRow rr in ds.Tables[0].Rows)
            {
                if (Convert.ToString(rr["Mobile_Number"]) != "")
                {
                    rr["WhatsAppScheduler_flag"] = Convert.ToInt16(chkboxstatus);
                }
            }
            ds.Tables[0].AcceptChanges();
            ViewState["Employees"] = ds;
            CheckBox chk = new CheckBox();
            foreach (GridViewRow grRow in grv_EmpDetails.Rows)
            {
                chk = (CheckBox)grRow.Cells[0].FindControl("deletethis");
                Label lblEmail = (Label)grRow.Cells[3].FindControl("lblEmailId");
                if (lblEmail != null && lblEmail.Text != "")
                {
                    if (chk != null)
                    {
                        chk.Checked = chkboxstatus;
                    }
                }
            }
        }
    }
    #endregion GetEmployeeIdsInOtherPagesOfGrid

    #region grv_EmpDetails_RowDataBound
    /// <summary>
    /// Disables the checkbox when the lblEmailId label is empty, so those rows cannot be ticked one
    /// by one, and ticks the box when lblflag reads "1".
    /// </summary>
    protected void grv_EmpDetails_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lblflag = (Label)e.Row.Cells[4].FindControl("lblflag");
            CheckBox chkbox = (CheckBox)e.Row.Cells[0].FindControl("deletethis");

            Label lblMobileNumber = (Label)e.Row.Cells[3].FindControl("lblEmailId");
            if (lblMobileNumber != null && lblMobileNumber.Text == "")
            {
                if (chkbox != null)
                {
                    chkbox.Enabled = false;
                }
            }

            if (lblflag != null)
            {
                if (lblflag.Text == "1")
                {
                    if (chkbox != null)
                    {
                        chkbox.Checked = true;
                    }
                }
                else
                {
                    if (chkbox != null)
                    {
                        chkbox.Checked = false;
                    }
                }
            }
        }
    }
    #endregion grv_EmpDetails_RowDataBound

    #region Reporting Check event
    /// <summary>
    /// In new mode this clears the reporting-to cache and selection session values so the list is
    /// fetched again. In edit mode the cache is kept, so the saved or earlier ticks remain. The
    /// time option panel is hidden in both branches.
    /// </summary>
    protected void rbtnReportingTo_CheckedChanged(object sender, EventArgs e)
    {
        if (Request.QueryString["WhatsAppScheduleID"] == null)
        {
            ViewState["Employees"] = null;
            Session["SelectAllStatus"] = "False";
            Session["EmployeeIds"] = "";
        }
        showToAndCC();
        if (rbtnReportingTo.Checked == true)
        {
            ReportingToDataBind();
            divTowhom.Style.Add("display", "");
            divTimeOption.Style.Add("display", "none");
        }
        else
        {
            divTowhom.Style.Add("display", "");
            divTimeOption.Style.Add("display", "none");
            ViewState["Employees"] = null;
            grv_EmpDetails.DataSource = null;
            grv_EmpDetails.DataBind();
            grv_EmpDetails.EnableViewState = false;
            ddlTimeOption.SelectedIndex = -1;
           
        }
    }
    #endregion Reporting Check event

    #region ReportingToDataBind
    /// <summary>
    /// On first use it fetches recipients with the tag "ReportingTo" and caches only active rows in
    /// ViewState["Employees"]. Later calls bind from that cache and also drop the employee-list
    /// cache, so choosing the employee option afterwards fetches its list again.
    /// </summary>
    private void ReportingToDataBind()
    {
        if (ViewState["Employees"] == null)
        {
            string tag = "ReportingTo";
            Hashtable htIn = new Hashtable();
            htIn.Add("@tag", tag);
            if (Convert.ToString(Request.QueryString["WhatsAppScheduleID"]) != null)
                htIn.Add("@ScheduleId", Convert.ToString(Request.QueryString["WhatsAppScheduleID"]));
            else
                htIn.Add("@ScheduleId", " ");
            ds = objEmployee.GetReportingToWhatsAppIds(htIn);
            ds.Tables[0].DefaultView.RowFilter = "Employee_Status='Active'";
            DataTable dt = ds.Tables[0].DefaultView.ToTable();
            DataSet dsActive = new DataSet();
            dsActive.Tables.Add(dt);
            ViewState["Employees"] = dsActive;
            grv_EmpDetails.DataSource = this.ds.Tables[0].DefaultView;
            grv_EmpDetails.DataBind();
        }
        else
        {
            ViewState["EmployeesList"] = null;
            ds = (DataSet)ViewState["Employees"];
        }
        grv_EmpDetails.DataSource = this.ds.Tables[0].DefaultView;
        grv_EmpDetails.DataBind();
    }
    #endregion ReportingToDataBind
}
