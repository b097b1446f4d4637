/*
 * Lists WhatsApp report schedules in a DevExpress grid and lets a user add, delete, enable or
 * disable them, or preview the report a schedule would produce. Page_Load builds a ResourceManager
 * from the session language, sets localized captions, applies access rights and registers a
 * start-up script. The grid row events gather the ids of enabled and disabled rows into two hidden
 * fields. The status buttons pass the ids the client put in hdnSelectRow to EmailConfiguration and
 * then reload the list. Preview works out a date range from the schedule's frequency; LoadReport
 * fills a Crystal report, and PreviewReport exports it and opens it in a pop-up.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Web.UI.WebControls;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using DevExpress.Web;

/// <summary>
/// Masters_TA_UI_WhatsAPPScheduleList class.
/// </summary>
public class Masters_TA_UI_WhatsAPPScheduleList : global::Base.BasePage {
    /// <summary>
    /// EmailConfiguration field.
    /// </summary>
    global::EmailConfiguration objEmailConfiguration = new global::EmailConfiguration();
    
    /// <summary>
    /// GetReports field.
    /// </summary>
    global::GetReports objGetReports = new global::GetReports();
    
    /// <summary>
    /// Cls_CheckUser field.
    /// </summary>
    global::Cls_CheckUser objCheckUser = new global::Cls_CheckUser();
    
    /// <summary>
    /// cls_Common field.
    /// </summary>
    global::cls_Common objcommon = new global::cls_Common();
    
    /// <summary>
    /// ds_Checkuser field.
    /// </summary>
    global::System.Data.DataSet ds_Checkuser = new global::System.Data.DataSet();
    
    /// <summary>
    /// strScript field.
    /// </summary>
    global::System.String strScript = String.Empty;
    
    /// <summary>
    /// strFileNameandPath field.
    /// </summary>
    global::System.String strFileNameandPath = String.Empty;
    
    /// <summary>
    /// Resource manager for the session's active language. Page_Load rebuilds it on every request,
    /// and every handler that builds alert text relies on that having already run.
    /// </summary>
    global::System.Resources.ResourceManager rm;
    
    /// <summary>
    /// Culture used for resource lookups. It comes from the current thread's culture, not from the
    /// session language, so the resource base name and the culture can come from different sources.
    /// </summary>
    global::System.Globalization.CultureInfo ci;
    
    /// <summary>
    /// Collects the start-up script on first load. It starts as null, and appending a string to
    /// null in C# gives just the appended text.
    /// </summary>
    global::System.String strSetAlert;
    
    global::System.Int32 auEmpId;
    
    /// <summary>
    /// Session language name, used as the base name of the resource set loaded from
    /// App_GlobalResources.
    /// </summary>
    global::System.String source_Language;
    
    global::System.Int32 intPreviewShown;
    
    /// <summary>
    /// lbl_HeaderTemplate control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lbl_HeaderTemplate;
    
    /// <summary>
    /// site control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    
    /// <summary>
    /// hdnSelectRow control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.HiddenField hdnSelectRow;
    
    /// <summary>
    /// hdnGetAllid control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.HiddenField hdnGetAllid;
    
    /// <summary>
    /// gvEmailSchedule control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::DevExpress.Web.ASPxGridView gvEmailSchedule;
    
    /// <summary>
    /// ObjectDataSource1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
    
    /// <summary>
    /// btn_add control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.LinkButton btn_add;
    
    /// <summary>
    /// btnEnable control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.LinkButton btnEnable;
    
    /// <summary>
    /// btnDisable control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.LinkButton btnDisable;
    
    /// <summary>
    /// btn_Delete control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.LinkButton btn_Delete;
    
    /// <summary>
    /// hdnDisabledData control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.HiddenField hdnDisabledData;
    
    /// <summary>
    /// hdnEnabledData control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.HiddenField hdnEnabledData;
    
    /// <summary>
    /// btnBack control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button btnBack;
    
    /// <summary>
    /// Runs on every request in a fixed order: base setup, grid styling, first-load page and menu
    /// checks, localized strings, then access rights. LoadStrings needs rm and ci to be set first,
    /// and UserRights may end the request with a redirect.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The grid stylesheet path comes from the session; Convert.ToString turns a missing value
        // into an empty string rather than throwing.
        gvEmailSchedule.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        if (!Page.IsPostBack)
        {
            // The page check and menu setup run only on the first load, not on postbacks from the
            // grid or the buttons.
            CheckPages(327);
            objcommon.menu("Masters_WhatsAPPConfiguration", "327");
        }
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The ResourceManager is created anew on each request, so a language change stored in the
        // session takes effect on the next request.
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // Must come after the two lines above, because LoadStrings reads rm and ci.
        LoadStrings(ci);
        // EmpAutoID must be in the session, because calling ToString on a missing entry throws
        // before the conversion happens.
        auEmpId = Convert.ToInt32(Session["EmpAutoID"].ToString());
        // May redirect to the landing page when the user group has no rights row; in that case the
        // rest of this method does not run.
        UserRights();
        btn_add.Focus();
        if (!IsPostBack)
        {
            // Builds a script that calls the client function MaxLengthh with the localized
            // maximum-length message. It is registered only on first load, under the key
            // MaxLengthh.
            strSetAlert += "<script language='javascript'>";
            strSetAlert += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert += "</script>";
            Page.RegisterStartupScript("MaxLengthh", strSetAlert);
        }
    }
    
    /// <summary>
    /// Opens the page for creating a new WhatsApp schedule.
    /// </summary>
    protected void btn_add_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_WhatsAppSchedule.aspx");
    }
    
    /// <summary>
    /// Goes to the email configuration page, the same target as btnBack_Click.
    /// </summary>
    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_EmailConfiguration.aspx");
    }
    
    /// <summary>
    /// Deletes the schedules the client marked in hdnSelectRow. The hidden field's text is passed
    /// unchanged to UpdateWhatsAppScheduleStatus with the action Delete.
    /// </summary>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        // Both checks must pass. With nothing selected, the method skips to the no-records alert
        // below.
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            objEmailConfiguration.UpdateWhatsAppScheduleStatus(hdnSelectRow.Value, "Delete");
            // After the alert, location.replace reloads the list page so the grid rebinds, and the
            // postback does not stay in the browser history.
            string strAlert = "alert('" + rm.GetString("Alert_WhatsAppscheduledeletedsuccessfully", ci) + "');location.replace('TA_UI_WhatsAppScheduleList.aspx');";
            Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", strAlert, true);
            // Returning here stops the no-records alert from being registered as well.
            return;
        }
        strScript = "";
        strScript += "<script language='javascript'>";
        strScript += "alert('" + rm.GetString("Alert_Norecordstodelete", ci) + "')";
        strScript += "</script>";
        // Uses the key DelAlert1, which the enable, disable and no-data alerts also use. Only one
        // start-up script per key is kept in a request.
        Page.RegisterStartupScript("DelAlert1", strScript);
    }
    
    /// <summary>
    /// Row-level delete. The schedule id arrives in the LinkButton's CommandName, is parsed to int
    /// and passed back as a string to UpdateScheduleStatus, then the email schedule list page is
    /// reloaded. A CommandName that is not a number throws in Convert.ToInt32.
    /// </summary>
    protected void btn_delete_Click_1(object sender, EventArgs e)
    {
        LinkButton lbDelete = sender as LinkButton;
        int intScheduleId = Convert.ToInt32(lbDelete.CommandName);
        objEmailConfiguration.UpdateScheduleStatus(Convert.ToString(intScheduleId), "Delete");
        string strAlert = "alert('" + rm.GetString("Alert_Emailscheduledeletedsuccessfully", ci) + "');location.replace('TA_UI_EmailScheduleList.aspx');";
        Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", strAlert, true);
    }
    
    /// <summary>
    /// Fills the header, button texts and grid column captions from resources. The two non-breaking
    /// spaces put a gap before each button's text.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_HeaderTemplate.Text = rm.GetString("Masters_WhatsAPPConfiguration", ci);
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btnEnable.Text = "&nbsp;&nbsp;" + rm.GetString("SMSTemplateList_btnEnable", ci);
        btnDisable.Text = "&nbsp;&nbsp;" + rm.GetString("SMSTemplateList_btnDisable", ci);
        // Only columns 1 to 5 get captions here, and column 0 keeps the caption from the markup.
        // The grid must have at least six columns or the indexer throws.
        gvEmailSchedule.Columns[1].Caption = rm.GetString("lblEmailScheduleName", ci);
        gvEmailSchedule.Columns[2].Caption = rm.GetString("lblEmailReportName", ci);
        gvEmailSchedule.Columns[3].Caption = rm.GetString("lblEmailFrequency", ci);
        gvEmailSchedule.Columns[4].Caption = rm.GetString("lblEmailCreatedby", ci);
        gvEmailSchedule.Columns[5].Caption = rm.GetString("email_Status", ci);
    }
    
    /// <summary>
    /// Reads the rights row for id 177 and the session user group. Add and Delete are shown only
    /// when their flag is exactly 1; a DBNull or any other value hides them. Enable, Disable and
    /// Back are not changed here.
    /// </summary>
    private void UserRights()
    {
        // Tables[0] is read without checking the table count, so checkRights must return at least
        // one table.
        ds_Checkuser = objCheckUser.checkRights(177, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            DataRow drRights = ds_Checkuser.Tables[0].Rows[0];
            if (drRights["addPrv"] != DBNull.Value && Convert.ToInt32(drRights["addPrv"]) == 1)
            {
                btn_add.Visible = true;
            }
            else
            {
                btn_add.Visible = false;
            }
            if (drRights["deletePrv"] != DBNull.Value && Convert.ToInt32(drRights["deletePrv"]) == 1)
            {
                btn_Delete.Visible = true;
            }
            else
            {
                btn_Delete.Visible = false;
            }
        }
        else
        {
            // Response.Redirect with only a URL ends the request, so nothing after UserRights in
            // Page_Load runs.
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    
    /// <summary>
    /// Same destination as btn_cancel_Click.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_EmailConfiguration.aspx");
    }
    
    /// <summary>
    /// Runs for each rendered grid row. For data rows it reads the status label from the row
    /// template and adds the row's WhatsAppScheduleID to hdnEnabledData or hdnDisabledData as a
    /// comma-separated list. Labels other than exactly Enabled or Disabled are left out, because
    /// the comparison is exact and case-sensitive.
    /// </summary>
    protected void gvEmailSchedule_HtmlRowPrepared(object sender, ASPxGridViewTableRowEventArgs e)
    {
        if (e.RowType == GridViewRowType.Data)
        {
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
            // No column is given, and a row where lblStatus is not found returns null and is
            // skipped.
            Label lblStatus = (Label)gvEmailSchedule.FindRowCellTemplateControl(e.VisibleIndex, null, "lblStatus");
            if (lblStatus != null)
            {
                if (lblStatus.Text == "Enabled")
                {
                    string strId = e.GetValue("WhatsAppScheduleID").ToString();
                    if (hdnEnabledData.Value == string.Empty)
                    {
                        // The first id is stored without a leading comma.
                        hdnEnabledData.Value = strId;
                    }
                    else if (!("," + hdnEnabledData.Value + ",").Contains("," + strId + ","))
                    {
                        // Wrapping both the list and the id in commas makes the check match whole
                        // ids only. With list 3,12 and id 1, the text ",3,12," does not contain
                        // ",1,", so 1 is appended; a second 12 is not.
                        hdnEnabledData.Value = hdnEnabledData.Value + "," + strId;
                    }
                }
                else if (lblStatus.Text == "Disabled")
                {
                    string strId = e.GetValue("WhatsAppScheduleID").ToString();
                    if (hdnDisabledData.Value == string.Empty)
                    {
                        hdnDisabledData.Value = strId;
                    }
                    else if (!("," + hdnDisabledData.Value + ",").Contains("," + strId + ","))
                    {
                        // Same whole-id duplicate check as for the enabled list.
                        hdnDisabledData.Value = hdnDisabledData.Value + "," + strId;
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Enables the selected schedules with the action Enable. It follows btn_Delete_Click,
    /// including the list reload and the DelAlert1 key for the no-selection alert.
    /// </summary>
    protected void btnEnable_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            objEmailConfiguration.UpdateWhatsAppScheduleStatus(hdnSelectRow.Value, "Enable");
            string strAlert = "alert('" + rm.GetString("Alert_WhatsAppscheduleenabledsuccessfully", ci) + "');location.replace('TA_UI_WhatsAppScheduleList.aspx');";
            Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", strAlert, true);
            return;
        }
        strScript = "";
        strScript += "<script language='javascript'>";
        strScript += "alert('" + rm.GetString("Alert_Norecordstoenable", ci) + "')";
        strScript += "</script>";
        Page.RegisterStartupScript("DelAlert1", strScript);
    }
    
    /// <summary>
    /// Same flow as btnEnable_Click, with the action Disable.
    /// </summary>
    protected void btnDisable_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            objEmailConfiguration.UpdateWhatsAppScheduleStatus(hdnSelectRow.Value, "Disable");
            string strAlert = "alert('" + rm.GetString("Alert_WhatsAppscheduledisabledsuccessfully", ci) + "');location.replace('TA_UI_WhatsAppScheduleList.aspx');";
            Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", strAlert, true);
            return;
        }
        strScript = "";
        strScript += "<script language='javascript'>";
        strScript += "alert('" + rm.GetString("Alert_Norecordstodisable", ci) + "')";
        strScript += "</script>";
        Page.RegisterStartupScript("DelAlert1", strScript);
    }
    
    /// <summary>
    /// Preview for one grid row. It takes the row key from the template container that holds the
    /// clicked LinkButton, loads the schedule, works out the last period for its frequency and
    /// passes everything to LoadReport. A frequency other than Daily, Weekly or Monthly leaves both
    /// dates empty, and the Convert.ToDateTime calls below then throw.
    /// </summary>
    protected void lbPreview_Click(object sender, EventArgs e)
    {
        LinkButton lbPreview = sender as LinkButton;
        GridViewDataItemTemplateContainer container = lbPreview.NamingContainer as GridViewDataItemTemplateContainer;
        // KeyValue is the grid row's key field value and must convert to an int.
        int intScheduleId = Convert.ToInt32(container.KeyValue);
        string strFromDate = string.Empty;
        string strToDate = string.Empty;
        string strFromDateInReport = string.Empty;
        string strToDateInReport = string.Empty;
        // Session date and time formats. The date format renders the range shown in the report
        // header, and both are passed to the report as parameters.
        string strDateFormat = Convert.ToString(Session["MDateFormat"]);
        string strTimeFormat = Convert.ToString(Session["ITimeFormat"]);
        DataSet dsSchedule = objEmailConfiguration.SelectEmailScheduleBasedOnId(intScheduleId);
        // When the schedule lookup returns no row, the method ends without any message.
        if (dsSchedule != null && dsSchedule.Tables.Count > 0 && dsSchedule.Tables[0].Rows.Count > 0)
        {
            DataRow drSchedule = dsSchedule.Tables[0].Rows[0];
            if (drSchedule["Frequency"].ToString() == "Daily")
            {
                // A daily schedule covers today only, so the from and to dates are the same.
                strFromDate = DateTime.Now.ToString("yyyy-MM-dd");
                strToDate = DateTime.Now.ToString("yyyy-MM-dd");
            }
            else if (drSchedule["Frequency"].ToString() == "Weekly")
            {
                string strDayFrom = drSchedule["DayFrom"].ToString();
                string strDayTo = drSchedule["DayTo"].ToString();
                // The switch sets dtDay to the Monday of the previous Monday-to-Sunday week.
                // Monday steps back 7 days, and each later weekday steps back one more, up to
                // Sunday at 13. On a Wednesday, for example, it steps back 9 days: two to this
                // week's Monday, then seven more.
                DateTime dtDay = default(DateTime);
                switch (DateTime.Now.Date.DayOfWeek.ToString())
                {
                    case "Monday":
                        dtDay = DateTime.Now.Date.AddDays(-7);
                        break;
                    case "Tuesday":
                        dtDay = DateTime.Now.Date.AddDays(-8);
                        break;
                    case "Wednesday":
                        dtDay = DateTime.Now.Date.AddDays(-9);
                        break;
                    case "Thursday":
                        dtDay = DateTime.Now.Date.AddDays(-10);
                        break;
                    case "Friday":
                        dtDay = DateTime.Now.Date.AddDays(-11);
                        break;
                    case "Saturday":
                        dtDay = DateTime.Now.Date.AddDays(-12);
                        break;
                    case "Sunday":
                        dtDay = DateTime.Now.Date.AddDays(-13);
                        break;
                }
                // Walks forward a day at a time from that Monday. It sets the from date when the
                // weekday name equals DayFrom and stops at the first day whose name equals DayTo.
                // Both must hold English DayOfWeek names, since the loop ends only on a DayTo
                // match. With Monday and Friday it sets them on passes one and five. If DayTo
                // comes before DayFrom in Monday-first order, the loop stops before the from date
                // is set.
                bool blnFound = false;
                while (!blnFound)
                {
                    if (dtDay.DayOfWeek.ToString() == strDayFrom)
                    {
                        strFromDate = dtDay.ToString("yyyy-MM-dd");
                    }
                    if (dtDay.DayOfWeek.ToString() == strDayTo)
                    {
                        strToDate = dtDay.ToString("yyyy-MM-dd");
                        blnFound = true;
                    }
                    dtDay = dtDay.AddDays(1);
                }
            }
            else if (drSchedule["Frequency"].ToString() == "Monthly")
            {
                // A monthly schedule uses the previous calendar month. The year is lowered by one
                // only when the current month is January, so the range falls in December of the
                // year before.
                int intMonth = DateTime.Now.Date.Month;
                int intDateFrom = Convert.ToInt32(drSchedule["DateFrom"]);
                int intDateTo = Convert.ToInt32(drSchedule["DateTo"]);
                int intYear = DateTime.Now.Year;
                if (intMonth == 1)
                {
                    intYear--;
                }
                // AddMonths(-1).Month gives the previous month's number, which is 12 when run in
                // January.
                intMonth = DateTime.Now.Date.AddMonths(-1).Month;
                int intLastDay = DateTime.DaysInMonth(intYear, intMonth);
                // Each day is capped at the month's length. With DateFrom 1 and DateTo 31, a
                // 30-day month gives days 1 to 30, and a 28-day February gives 1 to 28. A day of
                // zero or less still throws in the DateTime constructor.
                strFromDate = new DateTime(intYear, intMonth, Math.Min(intDateFrom, intLastDay)).ToString("yyyy-MM-dd");
                strToDate = new DateTime(intYear, intMonth, Math.Min(intDateTo, intLastDay)).ToString("yyyy-MM-dd");
            }
            // The yyyy-MM-dd strings are parsed back and shown in the session date format in the
            // report header. The raw strings go into the filter text and the viewer URL.
            strFromDateInReport = Convert.ToDateTime(strFromDate).ToString(strDateFormat);
            strToDateInReport = Convert.ToDateTime(strToDate).ToString(strDateFormat);
            // Every column read here must exist in the schedule row. EmailSendType is narrowed to
            // a short and then widened again to the int parameter.
            LoadReport(drSchedule["displayName"].ToString(), drSchedule["Filters"].ToString(), strFromDate, strToDate,
                drSchedule["ToEmailList"].ToString(), drSchedule["CCEmailList"].ToString(), Convert.ToInt32(drSchedule["ScheduleId"]),
                strDateFormat, strTimeFormat, drSchedule["Subject"].ToString(), drSchedule["EmailContent"].ToString(),
                strFromDateInReport, strToDateInReport, Convert.ToInt32(drSchedule["CompanyId"]), drSchedule["ReportType"].ToString(),
                Convert.ToInt16(drSchedule["EmailSendType"]), drSchedule["FileType"].ToString());
        }
    }
    
    /// <summary>
    /// Builds the Crystal report named by ReportName. Each case creates a one-row Header table,
    /// fetches data with SelectReportData and loads the report file named by a resource key. It
    /// then binds Header, Table and Table_1 and sets DtFormat and TimeFormat. Only EmailSendType 1
    /// goes on to PreviewReport. An unknown name matches no case, and each case hands its errors to
    /// ShowReportError.
    /// </summary>
    public void LoadReport(string ReportName, string Filters, string FromDate, string ToDate, string ToEmail, string CCEmail, int ScheduleId, string DateFormat, string TimeFormat, string Subject, string EmailContent, string FromDateInReport, string ToDateInReport, int CompanyId, string ReportType, int EmailSendType, string FileFormat)
    {
        ReportDocument rptDoc = new ReportDocument();
        HeaderInformation objHeader = new HeaderInformation();
        // The company header is fetched once, before the switch, and bound as Table_1 by every
        // case except detailed attendance, which fetches its own copy.
        DataTable dtCompanyHeader = objGetReports.getHeader(CompanyId);
        DataSet dsReport = new DataSet();
        // The markers include the spaces around them, so " Duration_From " becomes the bare date
        // with no spaces. A filter that has the marker without those spaces is left unchanged.
        Filters = Filters.Replace(" Duration_From ", FromDate);
        Filters = Filters.Replace(" Duration_To ", ToDate);
        switch (ReportName)
        {
            case "Report_Absent":
                try
                {
                    // CreateHeader supplies the header table's columns. Its single row gets the
                    // title and the displayed range, while the address and header lines stay
                    // empty.
                    DataTable dtHeader = objHeader.CreateHeader();
                    dtHeader.TableName = "Absent";
                    DataRow drHeader = dtHeader.NewRow();
                    drHeader["Link"] = 1;
                    drHeader["Hdr1"] = "";
                    drHeader["Hdr2"] = "";
                    drHeader["Address1"] = "";
                    drHeader["Address2"] = "";
                    drHeader["ReportName"] = "Absent Report";
                    drHeader["FromDate"] = FromDateInReport;
                    drHeader["ToDate"] = ToDateInReport;
                    dtHeader.Rows.Add(drHeader);
                    dsReport = objEmailConfiguration.SelectReportData(Filters, ReportName, ReportType);
                    // Only this case shows an alert when the data table is empty. The other cases
                    // show nothing when no rows come back.
                    if (dsReport != null && dsReport.Tables.Count > 0)
                    {
                        if (dsReport.Tables[0].Rows.Count > 0)
                        {
                            // The .rpt file name comes from the resource set, so each language can
                            // point to its own file under ../Reports.
                            rptDoc.Load(Server.MapPath("../Reports/" + rm.GetString("absentReport", ci)));
                            // The table names Header, Table and Table_1 must match those in the
                            // report file, otherwise the indexer throws and the catch reports the
                            // error.
                            rptDoc.Database.Tables["Header"].SetDataSource(dtHeader);
                            rptDoc.Database.Tables["Table"].SetDataSource(dsReport.Tables[0]);
                            rptDoc.Database.Tables["Table_1"].SetDataSource(dtCompanyHeader);
                            rptDoc.SetParameterValue("DtFormat", DateFormat);
                            rptDoc.SetParameterValue("TimeFormat", TimeFormat);
                            // Value 1 exports and opens a file now. Any other value opens the
                            // report viewer page in a pop-up instead.
                            if (EmailSendType == 1)
                            {
                                PreviewReport(FileFormat, ReportName, rptDoc);
                            }
                            else
                            {
                                // The base URL is scheme, host and port, then the application path
                                // with its trailing slash removed and one slash added, so a root
                                // application gives a single slash.
                                string strBaseUrl = Request.Url.Scheme + "://" + Request.Url.Authority + Request.ApplicationPath.TrimEnd('/') + "/";
                                // ScheduleId and both raw dates are each passed through
                                // Encryption.Encrypt before going into the viewer page's query
                                // string.
                                string strViewerUrl = "Reports/TA_UI_Report_ReportViewer.aspx?ScheduleId=" + Encryption.Encrypt(ScheduleId.ToString(), "")
                                    + "&FromDate=" + Encryption.Encrypt(FromDate.ToString(), "")
                                    + "&ToDate=" + Encryption.Encrypt(ToDate.ToString(), "");
                                strViewerUrl = strBaseUrl + strViewerUrl;
                                string strPopup = "pop_window=window.open('" + strViewerUrl + "'";
                                strPopup += ", 'pop_window','width=800,height=600'); pop_window.focus();";
                                // Registered as a client script block under the key s, the same
                                // key PreviewReport uses, so only one pop-up script is sent per
                                // request.
                                Page.ClientScript.RegisterClientScriptBlock(GetType(), "s", strPopup, true);
                            }
                        }
                        else
                        {
                            strScript = "";
                            strScript += "<script language='javascript'>";
                            strScript += "alert('" + rm.GetString("Alert_Norecordsfound", ci) + "')";
                            strScript += "</script>";
                            Page.RegisterStartupScript("DelAlert1", strScript);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowReportError(ex);
                }
                break;
            // Same steps as the absent case but with no else branch. When EmailSendType is not 1,
            // nothing is shown for this report, and an empty result shows no alert.
            case "Report_EarltEntry":
                try
                {
                    DataTable dtHeader = objHeader.CreateHeader();
                    dtHeader.TableName = "Early Entry";
                    DataRow drHeader = dtHeader.NewRow();
                    drHeader["Link"] = 1;
                    drHeader["Hdr1"] = "";
                    drHeader["Hdr2"] = "";
                    drHeader["Address1"] = "";
                    drHeader["Address2"] = "";
                    drHeader["ReportName"] = "Early Entry Report";
                    drHeader["FromDate"] = FromDateInReport;
                    drHeader["ToDate"] = ToDateInReport;
                    dtHeader.Rows.Add(drHeader);
                    dsReport = objEmailConfiguration.SelectReportData(Filters, ReportName, ReportType);
                    if (dsReport != null && dsReport.Tables.Count > 0 && dsReport.Tables[0].Rows.Count > 0)
                    {
                        rptDoc.Load(Server.MapPath("../Reports/" + rm.GetString("ReportFile_Earlyentry", ci)));
                        rptDoc.Database.Tables["Header"].SetDataSource(dtHeader);
                        rptDoc.Database.Tables["Table"].SetDataSource(dsReport.Tables[0]);
                        rptDoc.Database.Tables["Table_1"].SetDataSource(dtCompanyHeader);
                        rptDoc.SetParameterValue("DtFormat", DateFormat);
                        rptDoc.SetParameterValue("TimeFormat", TimeFormat);
                        if (EmailSendType == 1)
                        {
                            PreviewReport(FileFormat, ReportName, rptDoc);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowReportError(ex);
                }
                break;
            // Late entry: same steps, with the report file under the resource key rptLateEntry.
            case "Report_Late_Entry":
                try
                {
                    DataTable dtHeader = objHeader.CreateHeader();
                    dtHeader.TableName = "Late Entry";
                    DataRow drHeader = dtHeader.NewRow();
                    drHeader["Link"] = 1;
                    drHeader["Hdr1"] = "";
                    drHeader["Hdr2"] = "";
                    drHeader["Address1"] = "";
                    drHeader["Address2"] = "";
                    drHeader["ReportName"] = "Late Entry Report";
                    drHeader["FromDate"] = FromDateInReport;
                    drHeader["ToDate"] = ToDateInReport;
                    dtHeader.Rows.Add(drHeader);
                    dsReport = objEmailConfiguration.SelectReportData(Filters, ReportName, ReportType);
                    if (dsReport != null && dsReport.Tables.Count > 0 && dsReport.Tables[0].Rows.Count > 0)
                    {
                        rptDoc.Load(Server.MapPath("../Reports/" + rm.GetString("rptLateEntry", ci)));
                        rptDoc.Database.Tables["Header"].SetDataSource(dtHeader);
                        rptDoc.Database.Tables["Table"].SetDataSource(dsReport.Tables[0]);
                        rptDoc.Database.Tables["Table_1"].SetDataSource(dtCompanyHeader);
                        rptDoc.SetParameterValue("DtFormat", DateFormat);
                        rptDoc.SetParameterValue("TimeFormat", TimeFormat);
                        if (EmailSendType == 1)
                        {
                            PreviewReport(FileFormat, ReportName, rptDoc);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowReportError(ex);
                }
                break;
            // Early exit: same steps, with the report file under rptEarlyExit.
            case "Report_Early_Exit":
                try
                {
                    DataTable dtHeader = objHeader.CreateHeader();
                    dtHeader.TableName = "Absent";
                    DataRow drHeader = dtHeader.NewRow();
                    drHeader["Link"] = 1;
                    drHeader["Hdr1"] = "";
                    drHeader["Hdr2"] = "";
                    drHeader["Address1"] = "";
                    drHeader["Address2"] = "";
                    drHeader["ReportName"] = "Early Exit Report";
                    drHeader["FromDate"] = FromDateInReport;
                    drHeader["ToDate"] = ToDateInReport;
                    dtHeader.Rows.Add(drHeader);
                    dsReport = objEmailConfiguration.SelectReportData(Filters, ReportName, ReportType);
                    if (dsReport != null && dsReport.Tables.Count > 0 && dsReport.Tables[0].Rows.Count > 0)
                    {
                        rptDoc.Load(Server.MapPath("../Reports/" + rm.GetString("rptEarlyExit", ci)));
                        rptDoc.Database.Tables["Header"].SetDataSource(dtHeader);
                        rptDoc.Database.Tables["Table"].SetDataSource(dsReport.Tables[0]);
                        rptDoc.Database.Tables["Table_1"].SetDataSource(dtCompanyHeader);
                        rptDoc.SetParameterValue("DtFormat", DateFormat);
                        rptDoc.SetParameterValue("TimeFormat", TimeFormat);
                        if (EmailSendType == 1)
                        {
                            PreviewReport(FileFormat, ReportName, rptDoc);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowReportError(ex);
                }
                break;
            // Late exit: same steps, with the report file under rptLateExit.
            case "Report_Late_Exit":
                try
                {
                    DataTable dtHeader = objHeader.CreateHeader();
                    dtHeader.TableName = "Late Exit";
                    DataRow drHeader = dtHeader.NewRow();
                    drHeader["Link"] = 1;
                    drHeader["Hdr1"] = "";
                    drHeader["Hdr2"] = "";
                    drHeader["Address1"] = "";
                    drHeader["Address2"] = "";
                    drHeader["ReportName"] = "Late Exit Report";
                    drHeader["FromDate"] = FromDateInReport;
                    drHeader["ToDate"] = ToDateInReport;
                    dtHeader.Rows.Add(drHeader);
                    dsReport = objEmailConfiguration.SelectReportData(Filters, ReportName, ReportType);
                    if (dsReport != null && dsReport.Tables.Count > 0 && dsReport.Tables[0].Rows.Count > 0)
                    {
                        rptDoc.Load(Server.MapPath("../Reports/" + rm.GetString("rptLateExit", ci)));
                        rptDoc.Database.Tables["Header"].SetDataSource(dtHeader);
                        rptDoc.Database.Tables["Table"].SetDataSource(dsReport.Tables[0]);
                        rptDoc.Database.Tables["Table_1"].SetDataSource(dtCompanyHeader);
                        rptDoc.SetParameterValue("DtFormat", DateFormat);
                        rptDoc.SetParameterValue("TimeFormat", TimeFormat);
                        if (EmailSendType == 1)
                        {
                            PreviewReport(FileFormat, ReportName, rptDoc);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowReportError(ex);
                }
                break;
            // Leave: same steps, with the report file under leaveReport.
            case "Report_Leave":
                try
                {
                    DataTable dtHeader = objHeader.CreateHeader();
                    dtHeader.TableName = "Leave";
                    DataRow drHeader = dtHeader.NewRow();
                    drHeader["Link"] = 1;
                    drHeader["Hdr1"] = "";
                    drHeader["Hdr2"] = "";
                    drHeader["Address1"] = "";
                    drHeader["Address2"] = "";
                    drHeader["ReportName"] = "Leave Report";
                    drHeader["FromDate"] = FromDateInReport;
                    drHeader["ToDate"] = ToDateInReport;
                    dtHeader.Rows.Add(drHeader);
                    dsReport = objEmailConfiguration.SelectReportData(Filters, ReportName, ReportType);
                    if (dsReport != null && dsReport.Tables.Count > 0 && dsReport.Tables[0].Rows.Count > 0)
                    {
                        rptDoc.Load(Server.MapPath("../Reports/" + rm.GetString("leaveReport", ci)));
                        rptDoc.Database.Tables["Header"].SetDataSource(dtHeader);
                        rptDoc.Database.Tables["Table"].SetDataSource(dsReport.Tables[0]);
                        rptDoc.Database.Tables["Table_1"].SetDataSource(dtCompanyHeader);
                        rptDoc.SetParameterValue("DtFormat", DateFormat);
                        rptDoc.SetParameterValue("TimeFormat", TimeFormat);
                        if (EmailSendType == 1)
                        {
                            PreviewReport(FileFormat, ReportName, rptDoc);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowReportError(ex);
                }
                break;
            // All swipes: same steps, with the report file under rptAllSwipes.
            case "Report_All_Swipes":
                try
                {
                    DataTable dtHeader = objHeader.CreateHeader();
                    dtHeader.TableName = "All Swipes";
                    DataRow drHeader = dtHeader.NewRow();
                    drHeader["Link"] = 1;
                    drHeader["Hdr1"] = "";
                    drHeader["Hdr2"] = "";
                    drHeader["Address1"] = "";
                    drHeader["Address2"] = "";
                    drHeader["ReportName"] = "All Swipes Report";
                    drHeader["FromDate"] = FromDateInReport;
                    drHeader["ToDate"] = ToDateInReport;
                    dtHeader.Rows.Add(drHeader);
                    dsReport = objEmailConfiguration.SelectReportData(Filters, ReportName, ReportType);
                    if (dsReport != null && dsReport.Tables.Count > 0 && dsReport.Tables[0].Rows.Count > 0)
                    {
                        rptDoc.Load(Server.MapPath("../Reports/" + rm.GetString("rptAllSwipes", ci)));
                        rptDoc.Database.Tables["Header"].SetDataSource(dtHeader);
                        rptDoc.Database.Tables["Table"].SetDataSource(dsReport.Tables[0]);
                        rptDoc.Database.Tables["Table_1"].SetDataSource(dtCompanyHeader);
                        rptDoc.SetParameterValue("DtFormat", DateFormat);
                        rptDoc.SetParameterValue("TimeFormat", TimeFormat);
                        if (EmailSendType == 1)
                        {
                            PreviewReport(FileFormat, ReportName, rptDoc);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowReportError(ex);
                }
                break;
            // Detailed attendance reshapes its data before binding. It also binds a fourth table,
            // HeaderLabels, and uses its own copy of the company header fetched below.
            case "Report_Detailed_Attendance":
                try
                {
                    DataTable dtHeader = objHeader.CreateHeader();
                    dtHeader.TableName = "Detailed Attendance";
                    DataRow drHeader = dtHeader.NewRow();
                    drHeader["Link"] = 1;
                    drHeader["Hdr1"] = "";
                    drHeader["Hdr2"] = "";
                    drHeader["Address1"] = "";
                    drHeader["Address2"] = "";
                    drHeader["ReportName"] = "Detailed Attendance Report";
                    drHeader["FromDate"] = FromDateInReport;
                    drHeader["ToDate"] = ToDateInReport;
                    dtHeader.Rows.Add(drHeader);
                    dsReport = objEmailConfiguration.SelectReportData(Filters, ReportName, ReportType);
                    // intFieldNo numbers the renamed data columns from Field1, and intExtraFieldNo
                    // numbers the padding columns from iField0.
                    int intFieldNo = 1;
                    int intExtraFieldNo = 0;
                    if (dsReport != null && dsReport.Tables.Count > 0 && dsReport.Tables[0].Rows.Count > 0)
                    {
                        DataTable dtHeaderLabels = new DataTable();
                        dtHeaderLabels.TableName = "HeaderLabels";
                        DataTable dtCompany = objGetReports.getHeader(CompanyId);
                        DataTable dtData = dsReport.Tables[0];
                        // Reshaping happens only when the data has more than 11 columns. Otherwise
                        // the data is bound as returned, and HeaderLabels is bound with no columns
                        // or rows.
                        if (dtData.Columns.Count > 11)
                        {
                            if (dtData.Columns.Count < 17)
                            {
                                // Pads the table to 16 columns. With 14 columns it adds iField0
                                // and iField1; with 16 or more it adds none.
                                int intMissing = 16 - dtData.Columns.Count;
                                for (int k = 0; k < intMissing; k++)
                                {
                                    dtData.Columns.Add(new DataColumn("iField" + intExtraFieldNo, typeof(string)));
                                    intExtraFieldNo++;
                                }
                            }
                            // The labels row records each column's current name, padding names
                            // included, in Header1, Header2 and so on, one per column. This lets
                            // the report print the original names after the renaming below.
                            DataRow drLabels = dtHeaderLabels.NewRow();
                            int intHeaderNo = 1;
                            for (int col = 0; col < dtData.Columns.Count; col++)
                            {
                                dtHeaderLabels.Columns.Add(new DataColumn("Header" + intHeaderNo, typeof(string)));
                                drLabels[col] = dtData.Columns[col].ColumnName;
                                intHeaderNo++;
                            }
                            // Inserted at index 0 as the table's only row.
                            dtHeaderLabels.Rows.InsertAt(drLabels, 0);
                            // From index 13 on, every column not named Others is renamed Field1,
                            // Field2 and so on. A 14-column result padded to 16 renames indices 13
                            // to 15: the last data column becomes Field1 and the two padding
                            // columns become Field2 and Field3.
                            for (int col = 13; col < dtData.Columns.Count; col++)
                            {
                                if (dtData.Columns[col].ColumnName != "Others")
                                {
                                    dtData.Columns[col].ColumnName = "Field" + intFieldNo;
                                    intFieldNo++;
                                }
                            }
                        }
                        rptDoc.Load(Server.MapPath("../Reports/" + rm.GetString("detailedAttendanceReport", ci)));
                        rptDoc.Database.Tables["Header"].SetDataSource(dtHeader);
                        rptDoc.Database.Tables["Table"].SetDataSource(dtData);
                        rptDoc.Database.Tables["Table_1"].SetDataSource(dtCompany);
                        // The HeaderLabels table must exist in this report file; no other case
                        // binds it.
                        rptDoc.Database.Tables["HeaderLabels"].SetDataSource(dtHeaderLabels);
                        rptDoc.SetParameterValue("DtFormat", DateFormat);
                        rptDoc.SetParameterValue("TimeFormat", TimeFormat);
                        if (EmailSendType == 1)
                        {
                            PreviewReport(FileFormat, ReportName, rptDoc);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowReportError(ex);
                }
                break;
            case "Report_Monthly_Attendance":
                try
                {
                    DataTable dtHeader = objHeader.CreateHeader();
                    dtHeader.TableName = "Monthly Attendance";
                    DataRow drHeader = dtHeader.NewRow();
                    drHeader["Link"] = 1;
                    drHeader["Hdr1"] = "";
                    drHeader["Hdr2"] = "";
                    drHeader["Address1"] = "";
                    drHeader["Address2"] = "";
                    drHeader["ReportName"] = "Monthly Attendance Report";
                    drHeader["FromDate"] = FromDateInReport;
                    drHeader["ToDate"] = ToDateInReport;
                    dtHeader.Rows.Add(drHeader);
                    dsReport = objEmailConfiguration.SelectReportData(Filters, ReportName, ReportType);
                    if (dsReport != null && dsReport.Tables.Count > 0 && dsReport.Tables[0].Rows.Count > 0)
                    {
                        // ReportType "0" loads the file under rptMonthlyAttendance, and any other
                        // value loads the file under rptMonthlyAttendanceDetail.
                        if (ReportType == "0")
                        {
                            rptDoc.Load(Server.MapPath("../Reports/" + rm.GetString("rptMonthlyAttendance", ci)));
                        }
                        else
                        {
                            rptDoc.Load(Server.MapPath("../Reports/" + rm.GetString("rptMonthlyAttendanceDetail", ci)));
                        }
                        rptDoc.Database.Tables["Header"].SetDataSource(dtHeader);
                        rptDoc.Database.Tables["Table"].SetDataSource(dsReport.Tables[0]);
                        rptDoc.Database.Tables["Table_1"].SetDataSource(dtCompanyHeader);
                        rptDoc.SetParameterValue("DtFormat", DateFormat);
                        rptDoc.SetParameterValue("TimeFormat", TimeFormat);
                        if (EmailSendType == 1)
                        {
                            PreviewReport(FileFormat, ReportName, rptDoc);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowReportError(ex);
                }
                break;
            // Punctuality: same steps, with the report file under rptPunctuality.
            case "Report_Punctuality":
                try
                {
                    DataTable dtHeader = objHeader.CreateHeader();
                    dtHeader.TableName = "Punctuality";
                    DataRow drHeader = dtHeader.NewRow();
                    drHeader["Link"] = 1;
                    drHeader["Hdr1"] = "";
                    drHeader["Hdr2"] = "";
                    drHeader["Address1"] = "";
                    drHeader["Address2"] = "";
                    drHeader["ReportName"] = "Punctuality Report";
                    drHeader["FromDate"] = FromDateInReport;
                    drHeader["ToDate"] = ToDateInReport;
                    dtHeader.Rows.Add(drHeader);
                    dsReport = objEmailConfiguration.SelectReportData(Filters, ReportName, ReportType);
                    if (dsReport != null && dsReport.Tables.Count > 0 && dsReport.Tables[0].Rows.Count > 0)
                    {
                        rptDoc.Load(Server.MapPath("../Reports/" + rm.GetString("rptPunctuality", ci)));
                        rptDoc.Database.Tables["Header"].SetDataSource(dtHeader);
                        rptDoc.Database.Tables["Table"].SetDataSource(dsReport.Tables[0]);
                        rptDoc.Database.Tables["Table_1"].SetDataSource(dtCompanyHeader);
                        rptDoc.SetParameterValue("DtFormat", DateFormat);
                        rptDoc.SetParameterValue("TimeFormat", TimeFormat);
                        if (EmailSendType == 1)
                        {
                            PreviewReport(FileFormat, ReportName, rptDoc);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowReportError(ex);
                }
                break;
            // Discrepancy: same steps, with the report file under discrepancyReport.
            case "Report_Discrepancy":
                try
                {
                    DataTable dtHeader = objHeader.CreateHeader();
                    dtHeader.TableName = "Discrepancy";
                    DataRow drHeader = dtHeader.NewRow();
                    drHeader["Link"] = 1;
                    drHeader["Hdr1"] = "";
                    drHeader["Hdr2"] = "";
                    drHeader["Address1"] = "";
                    drHeader["Address2"] = "";
                    drHeader["ReportName"] = "Discrepancy Report";
                    drHeader["FromDate"] = FromDateInReport;
                    drHeader["ToDate"] = ToDateInReport;
                    dtHeader.Rows.Add(drHeader);
                    dsReport = objEmailConfiguration.SelectReportData(Filters, ReportName, ReportType);
                    if (dsReport != null && dsReport.Tables.Count > 0 && dsReport.Tables[0].Rows.Count > 0)
                    {
                        rptDoc.Load(Server.MapPath("../Reports/" + rm.GetString("discrepancyReport", ci)));
                        rptDoc.Database.Tables["Header"].SetDataSource(dtHeader);
                        rptDoc.Database.Tables["Table"].SetDataSource(dsReport.Tables[0]);
                        rptDoc.Database.Tables["Table_1"].SetDataSource(dtCompanyHeader);
                        rptDoc.SetParameterValue("DtFormat", DateFormat);
                        rptDoc.SetParameterValue("TimeFormat", TimeFormat);
                        if (EmailSendType == 1)
                        {
                            PreviewReport(FileFormat, ReportName, rptDoc);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowReportError(ex);
                }
                break;
            // Permission: same steps, with the report file under PermissionReport.
            case "Report_Permission":
                try
                {
                    DataTable dtHeader = objHeader.CreateHeader();
                    dtHeader.TableName = "Permission";
                    DataRow drHeader = dtHeader.NewRow();
                    drHeader["Link"] = 1;
                    drHeader["Hdr1"] = "";
                    drHeader["Hdr2"] = "";
                    drHeader["Address1"] = "";
                    drHeader["Address2"] = "";
                    drHeader["ReportName"] = "Permission Report";
                    drHeader["FromDate"] = FromDateInReport;
                    drHeader["ToDate"] = ToDateInReport;
                    dtHeader.Rows.Add(drHeader);
                    dsReport = objEmailConfiguration.SelectReportData(Filters, ReportName, ReportType);
                    if (dsReport != null && dsReport.Tables.Count > 0 && dsReport.Tables[0].Rows.Count > 0)
                    {
                        rptDoc.Load(Server.MapPath("../Reports/" + rm.GetString("PermissionReport", ci)));
                        rptDoc.Database.Tables["Header"].SetDataSource(dtHeader);
                        rptDoc.Database.Tables["Table"].SetDataSource(dsReport.Tables[0]);
                        rptDoc.Database.Tables["Table_1"].SetDataSource(dtCompanyHeader);
                        rptDoc.SetParameterValue("DtFormat", DateFormat);
                        rptDoc.SetParameterValue("TimeFormat", TimeFormat);
                        if (EmailSendType == 1)
                        {
                            PreviewReport(FileFormat, ReportName, rptDoc);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowReportError(ex);
                }
                break;
            // Manual time entry: same steps, with the report file under rptManualTimeEntry.
            case "Report_ManualTimeEntry":
                try
                {
                    DataTable dtHeader = objHeader.CreateHeader();
                    dtHeader.TableName = "Manual Time Entry";
                    DataRow drHeader = dtHeader.NewRow();
                    drHeader["Link"] = 1;
                    drHeader["Hdr1"] = "";
                    drHeader["Hdr2"] = "";
                    drHeader["Address1"] = "";
                    drHeader["Address2"] = "";
                    drHeader["ReportName"] = "Manual Time Entry Report";
                    drHeader["FromDate"] = FromDateInReport;
                    drHeader["ToDate"] = ToDateInReport;
                    dtHeader.Rows.Add(drHeader);
                    dsReport = objEmailConfiguration.SelectReportData(Filters, ReportName, ReportType);
                    if (dsReport != null && dsReport.Tables.Count > 0 && dsReport.Tables[0].Rows.Count > 0)
                    {
                        rptDoc.Load(Server.MapPath("../Reports/" + rm.GetString("rptManualTimeEntry", ci)));
                        rptDoc.Database.Tables["Header"].SetDataSource(dtHeader);
                        rptDoc.Database.Tables["Table"].SetDataSource(dsReport.Tables[0]);
                        rptDoc.Database.Tables["Table_1"].SetDataSource(dtCompanyHeader);
                        rptDoc.SetParameterValue("DtFormat", DateFormat);
                        rptDoc.SetParameterValue("TimeFormat", TimeFormat);
                        if (EmailSendType == 1)
                        {
                            PreviewReport(FileFormat, ReportName, rptDoc);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowReportError(ex);
                }
                break;
            case "MustoRollReport":
                try
                {
                    int intTotalWorkingDays = 0;
                    // Working days are looked up for the month and year of FromDate. A missing row
                    // or a DBNull leaves the count at 0.
                    DataSet dsWorkingDays = objGetReports.SelectTotalWorkingDays(Convert.ToDateTime(FromDate).Month.ToString(), Convert.ToDateTime(FromDate).Year.ToString());
                    if (dsWorkingDays != null && dsWorkingDays.Tables.Count > 0 && dsWorkingDays.Tables[0].Rows.Count > 0 && dsWorkingDays.Tables[0].Rows[0]["TotalWokingDays"] != DBNull.Value)
                    {
                        intTotalWorkingDays = Convert.ToInt32(dsWorkingDays.Tables[0].Rows[0]["TotalWokingDays"]);
                    }
                    // This header uses its fields for other data: Address2 holds the working-day
                    // count, FromDate holds the year and ToDate holds the month number of
                    // FromDate, instead of the displayed range.
                    DataTable dtHeader = objHeader.CreateHeader();
                    dtHeader.TableName = "Header";
                    DataRow drHeader = dtHeader.NewRow();
                    drHeader["Link"] = 1;
                    drHeader["Hdr1"] = "";
                    drHeader["Hdr2"] = "";
                    drHeader["Address1"] = "";
                    drHeader["Address2"] = intTotalWorkingDays;
                    drHeader["ReportName"] = "Form 25 Report";
                    drHeader["FromDate"] = Convert.ToDateTime(FromDate).Year.ToString();
                    drHeader["ToDate"] = Convert.ToDateTime(FromDate).Month.ToString();
                    dtHeader.Rows.Add(drHeader);
                    // ReportType Summary loads the file under rptEmployeeInOutSummary, and any
                    // other value loads the one under rptEmployeeInOut. Both fetch their data with
                    // the same call.
                    if (ReportType == "Summary")
                    {
                        DataSet dsSummary = objEmailConfiguration.SelectReportData(Filters, ReportName, ReportType);
                        if (dsSummary != null && dsSummary.Tables.Count > 0 && dsSummary.Tables[0].Rows.Count > 0)
                        {
                            rptDoc.Load(Server.MapPath("../Reports/" + rm.GetString("rptEmployeeInOutSummary", ci)));
                            rptDoc.Database.Tables["Header"].SetDataSource(dtHeader);
                            rptDoc.Database.Tables["Table"].SetDataSource(dsSummary.Tables[0]);
                            rptDoc.Database.Tables["Table_1"].SetDataSource(dtCompanyHeader);
                            rptDoc.SetParameterValue("DtFormat", DateFormat);
                            rptDoc.SetParameterValue("TimeFormat", TimeFormat);
                            if (EmailSendType == 1)
                            {
                                PreviewReport(FileFormat, ReportName, rptDoc);
                            }
                        }
                    }
                    else
                    {
                        DataSet dsDetail = objEmailConfiguration.SelectReportData(Filters, ReportName, ReportType);
                        if (dsDetail != null && dsDetail.Tables.Count > 0 && dsDetail.Tables[0].Rows.Count > 0)
                        {
                            rptDoc.Load(Server.MapPath("../Reports/" + rm.GetString("rptEmployeeInOut", ci)));
                            rptDoc.Database.Tables["Header"].SetDataSource(dtHeader);
                            rptDoc.Database.Tables["Table"].SetDataSource(dsDetail.Tables[0]);
                            rptDoc.Database.Tables["Table_1"].SetDataSource(dtCompanyHeader);
                            rptDoc.SetParameterValue("DtFormat", DateFormat);
                            rptDoc.SetParameterValue("TimeFormat", TimeFormat);
                            if (EmailSendType == 1)
                            {
                                PreviewReport(FileFormat, ReportName, rptDoc);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowReportError(ex);
                }
                break;
            // The summary report binds a second result table as well as the usual three.
            case "Report_SummaryReport":
                try
                {
                    DataTable dtHeader = objHeader.CreateHeader();
                    dtHeader.TableName = "Summary Entry";
                    DataRow drHeader = dtHeader.NewRow();
                    drHeader["Link"] = 1;
                    drHeader["Hdr1"] = "";
                    drHeader["Hdr2"] = "";
                    drHeader["Address1"] = "";
                    drHeader["Address2"] = "";
                    drHeader["ReportName"] = "Summary Report";
                    drHeader["FromDate"] = FromDateInReport;
                    drHeader["ToDate"] = ToDateInReport;
                    dtHeader.Rows.Add(drHeader);
                    DataSet dsSummary = objEmailConfiguration.SelectReportData(Filters, ReportName, ReportType);
                    if (dsSummary != null && dsSummary.Tables.Count > 0 && dsSummary.Tables[0].Rows.Count > 0)
                    {
                        rptDoc.Load(Server.MapPath("../Reports/" + rm.GetString("SummaryReport", ci)));
                        rptDoc.Database.Tables["Header"].SetDataSource(dtHeader);
                        rptDoc.Database.Tables["Table"].SetDataSource(dsSummary.Tables[0]);
                        rptDoc.Database.Tables["Table_1"].SetDataSource(dtCompanyHeader);
                        // SelectReportData must return at least two tables here, or Tables[1]
                        // throws and the error goes to the catch.
                        rptDoc.Database.Tables["Table1"].SetDataSource(dsSummary.Tables[1]);
                        rptDoc.SetParameterValue("DtFormat", DateFormat);
                        rptDoc.SetParameterValue("TimeFormat", TimeFormat);
                        if (EmailSendType == 1)
                        {
                            PreviewReport(FileFormat, ReportName, rptDoc);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowReportError(ex);
                }
                break;
            case "Report_Overtime":
                try
                {
                    DataTable dtHeader = objHeader.CreateHeader();
                    dtHeader.TableName = "Over Time";
                    DataRow drHeader = dtHeader.NewRow();
                    drHeader["Link"] = 1;
                    drHeader["Hdr1"] = "";
                    drHeader["Hdr2"] = "";
                    drHeader["Address1"] = "";
                    drHeader["Address2"] = "";
                    drHeader["ReportName"] = "Over Time Report";
                    drHeader["FromDate"] = FromDateInReport;
                    drHeader["ToDate"] = ToDateInReport;
                    dtHeader.Rows.Add(drHeader);
                    // ReportType OverTime loads the file under overTimeReport, and any other value
                    // loads the one under CompensationReport, with the same data call.
                    if (ReportType == "OverTime")
                    {
                        DataSet dsOverTime = objEmailConfiguration.SelectReportData(Filters, ReportName, ReportType);
                        if (dsOverTime != null && dsOverTime.Tables.Count > 0 && dsOverTime.Tables[0].Rows.Count > 0)
                        {
                            rptDoc.Load(Server.MapPath("../Reports/" + rm.GetString("overTimeReport", ci)));
                            rptDoc.Database.Tables["Header"].SetDataSource(dtHeader);
                            rptDoc.Database.Tables["Table"].SetDataSource(dsOverTime.Tables[0]);
                            rptDoc.Database.Tables["Table_1"].SetDataSource(dtCompanyHeader);
                            rptDoc.SetParameterValue("DtFormat", DateFormat);
                            rptDoc.SetParameterValue("TimeFormat", TimeFormat);
                            if (EmailSendType == 1)
                            {
                                PreviewReport(FileFormat, ReportName, rptDoc);
                            }
                        }
                    }
                    else
                    {
                        DataSet dsCompensation = objEmailConfiguration.SelectReportData(Filters, ReportName, ReportType);
                        if (dsCompensation != null && dsCompensation.Tables.Count > 0 && dsCompensation.Tables[0].Rows.Count > 0)
                        {
                            rptDoc.Load(Server.MapPath("../Reports/" + rm.GetString("CompensationReport", ci)));
                            rptDoc.Database.Tables["Header"].SetDataSource(dtHeader);
                            rptDoc.Database.Tables["Table"].SetDataSource(dsCompensation.Tables[0]);
                            rptDoc.Database.Tables["Table_1"].SetDataSource(dtCompanyHeader);
                            rptDoc.SetParameterValue("DtFormat", DateFormat);
                            rptDoc.SetParameterValue("TimeFormat", TimeFormat);
                            if (EmailSendType == 1)
                            {
                                PreviewReport(FileFormat, ReportName, rptDoc);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowReportError(ex);
                }
                break;
            case "Report_LessHoursWorked":
                try
                {
                    DataTable dtHeader = objHeader.CreateHeader();
                    dtHeader.TableName = "Header";
                    DataRow drHeader = dtHeader.NewRow();
                    drHeader["Link"] = 1;
                    drHeader["Hdr1"] = "";
                    drHeader["Hdr2"] = "";
                    drHeader["Address1"] = "";
                    drHeader["Address2"] = "";
                    drHeader["ReportName"] = "LessHoursWorked";
                    drHeader["FromDate"] = FromDateInReport;
                    drHeader["ToDate"] = ToDateInReport;
                    dtHeader.Rows.Add(drHeader);
                    dsReport = objEmailConfiguration.SelectReportData(Filters, ReportName, ReportType);
                    if (dsReport != null && dsReport.Tables.Count > 0 && dsReport.Tables[0].Rows.Count > 0)
                    {
                        // ReportType D loads the file under rptLessHoursWorked, and any other
                        // value loads the one under rptLessHoursWorked_Summary.
                        if (ReportType == "D")
                        {
                            rptDoc.Load(Server.MapPath("../Reports/" + rm.GetString("rptLessHoursWorked", ci)));
                        }
                        else
                        {
                            rptDoc.Load(Server.MapPath("../Reports/" + rm.GetString("rptLessHoursWorked_Summary", ci)));
                        }
                        rptDoc.Database.Tables["Header"].SetDataSource(dtHeader);
                        rptDoc.Database.Tables["Table"].SetDataSource(dsReport.Tables[0]);
                        rptDoc.Database.Tables["Table_1"].SetDataSource(dtCompanyHeader);
                        rptDoc.SetParameterValue("DtFormat", DateFormat);
                        rptDoc.SetParameterValue("TimeFormat", TimeFormat);
                        if (EmailSendType == 1)
                        {
                            PreviewReport(FileFormat, ReportName, rptDoc);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowReportError(ex);
                }
                break;
        }
        // Runs after every case, including an unknown name or a caught error, and releases the
        // report document. PreviewReport has already finished its export by this point.
        rptDoc.Close();
        rptDoc.Dispose();
    }
    
    /// <summary>
    /// Writes the full exception to trace output and shows only its message in a browser alert.
    /// JavaScriptStringEncode escapes quotes and line breaks so the message stays inside a single
    /// JavaScript string literal. The key alertBox is shared with the status-change alerts.
    /// </summary>
    private void ShowReportError(Exception ex)
    {
        System.Diagnostics.Trace.TraceError(ex.ToString());
        Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", "alert('" + System.Web.HttpUtility.JavaScriptStringEncode(ex.Message) + "');", true);
    }
    
    /// <summary>
    /// Exports the bound report to the EmailReports folder beside this page, named ReportName plus
    /// the extension for FileFormat. It reads the file back and registers a pop-up that opens its
    /// URL. Each report name maps to one fixed file, so a later export replaces an earlier one. An
    /// unknown FileFormat does nothing.
    /// </summary>
    public void PreviewReport(string FileFormat, string ReportName, ReportDocument rptDoc)
    {
        try
        {
            // The folder Server.MapPath(".") plus EmailReports and the URL path
            // Masters/EmailReports must point to the same place, or the pop-up cannot find the
            // file.
            string strReportUrl = Request.Url.Scheme + "://" + Request.Url.Authority + Request.ApplicationPath.TrimEnd('/') + "/";
            strReportUrl += "Masters/EmailReports/";
            string strFileUrl;
            string strOpen;
            byte[] bytReport;
            switch (FileFormat)
            {
                case "PDF":
                    strFileNameandPath = Server.MapPath(".") + "\\EmailReports\\" + ReportName + ".pdf";
                    FileInfo fiReport = new FileInfo(strFileNameandPath);
                    // Only the PDF branch deletes an existing file before exporting; the other
                    // formats export straight over the old file.
                    if (fiReport.Exists)
                    {
                        File.Delete(strFileNameandPath);
                    }
                    rptDoc.ExportToDisk(ExportFormatType.PortableDocFormat, Server.MapPath(".") + "\\EmailReports\\" + ReportName + ".pdf");
                    strFileUrl = strReportUrl + ReportName + ".pdf";
                    // WebClient reads the file back from its local path, and the pop-up is
                    // registered only when the result is not null.
                    bytReport = new WebClient().DownloadData(strFileNameandPath);
                    if (bytReport != null)
                    {
                        strOpen = "pop_window=window.open('" + strFileUrl + "'";
                        // The PDF pop-up is 1200 pixels wide, while the other formats use 600 by
                        // 600.
                        strOpen += ", 'pop_window','width=1200,height=600'); pop_window.focus();";
                        Page.ClientScript.RegisterClientScriptBlock(GetType(), "s", strOpen, true);
                    }
                    break;
                case "Excel":
                    rptDoc.ExportToDisk(ExportFormatType.Excel, Server.MapPath(".") + "\\EmailReports\\" + ReportName + ".xls");
                    strFileNameandPath = Server.MapPath(".") + "\\EmailReports\\" + ReportName + ".xls";
                    strFileUrl = strReportUrl + ReportName + ".xls";
                    bytReport = new WebClient().DownloadData(strFileNameandPath);
                    if (bytReport != null)
                    {
                        strOpen = "pop_window=window.open('" + strFileUrl + "'";
                        strOpen += ", 'pop_window','width=600,height=600'); pop_window.focus();";
                        Page.ClientScript.RegisterClientScriptBlock(GetType(), "s", strOpen, true);
                    }
                    break;
                case "RichText":
                    rptDoc.ExportToDisk(ExportFormatType.RichText, Server.MapPath(".") + "\\EmailReports\\" + ReportName + ".rtf");
                    strFileNameandPath = Server.MapPath(".") + "\\EmailReports\\" + ReportName + ".rtf";
                    strFileUrl = strReportUrl + ReportName + ".rtf";
                    bytReport = new WebClient().DownloadData(strFileNameandPath);
                    if (bytReport != null)
                    {
                        strOpen = "pop_window=window.open('" + strFileUrl + "'";
                        strOpen += ", 'pop_window','width=600,height=600'); pop_window.focus();";
                        Page.ClientScript.RegisterClientScriptBlock(GetType(), "s", strOpen, true);
                    }
                    break;
                case "Word":
                    rptDoc.ExportToDisk(ExportFormatType.WordForWindows, Server.MapPath(".") + "\\EmailReports\\" + ReportName + ".doc");
                    strFileNameandPath = Server.MapPath(".") + "\\EmailReports\\" + ReportName + ".doc";
                    strFileUrl = strReportUrl + ReportName + ".doc";
                    bytReport = new WebClient().DownloadData(strFileNameandPath);
                    if (bytReport != null)
                    {
                        strOpen = "pop_window=window.open('" + strFileUrl + "'";
                        strOpen += ", 'pop_window','width=600,height=600'); pop_window.focus();";
                        Page.ClientScript.RegisterClientScriptBlock(GetType(), "s", strOpen, true);
                    }
                    break;
            }
        }
        catch (Exception ex)
        {
            // Passes the exception on to the caller, where LoadReport's catch around each case
            // hands it to ShowReportError.
            throw ex;
        }
    }
    
    protected void Page_UnLoad(object sender, EventArgs e)
    {
    }
    
    /// <summary>
    /// Runs for every data cell, so each row's status label is looked up once per cell, and
    /// disabled rows get red status text. Unlike HtmlRowPrepared, it does not check for a null
    /// label, so every data row must contain lblStatus.
    /// </summary>
    protected void gvEmailSchedule_HtmlDataCellPrepared(object sender, ASPxGridViewTableDataCellEventArgs e)
    {
        Label lblStatus = (Label)gvEmailSchedule.FindRowCellTemplateControl(e.VisibleIndex, null, "lblStatus");
        if (lblStatus.Text == "Disabled")
        {
            lblStatus.ForeColor = System.Drawing.Color.Red;
        }
    }
    
    /// <summary>
    /// Profile property.
    /// </summary>
    /// <remarks>
    /// Auto-generated property.
    /// </remarks>
    protected new global::System.Web.Profile.DefaultProfile Profile {
        // Returns the current context's profile cast to DefaultProfile, hiding the inherited
        // Profile member.
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// ApplicationInstance property.
    /// </summary>
    /// <remarks>
    /// Auto-generated property.
    /// </remarks>
    protected new global::ASP.global_asax ApplicationInstance {
        // Returns the running application instance cast to the global_asax type, hiding the
        // inherited member.
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}

#pragma warning restore 1591
