/*
 * Backs the page that creates or edits a scheduled report email: the user picks a report and its
 * filters, a daily, weekly or monthly send pattern, the recipients and a message template, and the
 * page saves them through EmailConfiguration. Page_Load localises captions and injects client
 * scripts on every request. On the first request with a ScheduleId query value it copies the
 * stored schedule into the controls; without one it puts 0 in Session["ScheduleId"]. For schedules
 * sent to employees, the employee table is cached in ViewState["Employees"], filled by
 * shiftDataBind and flagged from the grid checkboxes and the hidden selected-row list.
 * btnSave_Click validates the form, writes the schedule, template, filters and addresses, and
 * serialises that table to XML.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Text;
using System.Net.Mail;
using Base;

public partial class Master_TA_UI_EmailSchedule : Base.BasePage
{
    /// <summary>
    /// Resource manager for the active session language; fields do not survive a postback, so
    /// Page_Load rebuilds it on every request and the row-prepared grid handler rebuilds it again.
    /// </summary>
    private ResourceManager rm;
    /// <summary>
    /// Culture taken from the current thread and passed to every GetString lookup on the page.
    /// </summary>
    private CultureInfo ci;
    private string source_Language;
    private int totRecords;
    private bool checkRecordExists;
    private bool checkLevel;
    private string strFromdate;
    private string gstrDateFormat;

    private EmailConfiguration objEmailConfiguration = new EmailConfiguration();
    private cls_Common objcommon = new cls_Common();
    ShiftAllocationEvendata obj = new ShiftAllocationEvendata();
    /// <summary>
    /// Working DataSet shared by the save, checkbox and binding handlers; each new page instance
    /// starts with it empty, so handlers reload it from ViewState["Employees"] before reading it.
    /// </summary>
    DataSet ds = new DataSet();
    /// <summary>
    /// Source of the employee search that shiftDataBind runs the first time the employee grid is
    /// needed.
    /// </summary>
    EmployeeEventData objEmployee = new EmployeeEventData();

    /// <summary>
    /// Stored values of the EmailSendType column: on load 1 checks the Attachment radio and any
    /// other value checks Link; on save 1 is written only when Attachment is checked.
    /// </summary>
    private enum EmailSendtype
    {
        LINK = 0,
        ATTACHMENT = 1
    };

    /// <summary>
    /// Stored values of the schedule's Authentication column: on load 1 checks Yes and any other
    /// value checks No.
    /// </summary>
    private enum LoginRequired
    {
        NO = 0,
        YES = 1
    };

    protected override void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);

        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language string doubles as the resource base name inside the
        // App_GlobalResources assembly, so each language resolves to its own resource set.
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        String CssPath = Convert.ToString(Session["GridCSS"]);
        grv_EmailEmpDetails.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);

        DataSet dsLDAP = new DataSet();
        // When the link-validation query returns any row, the send-type and login-required choices
        // are hidden; the radios keep their values, and btnSave_Click still reads rbAttachment and
        // rbYes. Tables[0] must exist or this throws.
        dsLDAP = objEmailConfiguration.LDAPLinkValidation();
        if (dsLDAP.Tables[0].Rows.Count > 0)
        {
            lblEmailSendType.Visible = false;
            rbAttachment.Visible = false;
            rbLink.Visible = false;
            lblLoginRequired.Visible = false;
            tdLoginRequired.Visible = false;
        }

        // Expired session: the popup shows an alert and closes itself, and the method returns
        // before any captions, scripts or schedule data are set.
        if (Session["Session_ActiveLanguage"] == null)
        {
            string Script1 = "<script language='javascript' type='text/javascript'>";
            Script1 = Script1 + "alert('" + rm.GetString("Alert_SessionExpired", ci) + "');self.close();";
            Script1 = Script1 + " </script>";
            RegisterStartupScript("closeScript1", Script1);
            return;
        }

        //Alert Messages
        string StrAlertScript = "";
        StrAlertScript = StrAlertScript + "<" + "script language='javascript'" + ">";
        // Hands the localised validation messages to the client SetAlertMessages function by
        // position; the client must read them in this same order.
        StrAlertScript = StrAlertScript + "SetAlertMessages('" + rm.GetString("Alert_Selectreportname", ci) +
            "','" + rm.GetString("Alert_EnterScheduleName", ci) +
            "','" + rm.GetString("Alert_SelectChooseFilters", ci) +
            "','" + rm.GetString("Alert_EnterTimeToSend", ci) +
            "','" + rm.GetString("Alert_EnterToMailIds", ci) +
            "','" + rm.GetString("Alert_EnterSubject", ci) + 
            "','" + rm.GetString("Alert_SelectDayTo", ci) +
            "','" + rm.GetString("Alert_Are_you_sure_to_Save", ci) + "');";
        StrAlertScript = StrAlertScript + "<" + "/" + "script" + ">";
        Page.RegisterStartupScript("SetAlertMessages", StrAlertScript);

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        LoadStrings(ci);

        // Carries the session time format to client script through a hidden field on every
        // request.
        hiddenTime.Value = Convert.ToString(Session["ITimeFormat"]);

        // First request only: fills the report list, clears the remembered report id that
        // btnChooseFilters_Click compares against, and runs the shared menu authorisation helper
        // for this page.
        if (!Page.IsPostBack)
        {
            // Must run before the schedule is loaded below, because setting
            // ddlReportName.SelectedValue can only pick an item that already exists in the list.
            LoadReportName();

            ViewState["Report"] = string.Empty;

            objcommon.menu("Masters_EmailConfiguration", "177");//Page Authorisation. 
        }

        string StrScript1 = string.Empty;
        StrScript1 = "<" + "script language='javascript'" + ">";
        // Registered on every request, postbacks included, so after each round trip the client
        // reapplies length limits, authentication state, To/CC state and the filter button state.
        StrScript1 = StrScript1 + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');" +
            "SetAuthentication();" +
            "EnableDisableToAndCC();" +
            "EnableChooseFilters();";  //To enable disable To & Cc based on the report category        
        StrScript1 = StrScript1 + "<" + "/" + "script" + ">";
        Page.RegisterStartupScript("MaxLength", StrScript1);

        if (!Page.IsPostBack)
        {
            // Edit mode: the query-string id selects the stored row. Each column is copied only
            // when its string form is non-empty, so DBNull and empty values leave the control at
            // its default.
            if (Request.QueryString["ScheduleId"] != null)
            {
                btnChooseFilters.Enabled = true;

                DataSet dsSchedule = new DataSet();
                // A non-numeric ScheduleId makes Convert.ToInt32 throw here; an id with no row
                // skips the whole block and falls through to the sample date at the end.
                dsSchedule = objEmailConfiguration.SelectEmailScheduleBasedOnId(Convert.ToInt32(Request.QueryString["ScheduleId"]));
                if (dsSchedule.Tables[0].Rows.Count > 0)
                {
                    // Set only when the row exists; it holds a string here, while a new schedule
                    // stores the integer 0.
                    Session["ScheduleId"] = Convert.ToString(Request.QueryString["ScheduleId"]);
                    if (Convert.ToString(dsSchedule.Tables[0].Rows[0]["ScheduleName"]) != "")
                    {
                        txtScheduleName.Text = Convert.ToString(dsSchedule.Tables[0].Rows[0]["ScheduleName"]);
                    }

                    // Stays 0 when the column is empty, which selects the No radio further down.
                    int LoginRequired = 0; ;
                    if (Convert.ToString(dsSchedule.Tables[0].Rows[0]["Authentication"]) != "")
                    {
                        LoginRequired = Convert.ToInt32(dsSchedule.Tables[0].Rows[0]["Authentication"]);  //Anonymous 0 
                    }

                    if (Convert.ToString(dsSchedule.Tables[0].Rows[0]["ReportId"]) != "")
                    {
                        // DropDownList throws if the stored report id is not among the reports
                        // loaded for the current user group.
                        ddlReportName.SelectedValue = Convert.ToString(dsSchedule.Tables[0].Rows[0]["ReportId"]);
                    }

                    if (Convert.ToString(dsSchedule.Tables[0].Rows[0]["FileType"]) != "")
                    {
                        ddlFileType.SelectedValue = Convert.ToString(dsSchedule.Tables[0].Rows[0]["FileType"]);
                    }

                    // Kept in a local because the frequency radios are set only after the
                    // recipient section below.
                    string Frequency = "";
                    if (Convert.ToString(dsSchedule.Tables[0].Rows[0]["Frequency"]) != "")
                    {
                        Frequency = Convert.ToString(dsSchedule.Tables[0].Rows[0]["Frequency"]);
                    }

                    if (Convert.ToString(dsSchedule.Tables[0].Rows[0]["DateTo"]) != "")
                    {
                        ddlDateTo.SelectedValue = Convert.ToString(dsSchedule.Tables[0].Rows[0]["DateTo"]);
                    }

                    int EmailSendType = 0;
                    if (Convert.ToString(dsSchedule.Tables[0].Rows[0]["EmailSendType"]) != "")
                    {
                        EmailSendType = Convert.ToInt32(dsSchedule.Tables[0].Rows[0]["EmailSendType"]);
                    }

                    if (Convert.ToString(dsSchedule.Tables[0].Rows[0]["Subject"]) != "")
                    {
                        txtSubject.Text = Convert.ToString(dsSchedule.Tables[0].Rows[0]["Subject"]);
                    }

                    if (Convert.ToString(dsSchedule.Tables[0].Rows[0]["EmailContent"]) != "")
                    {
                        // The stored content is HTML; HtmlConverter reduces it to plain text for
                        // editing, and on save ConvertPlainTextToHtml rebuilds markup, so only the
                        // formatting that method produces survives an edit.
                        editor.InnerText = Convert.ToString(dsSchedule.Tables[0].Rows[0]["EmailContent"]);

                        string strHtml = ConvertHtmlToPlainText(editor.InnerText);

                        HtmlConverter hx = new HtmlConverter();
                        string text = hx.ConvertHtmlToPlainText(editor.InnerText);
                        editor.InnerText = text;

                    }

                    if (Convert.ToString(dsSchedule.Tables[0].Rows[0]["ToEmailList"]) != "")
                    {
                        txtToemailID.Text = Convert.ToString(dsSchedule.Tables[0].Rows[0]["ToEmailList"]);
                    }

                    if (Convert.ToString(dsSchedule.Tables[0].Rows[0]["CCEmailList"]) != "")
                    {
                        txtCCemailID.Text = Convert.ToString(dsSchedule.Tables[0].Rows[0]["CCEmailList"]);
                    }

                    if (Convert.ToString(dsSchedule.Tables[0].Rows[0]["Filters"]) != "")
                    {
                        hdnFilters.Value = Convert.ToString(dsSchedule.Tables[0].Rows[0]["Filters"]);
                    }

                    if (Convert.ToString(dsSchedule.Tables[0].Rows[0]["ReportType"]) != "")
                    {
                        hdnReportType.Value = Convert.ToString(dsSchedule.Tables[0].Rows[0]["ReportType"]);
                    }

                    if (Convert.ToString(dsSchedule.Tables[0].Rows[0]["CompanyId"]) != "")
                    {
                        hdnCompanyId.Value = Convert.ToString(dsSchedule.Tables[0].Rows[0]["CompanyId"]);
                    }

                    // Copied into session, unlike the other fields, so the company id outlives
                    // this request.
                    Session["parentLevelId_modify"] = hdnCompanyId.Value;
                    divTowhom.Style.Add("display", "");
                    divTimeOption.Style.Add("display", "");
                    // ToWhom 1 means employees, 0 means others and any other value means
                    // reporting-to. The reminder panel shows only for 1 with a reminder value that
                    // is neither empty nor "0": "3" shows the panel with 3, while "0" hides it and
                    // disables the box.
                    if (Convert.ToString(dsSchedule.Tables[0].Rows[0]["ToWhom"]) == "1")
                    {
                        if (Convert.ToString(dsSchedule.Tables[0].Rows[0]["Reminder_afterDays"]) != "" &&
                              Convert.ToString(dsSchedule.Tables[0].Rows[0]["Reminder_afterDays"]) != "0")
                        {
                            divAfterDays.Style.Add("display", "");
                            chkboxReporting.Checked = true;
                            txtAfter.Enabled = true;
                            txtAfter.Text = Convert.ToString(dsSchedule.Tables[0].Rows[0]["Reminder_afterDays"]);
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

                    // The time goes to the employee textbox for every ToWhom except 0, which uses
                    // txtTimeToSend; save mirrors this by reading txtTimeToSend only when
                    // rbtnOthers is checked.
                    if (Convert.ToString(dsSchedule.Tables[0].Rows[0]["ToWhom"]) == "1")
                    {
                        if (Convert.ToString(dsSchedule.Tables[0].Rows[0]["TimeToSend"]) != "")
                        {
                            txtTimeToSendEmp.Text = Convert.ToString(dsSchedule.Tables[0].Rows[0]["TimeToSend"]);
                        }
                        rbtnEmployee.Checked = true;
                    }
                    else if (Convert.ToString(dsSchedule.Tables[0].Rows[0]["ToWhom"]) == "0")
                    {
                        if (Convert.ToString(dsSchedule.Tables[0].Rows[0]["TimeToSend"]) != "")
                        {
                            txtTimeToSend.Text = Convert.ToString(dsSchedule.Tables[0].Rows[0]["TimeToSend"]);
                        }
                        rbtnOthers.Checked = true;
                    }
                    else
                    {
                        if (Convert.ToString(dsSchedule.Tables[0].Rows[0]["TimeToSend"]) != "")
                        {
                            txtTimeToSendEmp.Text = Convert.ToString(dsSchedule.Tables[0].Rows[0]["TimeToSend"]);
                        }
                        rbtnReportingTo.Checked = true;
                    }

                    // Called directly, after the radios are set, so the employee table is loaded
                    // and the panels match. It also resets the session selection values and shows
                    // divAfterDays whenever an employee option is checked, after the reminder
                    // block above has already set it.
                    rbtnEmployee_CheckedChanged(sender, e);

                    // Falls back to option "1" when no time option is stored.
                    if (Convert.ToString(dsSchedule.Tables[0].Rows[0]["TimeSendOption"]) != "")
                    {
                        ddlTimeOption.SelectedValue = Convert.ToString(dsSchedule.Tables[0].Rows[0]["TimeSendOption"]);
                    }
                    else
                    {
                        ddlTimeOption.SelectedValue = "1";
                    }


                    // Only the exact strings "Daily" and "Monthly" are matched; any other value,
                    // empty included, selects Weekly.
                    if (Frequency == "Daily")
                    {
                        rbDaily.Checked = true;
                        rbWeekly.Checked = false;
                        rbMonthly.Checked = false;
                    }
                    else if (Frequency == "Monthly")
                    {
                        rbMonthly.Checked = true;
                        rbWeekly.Checked = false;
                        rbDaily.Checked = false;

                        if (Convert.ToString(dsSchedule.Tables[0].Rows[0]["DateToSend"]) != "")
                        {
                            ddlDateToSend.SelectedValue = Convert.ToString(dsSchedule.Tables[0].Rows[0]["DateToSend"]);
                        }
                        if (Convert.ToString(dsSchedule.Tables[0].Rows[0]["DateFrom"]) != "")
                        {
                            ddlDateFrom.SelectedValue = Convert.ToString(dsSchedule.Tables[0].Rows[0]["DateFrom"]);
                        }
                        if (Convert.ToString(dsSchedule.Tables[0].Rows[0]["DateTo"]) != "")
                        {
                            ddlDateTo.SelectedValue = Convert.ToString(dsSchedule.Tables[0].Rows[0]["DateTo"]);
                        }
                    }
                    else
                    {
                        rbWeekly.Checked = true;
                        rbDaily.Checked = false;
                        rbMonthly.Checked = false;

                        if (Convert.ToString(dsSchedule.Tables[0].Rows[0]["DayToSend"]) != "")
                        {
                            // Stored day names are mapped to the list values 1–7 by
                            // SelectDropDownItem; an unrecognised name maps to "1".
                            ddlDayToSend.SelectedValue = SelectDropDownItem(Convert.ToString(dsSchedule.Tables[0].Rows[0]["DayToSend"]));
                        }
                        if (Convert.ToString(dsSchedule.Tables[0].Rows[0]["DayFrom"]) != "")
                        {
                            ddlDayFrom.SelectedValue = SelectDropDownItem(Convert.ToString(dsSchedule.Tables[0].Rows[0]["DayFrom"]));
                        }
                        if (Convert.ToString(dsSchedule.Tables[0].Rows[0]["DayTo"]) != "")
                        {
                            ddlDayTo.SelectedValue = SelectDropDownItem(Convert.ToString(dsSchedule.Tables[0].Rows[0]["DayTo"]));
                        }
                    }

                    // Converts the enum to int so it can be compared with the numeric column value
                    // read above.
                    if (Convert.ToInt32(EmailSendtype.ATTACHMENT) == EmailSendType)
                    {
                        rbAttachment.Checked = true;
                        rbLink.Checked = false;
                    }
                    else
                    {
                        rbLink.Checked = true;
                        rbAttachment.Checked = false;
                    }

                    if (Convert.ToInt32(Master_TA_UI_EmailSchedule.LoginRequired.YES) == LoginRequired)
                    {
                        rbYes.Checked = true;
                        rbNo.Checked = false;
                    }
                    else
                    {
                        rbNo.Checked = true;
                        rbYes.Checked = false;
                    }

                    // Registered under the key "Script", which showToAndCC also uses; only one
                    // startup script per key is emitted, so the order of registration decides
                    // which one runs.
                    string StrScript = string.Empty;
                    StrScript = "<" + "script language='javascript'" + ">";
                    StrScript += "SetFrequency();SetAuthentication();";
                    StrScript = StrScript + "<" + "/" + "script" + ">";
                    Page.RegisterStartupScript("Script", StrScript);

                    // The edit path returns early, so the sample date is set here as well as at
                    // the end of the method.
                    GetSampleDataForDaily();
                    return;
                }
            }
            else
            {
                // A new schedule marks itself in session with 0.
                Session["ScheduleId"] = 0;
            }
        }
        GetSampleDataForDaily();
    }
    /// <summary>
    /// Shows yesterday as the daily sample date. The short date string is parsed back with the
    /// current culture and reformatted as day/month/four-digit year; if the parse fails, the catch
    /// shows the culture's default date-time text instead.
    /// </summary>
    private void GetSampleDataForDaily()
    {
        try
        {
            lbldailysamplevalue.Text = Convert.ToDateTime(DateTime.Now.AddDays(-1).ToShortDateString()).ToString("dd/MM/yyyy");
        }
        catch
        {
            lbldailysamplevalue.Text = DateTime.Now.AddDays(-1).ToString();
        }
    }
    /// <summary>
    /// Assigns localised captions on every request. Buttons get two leading non-breaking spaces as
    /// padding. A key missing from the resources yields null, which leaves that control's text
    /// empty.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lblApprovalTO.Text = rm.GetString("Caption_ToMailIds", ci);
        lblApprovalCC.Text = rm.GetString("Caption_CcMailIds", ci);
        btnSave.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btnApprovalTO.Text = rm.GetString("Caption_To", ci);
        btnApprovalCC.Text = rm.GetString("Caption_CC", ci);

        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lblSelectEmployee.Text = rm.GetString("lblSelectEmployee", ci);
        lbl_EmailSchedule.Text = rm.GetString("Masters_EmailConfiguration", ci);
        lblScheduleName.Text = rm.GetString("lblEmailScheduleName", ci);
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
        lblEmailSendType.Text = rm.GetString("lblEmailEmailSendtype", ci);
        rbAttachment.Text = rm.GetString("lblEmailAttachment", ci);
        rbLink.Text = rm.GetString("lblEmailLink", ci);
        lblLoginRequired.Text = rm.GetString("lblEmailLoginRequired", ci);
        rbYes.Text = rm.GetString("ShiftSetting_Yes", ci);
        rbNo.Text = rm.GetString("ShiftSetting_No", ci);               
        lblEmailTemplate.Text = rm.GetString("lblEmailEmailTemplate", ci);
        lblSubject.Text = rm.GetString("lblEmailSubject", ci);
    }

    //To Load Report Name
    public void LoadReportName()
    {
        DataSet dsReport = new DataSet();
        dsReport = objEmailConfiguration.SelectReportsForEmailSchedule(Convert.ToString(Session["UserGroupName"]));
        // With no rows the list is not bound, so on first load it stays empty and the save and
        // filter checks see no selection.
        if (dsReport.Tables[0].Rows.Count > 0)
        {
            ViewState["ReportNames"] = dsReport.Tables[0];
            ddlReportName.DataSource = dsReport;
            ddlReportName.DataValueField = "pageId";
            ddlReportName.DataTextField = "displayName";
            ddlReportName.DataBind();
        }

        // Display names are resource keys translated here. Three names are instead set to fixed
        // English text. A key not in the resources becomes an empty item text, because
        // Convert.ToString turns the null into "".
        foreach (ListItem lstItem in ddlReportName.Items)
        {
            if (lstItem.Text == "Report_CountFactor_WorkingDays")
            {
                lstItem.Text = "Count factor Working days";
            }
            else if (lstItem.Text == "Leave Approval")
            {
                lstItem.Text = "Leave Approval";
            }
            else if (lstItem.Text == "Onduty Approval")
            {
                lstItem.Text = "Onduty Approval";
            }
            else
            {
                lstItem.Text = Convert.ToString(rm.GetString(lstItem.Text));
            }
        }
    }

    /// <summary>
    /// Regex-based stripping for stored template HTML. It drops script and style blocks, turns
    /// br/div/p opening tags and closing div/p/h1–h6 tags into newlines, removes the remaining tags
    /// and &amp;nbsp;, decodes five entities, squeezes blank-line runs and collapses horizontal
    /// whitespace. Example: "&lt;p&gt;Hi&amp;nbsp;there&lt;/p&gt;&lt;br&gt;Bye" becomes "Hithere",
    /// a blank line, then "Bye", because &amp;nbsp; is removed without a space.
    /// </summary>
    public string ConvertHtmlToPlainText(string htmlContent)
    {
        // Null, empty or whitespace-only input returns an empty string before any regex runs.
        if (string.IsNullOrWhiteSpace(htmlContent))
        {
            return string.Empty;
        }

        // Remove script and style blocks
        htmlContent = Regex.Replace(
            htmlContent,
            "<script[^>]*>[\\s\\S]*?</script>|<style[^>]*>[\\s\\S]*?</style>",
            string.Empty,
            RegexOptions.IgnoreCase
        );

        // Convert block-level elements to line breaks
        htmlContent = Regex.Replace(
            htmlContent,
            "<(br|div|p)[^>]*>",
            "\n",
            RegexOptions.IgnoreCase
        );

        // Closing block tags add a second newline, so a paragraph followed by a break yields a
        // blank line that the newline squeeze below keeps as one blank line.
        htmlContent = Regex.Replace(
            htmlContent,
            "<\\/(div|p|h[1-6])>",
            "\n",
            RegexOptions.IgnoreCase
        );


        // Remove the rest of the HTML tags
        htmlContent = Regex.Replace(htmlContent, "<[^>]+>|&nbsp;", string.Empty).Trim();

        // Decode common HTML entities
        htmlContent = Regex.Replace(htmlContent, "&lt;", "<", RegexOptions.IgnoreCase);
        htmlContent = Regex.Replace(htmlContent, "&gt;", ">", RegexOptions.IgnoreCase);
        htmlContent = Regex.Replace(htmlContent, "&quot;", "\"", RegexOptions.IgnoreCase);
        htmlContent = Regex.Replace(htmlContent, "&apos;", "'", RegexOptions.IgnoreCase);
        // &amp; is decoded last so "&amp;lt;" ends as "&lt;" and not "<"; decoding it first would
        // let the earlier rules fire on the result.
        htmlContent = Regex.Replace(htmlContent, "&amp;", "&", RegexOptions.IgnoreCase);

        // Remove excessive newlines
        htmlContent = Regex.Replace(htmlContent, "\\n\\s*\\n", "\n\n");

        // Remove excessive whitespace
        htmlContent = Regex.Replace(htmlContent, "[ \\t\\r\\f\\v]+", " "); // Collapse spaces

        // A second trim, because entity decoding and whitespace collapsing can leave leading or
        // trailing spaces after the earlier trim.
        htmlContent = htmlContent.Trim(); // Trim remaining

        return htmlContent;
    }

    /// <summary>
    /// Rebuilds HTML line by line from the edited text. The tests run in this order and the first
    /// match wins: a leading middle dot makes a list item, "Chapter" anywhere makes styled
    /// underlined text, a leading "http" makes a link, "@" anywhere makes a mailto link, and
    /// anything else becomes a div plus a break. An empty line becomes
    /// "&lt;div&gt;&lt;/div&gt;&lt;br/&gt;".
    /// </summary>
    private string ConvertPlainTextToHtml(string plainText)
    {
        StringBuilder sb = new StringBuilder();

        // Split by new lines and process each part
        var lines = plainText.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);

        foreach (var line in lines)
        {
            // Because of the test order, a line starting with "http" that also contains "@"
            // becomes a plain link, and a bullet line containing "Chapter" stays a list item.
            if (line.StartsWith("·")) // If it's a bullet point
            {
                sb.Append("<li>" + line.Substring(1).Trim() + "</li>"); // Convert bullet to <li>
            }
            else if (line.Contains("Chapter"))
            {
                sb.Append("<u style='color:blue; font:Calibri;size:11;'>" + line + "</u><br/>"); // Make "Chapter X" underlined and styled
            }
            else if (line.StartsWith("http"))
            {
                sb.Append("<a style='color:blue; font:Calibri;size:11;' href='" + line + "'>" + line + "</a><br/>"); // Convert URLs into hyperlinks
            }
            else if (line.Contains("@"))
            {
                sb.Append("<u><a style='color:blue; font:Calibri;size:11;' href='mailto:" + line + "'>" + line + "</a></u><br/>"); // Convert emails into clickable mailto links
            }
            else
            {
                sb.Append("<div>" + line + "</div><br/>"); // Wrap regular text in <div> with <br/> after it
            }
        }

        // Convert <li> items into proper <ul> lists
        string formattedHtml = sb.ToString();
        // Each <li> gets its own <ul> prefix: the two lines "· A" and "· B" give
        // "<ul><li>A</li><ul><li>B</li>".
        formattedHtml = formattedHtml.Replace("<li>", "<ul><li>").Replace("</li><br/><div>", "</li></ul><div>"); // Properly structure lists

        return formattedHtml;
    }



    //To Save in Map_EmailSchedulerMaster
    protected void btnSave_Click(object sender, EventArgs e)
    {
        // Validates the form and then writes the schedule row, template, filters, employee table
        // and To/CC addresses. A new schedule is keyed by the id that the insert returns; an edit
        // is keyed by the query-string ScheduleId throughout.
        string strText = editor.InnerText.ToString();
        string strHTMLContent = ConvertPlainTextToHtml(strText);
        string Frequency = string.Empty;
        string strDayFrom = string.Empty;
        string strDayTo = "Daily";
        // Addresses are separated by semicolons only. A trailing semicolon leaves an empty entry,
        // which fails ValidateEmailID, so the whole save is refused with the invalid-address
        // message.
        string[] splitter = { ";" };

        System.Text.StringBuilder sbFilters = new System.Text.StringBuilder();

        // For these two report ids the filter string is built here, overwriting whatever the
        // filter window left in hdnFilters, and report type and company are forced to 0. This runs
        // before validation, so an empty SelectedValue makes Convert.ToInt32 throw here.
        if (Convert.ToInt32(ddlReportName.SelectedValue) == 248)
        {
            hdnReportType.Value = "0";

            sbFilters.Append("@fromDat= Duration_From ,");
            sbFilters.Append("@ToDat= Duration_To ,");
            sbFilters.Append("@empId=,");
            sbFilters.Append("@shift= 0,");
            sbFilters.Append("@EmployeeName=,");
            sbFilters.Append("@LevelID=0,");
            sbFilters.Append("@EmployeeCategory=0,");
            sbFilters.Append("@EmployeeType=0,");
            sbFilters.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
            sbFilters.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
            sbFilters.Append("@EmpSwipeCard=,");
            // Convert.ToInt32 of a missing session value gives 0, so the filter then reads
            // "@ParentId=0".
            sbFilters.Append("@ParentId=" + (Convert.ToInt32(Session["parentLevelId"])).ToString() + ",");
            sbFilters.Append("@DesignationID=0,");
            sbFilters.Append("@Gender=Both,");
            sbFilters.Append("@LeaveType=All,");
            sbFilters.Append("@LeaveStatus=All,");
            sbFilters.Append("@EmpAutoId=0");

            hdnFilters.Value = Convert.ToString(sbFilters);

            hdnCompanyId.Value = "0";
        }
        else if (Convert.ToInt32(ddlReportName.SelectedValue) == 249)
        {
            hdnReportType.Value = "0";

            sbFilters.Append("@fromDate= Duration_From ,");
            sbFilters.Append("@ToDate= Duration_To ,");
            sbFilters.Append("@EmployeeId=,");
            sbFilters.Append("@EmployeeName=,");
            sbFilters.Append("@LevelID=0,");
            sbFilters.Append("@EmployeeCategory=0,");
            sbFilters.Append("@EmployeeType=0,");
            sbFilters.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
            sbFilters.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
            sbFilters.Append("@EmpSwipeCard=,");
            sbFilters.Append("@ParentId=" + (Convert.ToInt32(Session["parentLevelId"])).ToString() + ",");
            sbFilters.Append("@Status=All,");
            sbFilters.Append("@DesignationID=0,");
            sbFilters.Append("@EmpAutoId=0,");
            sbFilters.Append("@Gender=Both");

            hdnFilters.Value = Convert.ToString(sbFilters);

            hdnCompanyId.Value = "0";
        }

        // Checks run in a fixed order; the first failure shows its message and ends the save. An
        // empty To list is not rejected.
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
        else if (txtTimeToSend.Text.Trim() == "" && txtTimeToSendEmp.Text.Trim() == "")
        {
            Message(rm.GetString("Alert_EnterTimeToSend", ci));
            return;
        }
        else if (txtToemailID.Text != string.Empty)
        {
            string strTo = txtToemailID.Text;
            string[] usrListTo = strTo.Split(splitter[0].ToCharArray());

            foreach (string EmailID in usrListTo)
            {
                if (!ValidateEmailID(EmailID))
                {
                    Message(rm.GetString("Alert_EnterValidEmailIdinToMailIds", ci));
                    return;
                }
            }
        }

        if (txtCCemailID.Text != string.Empty)
        {
            string strCC = txtCCemailID.Text;
            string[] usrListCC = strCC.Split(splitter[0].ToCharArray());

            foreach (string EmailID in usrListCC)
            {
                if (!ValidateEmailID(EmailID))
                {
                    Message(rm.GetString("Alert_EnterValidEmailIdinCcMailIds", ci));
                    return;
                }
            }
        }

        int ToWhom = 0; // 1: To Your Employees , 0: To you 
        int TimeSendOption = 0;

        // For employee or reporting-to recipients, ids from the hidden list are flagged in the
        // cached table; then at least one flagged row must exist and every flagged row must have
        // an email address. When ViewState["Employees"] is null, these checks are skipped.
        if (rbtnEmployee.Checked || rbtnReportingTo.Checked)
        {
            string Emp = hdnSelectRow.Value;  // To check atleast one employee should be selected

            // 1 for employees, 2 for reporting-to; ToWhom stays 0 when Others is chosen.
            ToWhom = rbtnEmployee.Checked ? 1 : 2;
            if (ViewState["Employees"] != null)
            {
                if (hdnSelectRow.Value != "")
                {
                    ds = (DataSet)ViewState["Employees"];
                    // hdnSelectRow holds comma-separated Employee_Code_Id values, so "E1,E7" flags
                    // those two rows. This loop only ever sets flags to 1.
                    string[] SelectedEmpID = hdnSelectRow.Value.Split(',');

                    foreach (string EmpId in SelectedEmpID)
                    {
                        foreach (DataRow rowEmployee in ds.Tables[0].Rows)
                        {
                            if (Convert.ToString(rowEmployee["Employee_Code_Id"]) == EmpId)
                            {
                                rowEmployee["emailScheduler_flag"] = 1;
                            }
                        }
                    }
                    ViewState["Employees"] = ds;
                }
                ds = (DataSet)ViewState["Employees"];
                DataRow[] dr = ds.Tables[0].Select("emailScheduler_flag=1");//'condition to check atleast one employee have been selected

                if (dr.Length == 0)
                {
                    // The panels are reshown so the grid stays visible next to the message.
                    divTowhom.Style.Add("display", "");
                    divTimeOption.Style.Add("display", "");
                    divgrid.Style.Add("display", "");
                    Message("Select any one employee in the listview");
                    return;
                }

                for (int i = 0; i < dr.Length; i++)
                {
                    if (Convert.ToString(dr[i]["EmailId"]) == "")
                    {
                        divTowhom.Style.Add("display", "");
                        divTimeOption.Style.Add("display", "");
                        divgrid.Style.Add("display", "");
                        Message("Email id is not availabe for this employee id : " + Convert.ToString(dr[i]["Employee_Code_Id"]));
                        return;
                    }

                }
            }

        }

        TimeSendOption = Convert.ToInt16(ddlTimeOption.SelectedItem.Value);

        // Monthly takes precedence over Weekly, and Daily is the fallback when neither is checked.
        Frequency = rbMonthly.Checked ? "Monthly" : rbWeekly.Checked ? "Weekly" : "Daily";
        int EmailSendType = Convert.ToInt32(EmailSendtype.LINK);
        if (rbAttachment.Checked)
        {
            EmailSendType = Convert.ToInt32(EmailSendtype.ATTACHMENT);
        }

        int LoginRequired = rbYes.Checked ? Convert.ToInt32(Master_TA_UI_EmailSchedule.LoginRequired.YES) : Convert.ToInt32(Master_TA_UI_EmailSchedule.LoginRequired.NO);

        int result = 0;
        string ReportName = "";
        String emailIds = Convert.ToString(Session["EmployeeIds"]);
        int ReminderAfterDays = 0;
        // A reminder is stored only for ToWhom 1 with the box ticked; text in txtAfter that is not
        // numeric makes Convert.ToInt32 throw.
        if (ToWhom == 1)
        {
            if (chkboxReporting.Checked && txtAfter.Text != "")
            {
                ReminderAfterDays = Convert.ToInt32(txtAfter.Text);
            }
        }
        if (Request.QueryString["ScheduleId"] == null)
        {
            // The stored report name is the list's display text, except for report id 183 with
            // report type "0", which stores a fixed name.
            if (Convert.ToString(hdnReportType.Value) == "0" && Convert.ToInt32(ddlReportName.SelectedValue) == 183)
            {
                ReportName = "RawDataDetailed";
            }
            else
            {
                ReportName = ddlReportName.SelectedItem.Text;
            }
            // The weekly day fields and monthly date fields are sent for every frequency.
            // rbtnOthers decides which time box is used, and mode "I" with id 0 asks for an
            // insert.
            result = objEmailConfiguration.InsertUpdateEmailScheduleDetails(txtScheduleName.Text, Convert.ToInt32(ddlReportName.SelectedValue), Frequency, ddlDayToSend.SelectedItem.Text, ddlDayFrom.SelectedItem.Text, ddlDayTo.SelectedItem.Text, Convert.ToInt32(ddlDateToSend.SelectedValue), Convert.ToInt32(ddlDateFrom.SelectedValue), Convert.ToInt32(ddlDateTo.SelectedValue), rbtnOthers.Checked ? txtTimeToSend.Text : txtTimeToSendEmp.Text, Convert.ToInt32(Session["EmpAutoId"]), EmailSendType, LoginRequired, ddlFileType.SelectedValue, 1, 0, "I", ReportName, ToWhom, TimeSendOption, ReminderAfterDays);
            // A result of 0 means the schedule name already exists; nothing else is written in
            // that case.
            if (result == 0)
            {
                Message(rm.GetString("Alert_ScheduleNamealreadyexists", ci));
                return;
            }

            //Save Email Template only when Insert
            objEmailConfiguration.InsertUpdateEmailTemplate(result, txtSubject.Text, strHTMLContent, "I");

            //Insert Filters
            objEmailConfiguration.InsertUpdateEmailScheduleFilters(result, hdnFilters.Value, hdnReportType.Value, "I", Convert.ToInt32(hdnCompanyId.Value));
        }
        else
        {   
            if (Convert.ToString(hdnReportType.Value) == "0" && Convert.ToInt32(ddlReportName.SelectedValue) == 183)
            {
                ReportName = "RawDataDetailed";
            }
            else
            {
                ReportName = ddlReportName.SelectedItem.Text;
            }
            // Same call in mode "U" with the query-string id; the returned result is checked the
            // same way as on insert.
            result = objEmailConfiguration.InsertUpdateEmailScheduleDetails(txtScheduleName.Text, Convert.ToInt32(ddlReportName.SelectedValue), Frequency, ddlDayToSend.SelectedItem.Text, ddlDayFrom.SelectedItem.Text, ddlDayTo.SelectedItem.Text, Convert.ToInt32(ddlDateToSend.SelectedValue), Convert.ToInt32(ddlDateFrom.SelectedValue), Convert.ToInt32(ddlDateTo.SelectedValue), rbtnOthers.Checked ? txtTimeToSend.Text : txtTimeToSendEmp.Text, Convert.ToInt32(Session["EmpAutoId"]), EmailSendType, LoginRequired, ddlFileType.SelectedValue, 1, Convert.ToInt32(Request.QueryString["ScheduleId"]), "U", ReportName, ToWhom, TimeSendOption, ReminderAfterDays);
            if (result == 0)
            {
                Message(rm.GetString("Alert_ScheduleNamealreadyexists", ci));
                return;
            }

            // In edit mode the template is written twice: first an insert keyed by the value
            // returned from the update call, then an update keyed by the query-string id.
            objEmailConfiguration.InsertUpdateEmailTemplate(result, txtSubject.Text, strHTMLContent, "I");
            objEmailConfiguration.InsertUpdateEmailTemplate(Convert.ToInt32(Request.QueryString["ScheduleId"]), txtSubject.Text, strHTMLContent, "U");

            //insert Filters
            objEmailConfiguration.InsertUpdateEmailScheduleFilters(Convert.ToInt32(Request.QueryString["ScheduleId"]), hdnFilters.Value, hdnReportType.Value, "U", Convert.ToInt32(hdnCompanyId.Value));
            // Stored addresses are deleted after the filters are written and before the loops
            // below re-insert the current lists, so an edit replaces the addresses and does not
            // append to them.
            objEmailConfiguration.DeleteMailIDBeforeInserting(Convert.ToInt32(Request.QueryString["ScheduleId"]));
        }

        if (rbtnEmployee.Checked || rbtnReportingTo.Checked)
        {
            if (ViewState["Employees"] != null)
            {
                // The whole cached table is sent as XML written without a schema, unflagged rows
                // included, each carrying its emailScheduler_flag value.
                ds = (DataSet)ViewState["Employees"];
                StringWriter sWriter = new StringWriter();
                ds.WriteXml(sWriter);
                string xmlEmployee = Convert.ToString(sWriter);

                if (Request.QueryString["ScheduleId"] == null)
                {
                    objEmailConfiguration.InsertAndUpdatEmployeeDetails(result, xmlEmployee);    //Employee---->ModuleId=90
                }
                else
                {
                    objEmailConfiguration.InsertAndUpdatEmployeeDetails(Convert.ToInt32(Request.QueryString["ScheduleId"]), xmlEmployee); //Employee---->ModuleId=90
                }
            }
        }
        else
        {
            // Switching an existing schedule to Others removes its stored employee rows.
            if (Request.QueryString["ScheduleId"] != null)
            {
                objEmailConfiguration.DeleteEmployeeDetails(Convert.ToInt32(Request.QueryString["ScheduleId"])); //Employee---->ModuleId=90
            }
        }

        //Insert Email
        if (txtToemailID.Text != string.Empty)
        {
            string strTo = txtToemailID.Text;
            string[] usrListTo = strTo.Split(splitter[0].ToCharArray());

            // Only entries that pass validation are inserted, trimmed; an address listed twice is
            // inserted twice.
            foreach (string EmailID in usrListTo)
            {
                if (ValidateEmailID(EmailID))
                {
                    if (Request.QueryString["ScheduleId"] == null)
                    {
                        objEmailConfiguration.InsertMailIds(result, "To", EmailID.Trim());
                    }
                    else
                    {
                        objEmailConfiguration.InsertMailIds(Convert.ToInt32(Request.QueryString["ScheduleId"]), "To", EmailID.Trim());
                    }
                }
            }
        }

        if (txtCCemailID.Text != string.Empty)
        {
            string strCC = txtCCemailID.Text;
            string[] usrListCC = strCC.Split(splitter[0].ToCharArray());

            foreach (string EmailID in usrListCC)
            {
                if (ValidateEmailID(EmailID))
                {
                    if (Request.QueryString["ScheduleId"] == null)
                    {
                        objEmailConfiguration.InsertMailIds(result, "CC", EmailID.Trim());
                    }
                    else
                    {
                        objEmailConfiguration.InsertMailIds(Convert.ToInt32(Request.QueryString["ScheduleId"]), "CC", EmailID.Trim());
                    }
                }
            }
        }

        string Message1;

        if (Request.QueryString["ScheduleId"] == null)
        {
            Message1 = rm.GetString("Alert_EmailSchedulerSavedSuccessfully", ci);
        }
        else
        {
            Message1 = rm.GetString("Alert_EmailSchedulerUpdatedSuccessfully", ci);
        }

        //Alert Message
        string StrScript = "<" + "script language='javascript'" + ">";
        // Shows the localised result and then replaces the current history entry with the list
        // page, so going back does not return to this form.
        StrScript = StrScript + "alert('" + Message1 + "');location.replace('TA_UI_EmailScheduleList.aspx');";
        StrScript = StrScript + "<" + "/" + "script" + ">";
        RegisterStartupScript("inserted successfully", StrScript);

        // Clears the selections held in session and view state so the next schedule starts empty.
        Session["EmployeeDetails"] = null;
        Session["hdnReportFilters"] = null;
        ViewState["Employees"] = null;
    }

    /// <summary>
    /// Accepts letters, digits, underscore, hyphen and dot before the @. After it comes either one
    /// or more dot-terminated labels ending in 2–4 letters or 1–3 digits, or a bracketed form of
    /// three dotted numbers followed by a fourth. A host with no dot fails, as does a final label
    /// of five letters.
    /// </summary>
    public bool ValidateEmailID(string EmailID)
    {
        String sFilter = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
        // The pattern is compiled on every call; the one-second match timeout is caught below and
        // treated as no match.
        Regex regex = new Regex(sFilter, RegexOptions.None, TimeSpan.FromSeconds(1));

        // Null is rejected before matching; surrounding spaces are trimmed before the pattern is
        // applied.
        if (EmailID == null)
        {
            return (false);
        }

        bool isMatch;
        try
        {
            isMatch = regex.IsMatch(EmailID.Trim());
        }
        catch (RegexMatchTimeoutException)
        {
            isMatch = false;
        }

        if (isMatch)
        {
            return (true);
        }
        else { return (false); }
    }

    //To Go to Parent List Screen
    protected void btnBack_Click(object sender, EventArgs e)
    {
        // Returns to the schedule list without saving anything.
        Response.Redirect("TA_UI_EmailScheduleList.aspx");
    }

    //C-To trigger Event to Select Filters Popup Window
    protected void btnChooseFilters_Click(object sender, EventArgs e)
    {
        // The value "0" means no report is chosen. ViewState["Report"] remembers whose filters are
        // in session: the same report keeps them, while a different report or the first use clears
        // the filter, parent id and report-type session values.
        if (ddlReportName.SelectedValue != "0")
        {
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
                    // Only a change of report also blanks LateReportName; ClearSessions does not
                    // touch it.
                    Session["LateReportName"] = string.Empty;
                    ViewState["Report"] = ddlReportName.SelectedValue;
                }
            }
            else
            {
                ViewState["Report"] = ddlReportName.SelectedValue;
                ClearSessions();
            }

            showToAndCC();

            DataTable dtPath = new DataTable();
            dtPath = (DataTable)ViewState["ReportNames"];
            // Picks the chosen report's row from the cached report table by pageId; Rows[0] below
            // needs a match, so an id missing from ViewState["ReportNames"] throws.
            dtPath.DefaultView.RowFilter = "pageId='" + Convert.ToString(ddlReportName.SelectedValue) + "'";

            if (Request.QueryString["ScheduleId"] != null)
            {
                string StrScript = "<" + "script language='javascript'" + ">";
                // In edit mode the report window is opened with Source=Email and the schedule id;
                // a new schedule passes Source=Email only.
                StrScript = StrScript + "openURL('" + Convert.ToString(dtPath.DefaultView.ToTable().Rows[0]["path"]) + "?Source=Email&ScheduleId=" + Convert.ToInt32(Request.QueryString["ScheduleId"]) + "');";
                StrScript = StrScript + "<" + "/" + "script" + ">";
                Page.RegisterStartupScript("open report window", StrScript);
            }
            else
            {
                string StrScript = "<" + "script language='javascript'" + ">";
                StrScript = StrScript + "openURL('" + Convert.ToString(dtPath.DefaultView.ToTable().Rows[0]["path"]) + "?Source=Email');";
                StrScript = StrScript + "<" + "/" + "script" + ">";
                Page.RegisterStartupScript("open report window", StrScript);
            }
        }
        else
        {
            string Script = "<" + "script language='javascript' type='text/javascript'" + ">";
            Script = Script + "alert('" + rm.GetString("Alert_Selectreportnamefirst", ci) + "');";
            Script = Script + " <" + "/" + "script" + ">";
            RegisterStartupScript("Select Report Name", Script);

        }
    }

    /// <summary>
    /// Sets the values to empty strings and does not remove them, so readers see "" and not null.
    /// </summary>
    private void ClearSessions()
    {
        Session["hdnReportFilters"] = string.Empty;
        Session["EMailParentId"] = string.Empty;
        Session["ReportTypeID"] = string.Empty;
    }

    protected void ddlDayFrom_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    protected void ddlDayTo_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Builds Sunday through Saturday as values 1–7 and removes the day whose value equals itemID;
    /// for example, 3 leaves the six days other than Tuesday. The loop repeats once per original
    /// row count, but after the first pass nothing matches. A value outside 1–7 removes nothing.
    /// </summary>
    public DataSet dropdownItem(int itemID)
    {
        DataTable dtItem = new DataTable();
        dtItem.Columns.Add("Text", typeof(string));
        dtItem.Columns.Add("Value", typeof(string));
        dtItem.Rows.Add("Sunday", 1);
        dtItem.Rows.Add("Monday", 2);
        dtItem.Rows.Add("Tuesday", 3);
        dtItem.Rows.Add("Wednesday", 4);
        dtItem.Rows.Add("Thursday", 5);
        dtItem.Rows.Add("Friday", 6);
        dtItem.Rows.Add("Saturday", 7);

        for (int i = 0; i < dtItem.Rows.Count; i++)
        {
            DataRow[] rows = dtItem.Select("Value='" + itemID + "'");
            foreach (DataRow row in rows)
                dtItem.Rows.Remove(row);
        }


        DataSet dsItem = new DataSet();
        dsItem.Tables.Add(dtItem);
        return dsItem;
    }
    /// <summary>
    /// Binds ddlDayTo to the six remaining days and preselects the day before itemID, wrapping
    /// Sunday (1) to Saturday (7); for example, 4 (Wednesday) preselects 3 (Tuesday). Values
    /// outside 1–7 leave the default selection.
    /// </summary>
    public void BinddropdownItem(int itemID)
    {
        DataSet dsItem = new DataSet();
        dsItem = dropdownItem(itemID);
        if (dsItem.Tables[0].Rows.Count > 0)
        {
            ddlDayTo.DataSource = dsItem;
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
        }
    }

    private void BindPreviousWeekDates(int Frequency, String DayFrom, String DayTo, int DateFrom, int DateTo)
    {
    }

    /// <summary>
    /// Matches exact, case-sensitive English day names to the values 1–7; any other text, empty
    /// included, returns "1" (Sunday).
    /// </summary>
    private string SelectDropDownItem(String WeekName)
    {
        string item = "1";
        switch (WeekName)
        {
            case "Sunday":
                item = "1";
                break;
            case "Monday":
                item = "2";
                break;
            case "Tuesday":
                item = "3";
                break;
            case "Wednesday":
                item = "4";
                break;
            case "Thursday":
                item = "5";
                break;
            case "Friday":
                item = "6";
                break;
            case "Saturday":
                item = "7";
                break;
        }
        return item;
    }

    /// <summary>
    /// Also called directly from Page_Load in edit mode. It resets the select-all flag and chosen
    /// ids in session, then either loads or refreshes the employee table for employee and
    /// reporting-to choices, or drops it for Others.
    /// </summary>
    protected void rbtnEmployee_CheckedChanged(object sender, EventArgs e)
    {
        Session["SelectAllStatus"] = "False";
        Session["EmployeeIds"] = "";
        showToAndCC();

        if (rbtnEmployee.Checked || rbtnReportingTo.Checked)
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

            // For Others, the cached table is dropped and the grid emptied and barred from view
            // state, so a later switch back reruns the employee search.
            ViewState["Employees"] = null;
            grv_EmailEmpDetails.DataSource = null;
            grv_EmailEmpDetails.DataBind();
            grv_EmailEmpDetails.EnableViewState = false;

            // Clearing the DropDownList selection makes later reads of SelectedItem fall back to
            // the first item.
            ddlTimeOption.SelectedIndex = -1;
        }
    }
    /// <summary>
    /// Registered under the key "Script"; within one request, only the first script registered
    /// under that key is emitted.
    /// </summary>
    private void showToAndCC()
    {
        //To enable disable To & Cc based on the report category
        string StrScript = string.Empty;
        StrScript = "<" + "script language='javascript'" + ">";
        StrScript = StrScript + "EnableDisableToAndCC();";
        StrScript = StrScript + "<" + "/" + "script" + ">";
        Page.RegisterStartupScript("Script", StrScript);
    }

    /// <summary>
    /// Copies one grid row's checkbox state into the cached table. The row's lbl_EmpId label gives
    /// the Employee_Code_Id, and the checkbox value is written to column index 6 of the first
    /// matching row.
    /// </summary>
    protected void grv_Check_CheckedChanged(object sender, EventArgs e)
    {
        GridViewRow row = (sender as CheckBox).NamingContainer as GridViewRow;
        Label lblEmployeeID = new Label();
        lblEmployeeID = (Label)row.FindControl("lbl_EmpId");
        if (lblEmployeeID != null && lblEmployeeID.Text != "" && Convert.ToString(ViewState["Employees"]) != null)
        {
            ds = (DataSet)ViewState["Employees"];
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataRow[] dr = ds.Tables[0].Select("Employee_Code_Id='" + lblEmployeeID.Text + "'");

                if (dr.Length > 0)
                {
                    CheckBox chkFlag = (CheckBox)row.FindControl("deletethis");
                    if (chkFlag != null)
                    {
                        // Writes the bool by column position, so the column order of the search
                        // result must keep that column at index 6.
                        dr[0][6] = chkFlag.Checked;
                    }
                }
                // Commits the edit so the row state is Unchanged before the table goes back into
                // view state.
                ds.AcceptChanges();
            }
        }
        ViewState["Employees"] = ds;
        showToAndCC();
    }

    /// <summary>
    /// With no cached table, runs the employee search with the session user group, rights and grade
    /// level and the schedule id (0 for a new one), keeps only Active rows, caches that copy, and
    /// binds the grid through ObjectDataSource1. Later calls only apply the hidden selected-row ids
    /// to the cached flags.
    /// </summary>
    public void shiftDataBind()
    {
        if (ViewState["Employees"] == null)
        {
            ds = objEmployee.Search_EmployeeDetailsbyName(
                    "", "", Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]),
                    Convert.ToString(Session["GradeLevel"]), "Select", " ", 0, Convert.ToInt32(Session["EmpAutoID"]),
                    Convert.ToBoolean(Session["ApplnMode"]), 0, 0, 0,
                    "Both", Convert.ToInt32(Session["EmpAutoID"]), Request.QueryString["ScheduleId"] != null ? Convert.ToInt32(Request.QueryString["ScheduleId"]) : 0, 0, 0, 0, 0, 1, 0);//0 AS EmployeeDetail_flag
            // DefaultView.ToTable below copies only the rows that pass this filter, so inactive
            // employees never reach the cache.
            ds.Tables[0].DefaultView.RowFilter = "Employee_Status='Active'";
            int Count = ds.Tables[0].Rows.Count;
            DataTable dtview = ds.Tables[0].DefaultView.ToTable();
            DataSet dsResult = new DataSet();
            dsResult.Tables.Add(dtview);
            ViewState["Employees"] = dsResult;
            grv_EmailEmpDetails.DataSourceID = ObjectDataSource1.ID;
            grv_EmailEmpDetails.DataBind();
        }
        else
        {
            if (hdnSelectRow.Value != "")
            {
                // This local ds hides the page field; the field is reloaded from view state right
                // after the block.
                DataSet ds = (DataSet)ViewState["Employees"];
                string[] SelectedEmpID = hdnSelectRow.Value.Split(',');
                foreach (string EmpId in SelectedEmpID)
                {
                    foreach (DataRow rowEmployee in ds.Tables[0].Rows)
                    {
                        if (Convert.ToString(rowEmployee["Employee_Code_Id"]) == EmpId)
                        {
                            rowEmployee["emailScheduler_flag"] = 1;
                        }
                    }
                }
                ViewState["Employees"] = ds;
            }
            ds = (DataSet)ViewState["Employees"];
        }
    }

    /// <summary>
    /// Cell positions are fixed: the checkbox is in cell 0, the email label in cell 3 and the flag
    /// label in cell 4. A row without an email gets a disabled checkbox; a flag of "1" ticks it and
    /// any other text unticks it.
    /// </summary>
    protected void grv_EmailEmpDetails_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lblflag = (Label)e.Row.Cells[4].FindControl("lblflag");
            CheckBox chkFlag = (CheckBox)e.Row.Cells[0].FindControl("deletethis");

            Label lblEmailId = (Label)e.Row.Cells[3].FindControl("lblEmailId");
            if (lblEmailId != null && lblEmailId.Text == "" && chkFlag != null)
            {
                chkFlag.Enabled = false;
            }

            if (lblflag != null)
            {
                if (lblflag.Text == "1")
                {
                    if (chkFlag != null)
                    {
                        chkFlag.Checked = true;
                    }
                }
                else
                {
                    if (chkFlag != null)
                    {
                        chkFlag.Checked = false;

                    }
                }
            }
        }

    }
    protected void grv_EmailEmpDetails_HtmlRowPrepared(object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
    {
        // Acts only on data rows, and every call rebuilds the ResourceManager and culture from the
        // session language.
        if (e.RowType == DevExpress.Web.GridViewRowType.Data)
        {
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;

            Label lblReportName = (Label)grv_EmailEmpDetails.FindRowCellTemplateControl(e.VisibleIndex, null, "lblReportName");
            Label lblemailflag = (Label)grv_EmailEmpDetails.FindRowCellTemplateControl(e.VisibleIndex, null, "lblemailflag");
            LinkButton lbPreview = (LinkButton)grv_EmailEmpDetails.FindRowCellTemplateControl(e.VisibleIndex, null, "lbPreview");
            Label lblStatus = (Label)grv_EmailEmpDetails.FindRowCellTemplateControl(e.VisibleIndex, null, "lblStatus");
            HtmlInputCheckBox chkSelect = (HtmlInputCheckBox)grv_EmailEmpDetails.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect");
        }

    }

    protected void grv_EmailEmpDetails_PageIndexChanged(object sender, EventArgs e)
    {
        // On a page change, the hidden selections are reapplied to the cached flags; if the cache
        // is empty, the employee search runs again.
        shiftDataBind();
    }
}
