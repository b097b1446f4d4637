/*
 * Runs the filter page of the less-hours-worked report. It gathers shift, employee, category,
 * type, designation, gender, date range and summary-or-detail choices, and then does one of three
 * things: opens the report viewer, hands the rows to an Excel export page, or saves the choices as
 * an email-schedule filter string. Page_Load runs on every request before any click handler, so
 * the fields later read by GetAndSetFieldValues are already set: localized texts, the rights
 * check, the individual-user flag and the converted from/to dates. With a Source query value the
 * page becomes a popup that shows Save instead of View and refills its controls from a stored
 * schedule or a saved filter string. That string is a comma-separated list of "@name=value" pairs
 * whose position decides their meaning, so every reader picks values by index.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Threading;
using System.Globalization;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using BorderStyle = NPOI.SS.UserModel.BorderStyle;

public partial class Reports_TA_UI_Report_LessHoursWorked : Base.BasePage,System.Web.SessionState.IRequiresSessionState
{

    #region "Declarations"

    /// <summary>
    /// Serves two checks: the individual-user check in Page_Load and the rights lookup in
    /// UserRights.
    /// </summary>
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    private DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Fetches both the report rows (GetDataSet) and the stored filters of an email schedule
    /// (Page_Load).
    /// </summary>
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    /// <summary>
    /// Stay empty unless GetAndSetFieldValues finds text in the date boxes; they then take the
    /// DateConvertion results that Page_Load stored in strFromdate and strTodate.
    /// </summary>
    string dtFrom = "", dtTo = "";
    string empName = "", EmployeeId = "";
    cls_Common objCommon = new cls_Common();
    string gStrLevel = string.Empty;
    string ParenetLevelid = string.Empty;
    /// <summary>
    /// Holds "s" for summary or "D" for detail. GetAndSetFieldValues sets it, and GetDataSet,
    /// btn_View_Click and btn_Export_Click read it, so it must be set before any of them runs.
    /// </summary>
    string SummaryOrDetail = string.Empty;
    string strReportType = "Normal";
    /// <summary>
    /// Stays "0" unless session ReportsBasedOn holds something other than "False"; it is passed to
    /// the report query as a 64-bit number.
    /// </summary>
    private string strEmpAutoId = "0";
    string Level = string.Empty;
    #endregion
    #region "variables"

    string employeeName = string.Empty;
    string empId = string.Empty;
    DataSet dsLesshours = new DataSet();
    /// <summary>
    /// Built in Page_Load on every request; every localized text on the page and in the handlers
    /// goes through rm and ci.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    bool ok;
    string strFromdate, gstrDateFormat, strTodate;
    /// <summary>
    /// A value of 1 or more marks the signed-in user group as an individual user, which limits the
    /// report to the user's own employee code.
    /// </summary>
    int intIndividualUser = 0;
    int shift;

    #endregion


    #region "Ons load"

    /// <summary>
    /// Runs on every request before the click handlers. On the first request it also binds the
    /// dropdowns, sets default dates and, in popup mode, refills the filters from a schedule or a
    /// saved string.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // The page-access check and the menu setup run only on the first request.
        if (!IsPostBack)
        {
            CheckPages(0);
            ddlShift.Focus();
            objCommon.menu("Exception Reports", "127");
        }
        // The resource base name comes from the session language and the resources are loaded from
        // the App_GlobalResources assembly. Each rm.GetString call below depends on that name
        // matching a resource set.
        String str = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(str, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);

        // Builds one startup script that passes localized alert texts to client-side functions.
        // Each text is wrapped in single quotes inside the call.
        string strScript = "";
        strScript += "<script language='javascript'>";
        strScript += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strScript = strScript + "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" +
            rm.GetString("Alert_EnterToDate", ci) + "');";
        strScript = strScript + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" +
            rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) +
            "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) +
            "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) +
            "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci)
            +
            "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci)
            + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" +
            rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" +
            rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci)
            +
            "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        strScript += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", strScript);


        // Runs on every request and before the binding below, so a user group with no rights row
        // is redirected before any data is loaded.
        UserRights();
        if (!IsPostBack)
        {
            // Dropdowns are bound only on the first request; on postbacks their items come back
            // from the controls' own state.
            BindingEmployeeCategoryandType();
            BindShift();
            BindDesignation();
            if (Request.QueryString["Source"] != null)
            {
                // Email source means the page edits the filters of an email schedule: the date
                // area and the View row are hidden and the Save row is shown.
                if (Request.QueryString["Source"].ToString() == "Email")
                {
                    divdateTime.Visible = false;
                    trView.Visible = false;
                    trSave.Visible = true;
                    IDTest1.Visible = false;
                    // With a schedule id, the first row of the stored filters fills the controls,
                    // and the parent level id is kept in two session keys for later use.
                    if (Request.QueryString["ScheduleId"] != null)
                    {
                        DataSet ds = new DataSet();
                        ds = rptEmp.GetEmailSchedulerFilterDetails(Convert.ToInt32(Request.QueryString["ScheduleId"]));
                        if (ds.Tables.Count > 0)
                        {
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                Session["parentLevelId_modify"] = Convert.ToString(ds.Tables[0].Rows[0]["ParentId"]);
                                txtEmployeeId.Text = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeId"]);
                                txtEmployeeName.Text = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeName"]);
                                ddlDesignation.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["DesignationID"]);
                                ddlGender.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["Gender"]);
                                ddlShift.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["shift"]);
                                ddlEmpCatagory.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeCategory"]);
                                ddlEmpType.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeType"]);
                                Session["EMailParentId"] = Convert.ToString(ds.Tables[0].Rows[0]["ParentID"]);
                                // A stored TypeOfReport of "s" selects summary; any other value
                                // selects detail.
                                TickCheckbox(Convert.ToString(ds.Tables[0].Rows[0]["TypeOfReport"]));
                            }
                        }
                    }
                    else if (Convert.ToString(Session["hdnReportFilters"]) != string.Empty)
                    {

                        // Without a schedule id, the filter string left in the session by
                        // btnSave_Click is parsed instead.
                        string a = Convert.ToString(Session["hdnReportFilters"]);
                        string[] parts1 = new String[50];
                        string[] parts = new String[50];

                        // Each comma piece looks like "@EmployeeId=E1~E2". The text after the
                        // first '=' goes into parts at the same index, so index 2 here becomes
                        // "E1~E2".
                        parts1 = a.Split(',');
                        for (int i = 0; i < parts1.Length; i++)
                        {
                            string[] parts5 = new string[5];
                            parts5 = parts1[i].Split('=');
                            parts[i] = parts5[1];
                        }

                        // Indexes follow the append order in btnSave_Click: 2 employee id, 3
                        // shift, 4 name, 5 category, 6 type, 10 parent id, 11 designation, 12
                        // gender, 14 report type. The '~' marks are turned back into commas, so
                        // "E1~E2" becomes "E1,E2".
                        ddlShift.SelectedValue = parts[3].ToString();
                        txtEmployeeName.Text = parts[4].ToString().Replace("~", ",");
                        txtEmployeeId.Text = parts[2].ToString().Replace("~", ",");
                        ddlEmpCatagory.SelectedValue = parts[5].ToString();
                        ddlEmpType.SelectedValue = parts[6].ToString();
                        ddlDesignation.SelectedValue = Convert.ToString(parts[11]);
                        ddlGender.SelectedValue = Convert.ToString(parts[12]);
                        Session["EMailParentId"] = Convert.ToString(parts[10]);
                        TickCheckbox(Convert.ToString(parts[14]));
                        
                    }
                }

            }
            else
            {
                // Without a Source value the page is the normal report screen: the date range and
                // View row are shown and Save is hidden.
                divdateTime.Visible = true;
                trView.Visible = true;
                trSave.Visible = false;
                IDTest1.Visible = false; 
            }

            // With a schedule id, the client-side GethiddenValue function runs once the page has
            // loaded.
            if (Request.QueryString["ScheduleId"] != null)
            {
                string strscript;

                strscript = "<script language='javascript' type='text/javascript'>";
                strscript += "GethiddenValue();";
                strscript += " </script>";
                RegisterStartupScript("setScript", strscript);
                IDTest1.Visible = false;
            }
            // Passes the session date format to client script through a hidden field.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            this.ddlDesignation.PreRender += new EventHandler(LB_PreRender);
            // The default range runs from the first day of the current month to today, both
            // written in the session MDateFormat pattern.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());

            // Whatever it held, session parentLevelId ends up null after the first load. Later
            // reads then convert it to level 0 until something sets it again.
            if (Session["parentLevelId"] != null || Convert.ToInt16(Session["parentLevelId"]) != 0)
            {
                Session["parentLevelId"] = null;
            }
        }
        else
        {
            // On postbacks only the mode visibility is applied again; the controls keep their
            // posted values.
            if (Request.QueryString["Source"] != null)
            {
                if (Request.QueryString["Source"].ToString() == "Email")
                {
                    divdateTime.Visible = false;
                    trView.Visible = false;
                    trSave.Visible = true;
                }
            }
            else
            {
                divdateTime.Visible = true;
                trView.Visible = true;
                trSave.Visible = false;
            }
        }
        // Checked on every request. Individual users lose the employee filters and the swipe-card
        // box, and later handlers use the session EmployeeCodeId instead.
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
        if (intIndividualUser >= 1)
        {
            PlaceHolderLateEntry.Controls.Clear();
            divEmployeeDetails.Visible = false;
            lblEmpSwipe.Visible = false;
            txtSwipeCard.Visible = false;
        }
        // Converts the posted date texts with the session format on every request. Because this
        // runs before the click handlers, GetAndSetFieldValues sees the dates of the current post.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
        // The popup master, chosen in Page_PreInit, hides the page header.
        if (Page.MasterPageFile.ToString() == "TA_Popup_Report_MasterPage.master")
        {
            conHeader.Visible = false;
        }

    }

    /// <summary>
    /// Maps a stored report type onto the two radio buttons: "s" selects summary, and every other
    /// value, including empty, selects detail.
    /// </summary>
    private void TickCheckbox(string str)
    {
        switch (str)
        {
            case "s":
                rbtSummary.Checked = true;
                rbtDetail.Checked = false;
                break;
            default:
                rbtSummary.Checked = false;
                rbtDetail.Checked = true;
                break;

        }
    }

    /// <summary>
    /// Gives each designation item a title attribute equal to its text, so the browser shows the
    /// full name as a hover tooltip.
    /// </summary>
    private void LB_PreRender(object sender, EventArgs e)
    {
        foreach (ListItem li in this.ddlDesignation.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }

    /// <summary>
    /// ASP.NET only accepts a master page change during PreInit, so the popup master is chosen here
    /// whenever a Source value is present.
    /// </summary>
    protected void Page_PreInit(object sender, EventArgs e)
    {
        if (Request.QueryString["Source"] != null)
            this.MasterPageFile = "TA_Popup_Report_MasterPage.master";
    }
    #endregion

    #region "FillDatainFields"

   

    /// <summary>
    /// Copies the control and session values into the fields that GetDataSet and the viewer URL
    /// read; it must run before GetDataSet.
    /// </summary>
    private void GetAndSetFieldValues()
    {
        // strEmpAutoId keeps "0" when ReportsBasedOn is missing or "False"; otherwise it takes
        // session EmpAutoID.
        if (Session["ReportsBasedOn"] != null)
        {
            if (Convert.ToString(Session["ReportsBasedOn"]) == "False")
            {
                strEmpAutoId = "0";
            }
            else
            {
                strEmpAutoId = Convert.ToString(Session["EmpAutoID"]);
            }
        }
        // An empty date box leaves dtFrom or dtTo as an empty string instead of a converted date.
        if (txtFromDate.Text != "") { dtFrom = strFromdate; }
        if (txtToDate.Text != "") { dtTo = strTodate; }
        // Shift value "0" is the "All" item that BindShift inserts.
        shift = Convert.ToInt32(ddlShift.SelectedValue);
        // Individual users are limited to their own employee code, with no name and no level
        // filter.
        if (intIndividualUser >= 1)
        {
            empName = string.Empty;
            Level = string.Empty;
            empId = Convert.ToString(Session["EmployeeCodeId"]);
            EmployeeId = Convert.ToString(Session["EmployeeCodeId"]);
        }
        else
        {
            empName = Convert.ToString(txtEmployeeName.Text);
            empId = Convert.ToString(txtEmployeeId.Text.Trim());
            EmployeeId = Convert.ToString(txtEmployeeId.Text.Trim());
            // Single quotes are doubled, so a name with one apostrophe gets two. This escaped form
            // goes to GetDataSet and the viewer URL, while empName keeps the raw text.
            employeeName = txtEmployeeName.Text.Replace("'", "''");
            // Level is the node list that getNodes builds from the session parent level and
            // LevelRights.
            Level = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
            gStrLevel = Level;
        }
        if (rbtSummary.Checked == true) { SummaryOrDetail = "s"; }else{SummaryOrDetail="D";}

    }
    #endregion
    #region "Events"

    /// <summary>
    /// Loads the rows once to check that there is data, then opens the report viewer in a new
    /// window with every filter in its query string.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        try
        {
            if (IsValid)
            {
                GetAndSetFieldValues();
                dsLesshours = GetDataSet();
                // Passing through Int16 turns a missing session value into "0".
                ParenetLevelid = Convert.ToInt16(Session["parentLevelId"]).ToString();
                // "Table" is the name a data adapter gives the first filled table. With no rows
                // the user sees the no-record alert and no window opens.
                if (dsLesshours.Tables["Table"].Rows.Count == 0)
                {
                    Message(rm.GetString("Alert_Thereisnorecord", ci));
                    return;
                }
                string strScript = "";
                // The markup is written straight into the response ahead of the page output, and
                // the script opens the viewer when it is parsed.
                strScript += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                strScript += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
                strScript += "<script language='javascript'>";

                string strUrl = string.Empty;
                switch (SummaryOrDetail)
                {
                    case "s":
                         // Free-text values are URL-encoded and numeric ids are sent as they are.
                         // The swipe card has its quotes doubled before encoding. The viewer
                         // learns the summary or detail choice from
                         // LessHoursWorked_SummaryOrDetail.
                         strUrl = "TA_UI_Report_ReportViewer.aspx?ReportName=LessHoursWorked&dtFrom=" + dtFrom + "&dtTo=" + dtTo
                         + "&empid=" + HttpUtility.UrlEncode(empId) + "&shft=" + shift + "&EmpName=" + HttpUtility.UrlEncode(employeeName) + "&Level=" + HttpUtility.UrlEncode(Level) + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + Convert.ToInt16(ParenetLevelid).ToString() + "&UserGroupName=" + HttpUtility.UrlEncode(Convert.ToString(Session["UserGroupName"]))
                         + "&GradeLevel=" + HttpUtility.UrlEncode(Convert.ToString(Session["GradeLevel"])) + "&SwipeCard=" + HttpUtility.UrlEncode(txtSwipeCard.Text.Trim().ToString().Replace("'", "''")) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&LessHoursWorked_SummaryOrDetail=" + SummaryOrDetail + "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue);
                         // JavaScriptStringEncode keeps quotes or backslashes in the URL from
                         // ending the script's string literal early.
                         strScript += "window.open('" + HttpUtility.JavaScriptStringEncode(strUrl) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                         break;
                    default:
                         strUrl = "TA_UI_Report_ReportViewer.aspx?ReportName=LessHoursWorked&dtFrom=" + dtFrom + "&dtTo=" + dtTo
                         + "&empid=" + HttpUtility.UrlEncode(empId) + "&shft=" + shift + "&EmpName=" + HttpUtility.UrlEncode(employeeName) + "&Level=" + HttpUtility.UrlEncode(Level) + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + Convert.ToInt16(ParenetLevelid).ToString() + "&UserGroupName=" + HttpUtility.UrlEncode(Convert.ToString(Session["UserGroupName"]))
                         + "&GradeLevel=" + HttpUtility.UrlEncode(Convert.ToString(Session["GradeLevel"])) + "&SwipeCard=" + HttpUtility.UrlEncode(txtSwipeCard.Text.Trim().ToString().Replace("'", "''")) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + 
                         "&LessHoursWorked_SummaryOrDetail=" + SummaryOrDetail + "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue);
                         strScript += "window.open('" + HttpUtility.JavaScriptStringEncode(strUrl) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                       break;
                }
                 
                strScript += "</script>";
                Response.Write(strScript);
            }
        }
        catch (Exception ex)
        {
            // Any failure is shown to the user as the full exception text.
            Message(ex.ToString());
        } 
    }

    /// <summary>
    /// Depends on GetAndSetFieldValues for EmployeeId, dtFrom, dtTo, employeeName, SummaryOrDetail
    /// and strEmpAutoId. The dropdown values are read directly, and the shift and parent level are
    /// narrowed to 16-bit numbers.
    /// </summary>
    private DataSet GetDataSet()
    {
        dsLesshours = rptEmp.SelectLessHoursWorkedReport(EmployeeId, dtFrom, dtTo,
          employeeName, Convert.ToInt16(ddlShift.SelectedValue), Convert.ToInt32(ddlEmpCatagory.SelectedValue),
        Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]),
        Convert.ToString(Session["GradeLevel"]), txtSwipeCard.Text.Trim().ToString().Replace("'", "''"), Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, SummaryOrDetail, Convert.ToInt64(strEmpAutoId));
        return dsLesshours;
    }
    /// <summary>
    /// Serializes the current filters into the position-based string that Page_Load and
    /// IDTest1_Click parse, then hands it to the parent page and closes the modal.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            if (IsValid)
            {
                string type = string.Empty;
                string reportType = string.Empty;
                // Summary is stored as type "s" with report type "1"; detail is stored as "D" with
                // "0".
                if (rbtSummary.Checked == true)
                {
                    type = "s";
                    reportType = "1";
                }
                else
                {
                    type = "D";
                    reportType = "0";
                }
                string strlevelNames = string.Empty;
                string empid = string.Empty;
                string empnames = string.Empty;
                string Level = string.Empty;
                if (intIndividualUser >= 1)
                {
                    empnames = string.Empty;
                    Level = string.Empty;
                    empid = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    empnames = Convert.ToString(txtEmployeeName.Text);
                    empid = Convert.ToString(txtEmployeeId.Text.Trim());
                    strlevelNames = txtEmployeeName.Text.Replace("'", "''");
                    Level = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                    // Commas inside values become '~' because a comma separates the pairs. An id
                    // list "E1,E2" is stored as "E1~E2", which keeps every later index in place.
                    if (Level.Contains(","))
                    {
                        Level = Level.Replace(",", "~");
                    }
                    if (strlevelNames.Contains(","))
                    {
                        strlevelNames = strlevelNames.Replace(",", "~");

                    }
                    if (empid.Contains(","))
                    {
                        empid = empid.Replace(",", "~");
                    }
                }
               
                // The append order fixes each value's index: 0 from, 1 to, 2 id, 3 shift, 4 name,
                // 5 category, 6 type, 7 user group, 8 grade, 9 swipe card, 10 parent id, 11
                // designation, 12 gender, 13 auto id, 14 report type.
                System.Text.StringBuilder strAppend = new System.Text.StringBuilder();
                // The from and to entries hold the fixed words Duration_From and Duration_To
                // instead of the page's dates, so the saved filter holds no date range.
                strAppend.Append("@fromDat= Duration_From ,");
                strAppend.Append("@ToDat= Duration_To ,");
                strAppend.Append("@EmployeeId=" + empid + ",");
                strAppend.Append("@shift=" + ddlShift.SelectedValue + ",");
                strAppend.Append("@EmployeeName=" + strlevelNames + ",");
                strAppend.Append("@EmployeeCategory=" + ddlEmpCatagory.SelectedValue + ",");
                strAppend.Append("@EmployeeType=" + ddlEmpType.SelectedValue + ",");
                strAppend.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                strAppend.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                strAppend.Append("@EmpSwipeCard=" + txtSwipeCard.Text.ToString().Trim().Replace("'", "''") + ",");
                strAppend.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + ",");
                strAppend.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                strAppend.Append("@Gender=" + ddlGender.SelectedValue + ",");
                // The saved filter always records an employee auto id of 0.
                strAppend.Append("@EmpAutoId=0,");
                
                strAppend.Append("@TypeOfReport=" + type);

                // The session keeps the StringBuilder itself; Page_Load reads it back through
                // Convert.ToString.
                Session["hdnReportFilters"] = string.Empty;
                Session["hdnReportFilters"] = strAppend;
                Session["ReportType"] = reportType;

                string scr;
                scr = "<script language=\"javascript\">";
                // Writes the filter string, the parent level id and the report type into the
                // parent window's hidden fields by their generated client ids, then hides the
                // parent modal.
                scr += "{window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='" + HttpUtility.JavaScriptStringEncode(strAppend.ToString()) + "'; window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnCompanyId').value='" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "';window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnReportType').value='" + reportType + "';}";
                scr += "parent.$('#myModalReport').modal('hide');";
                scr += "</script>";
                Response.Write(scr);
            }
        }
        catch
        {

        }

    }

    /// <summary>
    /// Refills the controls from a filter string posted in hdnReportFilters, using the same index
    /// layout as btnSave_Click. It then switches the page into save mode with the menu hidden.
    /// </summary>
    protected void IDTest1_Click(object senser, EventArgs e)
    {
        if (hdnReportFilters.Value != "")
        {
            string a = hdnReportFilters.Value;
            string[] parts1 = new String[50];
            string[] parts = new String[50];

            parts1 = a.Split(',');
            for (int i = 0; i < parts1.Length; i++)
            {
                string[] parts5 = new string[5];
                parts5 = parts1[i].Split('=');
                parts[i] = parts5[1];
            }
            txtEmployeeId.Text = parts[2].ToString();
            ddlShift.SelectedValue = parts[3].ToString();
            txtEmployeeName.Text = parts[4].ToString().Trim().Replace("''", "'");
            txtEmployeeName.Text = parts[4].ToString().Trim().Replace("%", " ");
            ddlEmpCatagory.SelectedValue = parts[5].ToString();
            ddlEmpType.SelectedValue = parts[6].ToString();
            // Index 9 is the swipe card value, which the session-based refill in Page_Load does
            // not restore.
            txtSwipeCard.Text = parts[9].ToString();
            ucOrganizationLevel.Visible = false;
            // The parent level to modify comes from the hidden company id field instead of the
            // filter string.
            Session["parentLevelId_modify"] = hdnCompanyId1.Value;
            ddlDesignation.SelectedValue = parts[11].ToString();
            ddlGender.SelectedValue = parts[12].ToString();
            string strScript = "";
            strScript += "<script language='javascript'>";
            // Hides the main menu blocks by their generated client ids.
            strScript += "document.getElementById('ctl00_TA_uc_MainMenu1_divMenu').style.display = 'none';";
            strScript += "document.getElementById('ctl00_TA_uc_MainMenu1_Div1').style.display = 'none';";
            strScript += "document.getElementById('ctl00_TA_uc_MainMenu1_Div2').style.display = 'none';";
            strScript += "document.getElementById('ctl00_TA_uc_MainMenu1_Div3').style.display = 'none';";
            strScript += "</script>";
            Page.RegisterStartupScript("Script", strScript);
            // Shows Save and Back instead of View, as in popup mode.
            btnSave.Visible = true;
            btn_View.Visible = false;
            btnBack.Visible = true;
            IDTest1.Visible = false;
        }
    }

    /// <summary>
    /// Closes the report modal in the parent window without saving.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        string strScript = "<script language='javascript'>";
        strScript += "parent.$('#myModalReport').modal('hide');";
        strScript += "</script>";
        Page.RegisterStartupScript("close report window", strScript);
    }

    /// <summary>
    /// Fetches the same rows as View, drops the columns that should not appear in the sheet, and
    /// hands the DataSet to Excel_Export.aspx through the session.
    /// </summary>
    protected void btn_Export_Click(object sender, EventArgs e)
    {
        try
        {
            if (IsValid)
            {
                GetAndSetFieldValues();
                dsLesshours = GetDataSet();
                if (dsLesshours.Tables["Table"].Rows.Count == 0)
                {
                    Message(rm.GetString("Alert_Thereisnorecord", ci));
                    return;
                }
                // These columns are removed in both modes; TOTALMINSALLOCATED and GENDER are
                // removed only for detail.
                if (dsLesshours.Tables[0].Columns.Contains("TOTALMINSWORKED"))
                {
                    dsLesshours.Tables[0].Columns.Remove("TOTALMINSWORKED");
                }

                if (SummaryOrDetail == "D" && dsLesshours.Tables[0].Columns.Contains("TOTALMINSALLOCATED"))
                {
                    dsLesshours.Tables[0].Columns.Remove("TOTALMINSALLOCATED");
                }
                if (SummaryOrDetail == "D" && dsLesshours.Tables[0].Columns.Contains("GENDER"))
                {
                    dsLesshours.Tables[0].Columns.Remove("GENDER");
                }
                if (dsLesshours.Tables[0].Columns.Contains("TOTALLESSMINS"))
                {
                    dsLesshours.Tables[0].Columns.Remove("TOTALLESSMINS");
                }
                if (dsLesshours.Tables[0].Columns.Contains("SHIFT_SHORTNAME"))
                {
                    dsLesshours.Tables[0].Columns.Remove("SHIFT_SHORTNAME");
                }
                if (dsLesshours.Tables[0].Columns.Contains("BRANCHNAME"))
                {
                    dsLesshours.Tables[0].Columns.Remove("BRANCHNAME");
                }
                // Excel_Export.aspx reads the rows from this session key, and the title and typed
                // dates go in the query string.
                Session["Export_ExcelData"] = dsLesshours;
                string scriptString = "";
                // The title names the mode, for example "Less Hours Worked - Detail" when
                // SummaryOrDetail is "D".
                if (SummaryOrDetail == "D")
                    scriptString = "Less Hours Worked - Detail";
                else
                    scriptString = "Less Hours Worked - Summary";
                Response.Redirect("Excel_Export.aspx?ReportName=" + scriptString + "&FrmDate=" + Convert.ToString(txtFromDate.Text) + "&toDate=" + Convert.ToString(txtToDate.Text));

            }

        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    #endregion
    #region "Bind Dropdown"
    /// <summary>
    /// Fills the shift dropdown from the view-state copy if present, otherwise from SelectShift for
    /// the user group and level rights, then puts an "All" item first.
    /// </summary>
    public void BindShift()
    {
        ShiftEvenData objEmployee = new ShiftEvenData();
        DataSet ds_Level = new DataSet();
        if (ViewState["vs_LHShifts"] != null)
        {
            ds_Level = (DataSet)ViewState["vs_LHShifts"];
        }
        else
        {
            ds_Level = objEmployee.SelectShift(Convert.ToString(Session["UserGroupName"]),Convert.ToString(Session["LevelRights"]),0);
        }
        // The "No Shift" row gets a localized caption, and that translated text is what gets
        // cached in view state.
        foreach (DataRow dr in ds_Level.Tables[0].Rows)
        {
            switch (dr["Shift_Name"].ToString())
            {
                case "No Shift":
                    {
                        dr["Shift_Name"] = rm.GetString("Caption_NoShift", ci);
                        break;
                    }
            }

        }
        // Only a non-empty result is cached and bound.
        if (ds_Level.Tables[0].Rows.Count > 0)
        {
            ViewState["vs_LHShifts"] = ds_Level;
            ddlShift.DataSource = ds_Level;
            ddlShift.DataTextField = "Shift_Name";
            ddlShift.DataValueField = "Shift_Id";
            ddlShift.DataBind();
        }
        // The "All" item with value "0" is inserted even when no shifts were found, so the list is
        // never empty.
        ListItem li;
       
            li = new ListItem();
            li.Value = "0";
            li.Text = rm.GetString("ExportData_All", ci);
            ddlShift.Items.Insert(0, li);
            BindDropDowntitle(ddlShift);
       
    }

    /// <summary>
    /// Fails when the from date lies after today. For example, tomorrow gives a difference of 1 day
    /// and fails; today gives 0 and passes.
    /// </summary>
    public void ValidateFromDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime dtToday = Convert.ToDateTime((DateTime.Today.Date));
            DateTime dtFromDate = DateTime.Parse(strFromdate);
            TimeSpan difference = dtFromDate.Subtract(dtToday);
            int days = difference.Days;

            if (days <= 0)
            { e.IsValid = true; }
            else
            { e.IsValid = false; }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    /// <summary>
    /// Same rule for the to date: a date after today fails and today passes.
    /// </summary>
    public void ValidateToDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            DateTime dtToday = Convert.ToDateTime((DateTime.Today.Date));
            DateTime dtToDate = DateTime.Parse(strTodate);
            TimeSpan difference = dtToDate.Subtract(dtToday);
            int days = difference.Days;

            if (days <= 0)
            { e.IsValid = true; }
            else
            { e.IsValid = false; }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }

    }

    /// <summary>
    /// Passes when the to date is on or after the from date. Equal dates give 0 days and pass; a to
    /// date one day earlier gives -1 and fails.
    /// </summary>
    public void CompareDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime dtToDate = DateTime.Parse(strTodate);
            DateTime dtFromDate = DateTime.Parse(strFromdate);
            TimeSpan difference = dtToDate.Subtract(dtFromDate);
            int days = difference.Days;

            if (days >= 0)
            { e.IsValid = true; }
            else
            { e.IsValid = false; }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    #endregion
    #region "LoadResourceStrings"
    /// <summary>
    /// Expects the markup to give ddlGender at least three items and ddlEmpCatagory, ddlEmpType and
    /// ddlDesignation at least one, since item texts are replaced by index.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lblFilter.Text = rm.GetString("lblFilter", ci);
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblLessHrsWorkedReports.Text = rm.GetString("Dash_LessHoursWorked", ci);
        lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);

        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);

        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);

        RequiredFieldValidator1.ErrorMessage = rm.GetString("Alert_SelectShift", ci);

        reqFromDate.ErrorMessage = rm.GetString("Alert_PleaseselectFromDate", ci);
        reqToDate.ErrorMessage = rm.GetString("Alert_PleaseselectToDate", ci);

        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);
        lblReportType.Text = rm.GetString("EmployeeInOutReportType", ci);
        rbtSummary.Text = rm.GetString("EmployeeInOutSummary", ci);
        rbtDetail.Text = rm.GetString("EmployeeInOutDetails", ci);
        btnSave.Text = "&nbsp;&nbsp;"+rm.GetString("btn_Save",ci);
        btnBack.Text = "&nbsp;&nbsp;"+rm.GetString("btn_Cancel",ci);


        lblDateFilter.Text = rm.GetString("lbl_DateFilter", ci);
        btn_Export.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ExporttoExcel", ci);
        
        rbCustom.Text = rm.GetString("rb_Custom", ci);
        rbpreviousMonth.Text = rm.GetString("rb_PreviousMonth", ci);
        rbpreviousweek.Text = rm.GetString("rb_PreviousWeek", ci);
        rbThisMonth.Text = rm.GetString("rb_ThisMonth", ci);
        rbThisweek.Text = rm.GetString("rb_ThisWeek", ci);

    }
    #endregion

    /// <summary>
    /// Binds designations from the view-state copy or select_CommonDesignation; the item at index 0
    /// is later relabelled "All" by LoadStrings.
    /// </summary>
    private void BindDesignation()
    {
        DataSet ds_designation = new DataSet();

        if (ViewState["vs_Designation"] != null)
        {
            ds_designation = (DataSet)ViewState["vs_Designation"];
        }
        else
        {
            ds_designation = objEmployee.select_CommonDesignation();
        }
        if (ds_designation != null)
        {
            if (ds_designation.Tables[0].Rows.Count > 0)
            {
                ViewState["vs_Designation"] = ds_designation;
                ddlDesignation.DataSource = ds_designation;
                ddlDesignation.DataTextField = "TitleName";
                ddlDesignation.DataValueField = "TitleId";
                ddlDesignation.DataBind();
            }
            ds_designation.Dispose();
            BindDropDowntitle(ddlDesignation);
        }
    }

    /// <summary>
    /// Binds category and type the same way as designations, each with its own view-state key, then
    /// adds hover titles.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet ds_category = new DataSet();
        if (ViewState["vs_Category"] != null)
        {
            ds_category = (DataSet)ViewState["vs_Category"];
        }
        else
        {
            ds_category = objEmployee.SelectCategoryDetailsEmployee("");
        }
        if (ds_category != null)
        {
            if (ds_category.Tables[0].Rows.Count > 0)
            {
                ViewState["vs_Category"] = ds_category;
                ddlEmpCatagory.DataSource = ds_category;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            ds_category.Dispose();
            BindDropDowntitle(ddlEmpCatagory);
        }
        DataSet ds_Type = new DataSet();
        if (ViewState["vs_Type"] != null)
        {
            ds_Type = (DataSet)ViewState["vs_Type"];
        }
        else
        {
            ds_Type = objEmployee.SelectTypeDetailsEmployee("");
        }
        if (ds_Type != null)
        {
            if (ds_Type.Tables[0].Rows.Count > 0)
            {
                ViewState["vs_Type"] = ds_Type;
                ddlEmpType.DataSource = ds_Type;  
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            ds_Type.Dispose();
            BindDropDowntitle(ddlEmpType);
        }
    }

    /// <summary>
    /// Gives each item a title equal to its text so long entries can be read in a tooltip.
    /// </summary>
    private void BindDropDowntitle(DropDownList ddl)
    {
        foreach (ListItem li in ddl.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }

   
    /// <summary>
    /// Loads the view right for menu id 127 and the user group, caching it in view state so
    /// postbacks skip the query.
    /// </summary>
    private void UserRights()
    {
        if (ViewState["vs_Checkuser"] != null)
        {
            ds_Checkuser = (DataSet)ViewState["vs_Checkuser"];
        }
        else
        {
            ds_Checkuser = objCheckUser.checkRights(127, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        }
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            ViewState["vs_Checkuser"] = ds_Checkuser;
            // A null viewPrv counts as allowed. Any value other than 1 hides both View and Export.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
                btn_View.Visible = true;
            else
            {
                btn_View.Visible = false;
                btn_Export.Visible = false;
            }
        }
        else
        {
            // No rights row at all sends the user to the reports landing page.
            Response.Redirect("ReportsLandingPage.aspx");
        } 
    }

    /// <summary>
    /// Builds an .xls workbook with NPOI: an optional level-name row, a title row, a blank row, a
    /// header row and one row per record. It then streams the bytes as a download.
    /// </summary>
    protected void ExportExcel(DataSet dsEmp, DataTable dtLevelName)
    {
        string Report = "";
        if (rbtSummary.Checked)
        {
            Report = "Less Hours Worked Summary";
        }
        else
        {
            Report = "Less Hours Worked Detailed";
        }
        HSSFWorkbook hssfworkbook = new HSSFWorkbook();
        NPOI.SS.UserModel.ISheet sheet1 = hssfworkbook.CreateSheet(Report);
        int r = 0;
        IRow row1 = sheet1.CreateRow(r);

        NPOI.HSSF.UserModel.HSSFFont fontHeader = (NPOI.HSSF.UserModel.HSSFFont)hssfworkbook.CreateFont();
        fontHeader.Boldweight = (short)FontBoldWeight.Bold;
        fontHeader.Color = (short)25;
        fontHeader.FontHeightInPoints = (short)10;

        NPOI.HSSF.UserModel.HSSFCellStyle cellStyleHeader = (NPOI.HSSF.UserModel.HSSFCellStyle)hssfworkbook.CreateCellStyle();
        cellStyleHeader.SetFont(fontHeader);
        cellStyleHeader.FillForegroundColor = NPOI.SS.UserModel.IndexedColors.White.Index;
        cellStyleHeader.FillPattern = NPOI.SS.UserModel.FillPattern.SolidForeground;
        cellStyleHeader.BorderTop = BorderStyle.Thin;
        cellStyleHeader.BorderBottom = BorderStyle.Thin;
        cellStyleHeader.BorderLeft = BorderStyle.Thin;
        cellStyleHeader.BorderRight = BorderStyle.Thin;

        NPOI.HSSF.UserModel.HSSFCellStyle cellStyleCenter = (NPOI.HSSF.UserModel.HSSFCellStyle)hssfworkbook.CreateCellStyle();
        cellStyleCenter.SetFont(fontHeader);
        cellStyleCenter.Alignment = HorizontalAlignment.Center;

        NPOI.HSSF.UserModel.HSSFCellStyle mergeCells = (NPOI.HSSF.UserModel.HSSFCellStyle)hssfworkbook.CreateCellStyle();
        mergeCells.SetFont(fontHeader);

        NPOI.HSSF.UserModel.HSSFCellStyle cellBorderStyle = (NPOI.HSSF.UserModel.HSSFCellStyle)hssfworkbook.CreateCellStyle();
        cellBorderStyle.BorderTop = BorderStyle.Thin;
        cellBorderStyle.BorderBottom = BorderStyle.Thin;
        cellBorderStyle.BorderLeft = BorderStyle.Thin;
        cellBorderStyle.BorderRight = BorderStyle.Thin;
        // With a level name, row 0 holds it, merged across 9 columns for summary (0–8) or 12 for
        // detail (0–11). The title then moves to row 1.
        if (dtLevelName.Rows.Count > 0)
        {
            row1.CreateCell(0).SetCellValue(Convert.ToString(dtLevelName.Rows[0][0]));
            if (rbtSummary.Checked)
            {
                sheet1.AddMergedRegion(new CellRangeAddress(r, r, 0, 8));
            }
            else
            {
                sheet1.AddMergedRegion(new CellRangeAddress(r, r, 0, 11));
            }
            row1.GetCell(0).CellStyle = cellStyleCenter;
            r++;
            row1 = sheet1.CreateRow(r);
        }

        // The session pattern "HH:mm" gives 24-hour times; anything else gives 12-hour times such
        // as "02:05 PM".
        string timeformat = string.Empty;
        string strTimeFormat = Convert.ToString(Session["ITimeFormat"]);
        if (strTimeFormat == "HH:mm")
        {
            timeformat = "HH:mm";
        }
        else
        {
            timeformat = "hh:mm tt";
        }



        if (rbtSummary.Checked)
        {
            row1.CreateCell(0).SetCellValue("Less Hours Worked Summary Report From - " + Convert.ToString(txtFromDate.Text) + " To - " + Convert.ToString(txtToDate.Text));
            row1.GetCell(0).CellStyle = cellStyleCenter;
            sheet1.AddMergedRegion(new CellRangeAddress(r, r, 0, 8));
            r++;
        }
        else
        {
            row1.CreateCell(0).SetCellValue("Less Hours Worked Report From - " + Convert.ToString(txtFromDate.Text) + " To - " + Convert.ToString(txtToDate.Text));
            row1.GetCell(0).CellStyle = cellStyleCenter;
            sheet1.AddMergedRegion(new CellRangeAddress(r, r, 0, 11));
            r++;
        }

        

        // Leaves one blank row and starts the header. With a level row the layout is 0 level, 1
        // title, 2 blank, 3 header, 4 first record.
        row1 = sheet1.CreateRow(r);
        r++;
        row1 = sheet1.CreateRow(r);
        if (rbtSummary.Checked)
        {
            row1.CreateCell(0).SetCellValue("Sl.No");
            row1.CreateCell(1).SetCellValue("Employee Id");
            row1.CreateCell(2).SetCellValue("Employee Name");
            row1.CreateCell(3).SetCellValue("Designation");
            row1.CreateCell(4).SetCellValue("Gender");
            row1.CreateCell(5).SetCellValue("Total Hours Allocated");
            row1.CreateCell(6).SetCellValue("Total Less Hours");
            row1.CreateCell(7).SetCellValue("Total Days for Less Hours Taken");
            row1.CreateCell(8).SetCellValue("Total Working Days");


            for (int i = 0; i <= 8; i++)
            {
                row1.GetCell(i).CellStyle = cellStyleHeader;
            }
            r++;
            string Emp_id = string.Empty;
            int cell1 = 1;
            // The serial number goes up only when Employee_id differs from the previous row. Rows
            // for E1, E1, E2 get "1", "", "2".
            foreach (DataRow dr in dsEmp.Tables[0].Rows)
            {
                row1 = sheet1.CreateRow(r);
                if (Emp_id == string.Empty || Emp_id != Convert.ToString(dr["Employee_id"]))
                {
                    row1.CreateCell(0).SetCellValue(Convert.ToString(cell1));
                    cell1++;
                }
                else
                {
                    row1.CreateCell(0).SetCellValue(string.Empty);
                }
                row1.CreateCell(1).SetCellValue(Convert.ToString(dr["Employee_id"]));
                row1.CreateCell(2).SetCellValue(Convert.ToString(dr["empName"]));
                row1.CreateCell(3).SetCellValue(Convert.ToString(dr["Designation"]));
                row1.CreateCell(4).SetCellValue(Convert.ToString(dr["Gender"]));
                row1.CreateCell(5).SetCellValue(Convert.ToString(dr["TotalMinsAllocated"]));
                row1.CreateCell(6).SetCellValue(Convert.ToString(dr["TotalLessHrs"]));
                row1.CreateCell(7).SetCellValue(Convert.ToString(dr["TotalLessHrsCountDays"]));
                row1.CreateCell(8).SetCellValue(Convert.ToString(dr["WorkingDays"]));
                Emp_id = Convert.ToString(dr["Employee_id"]);
                for (int i = 0; i <= 8; i++)
                {
                    row1.GetCell(i).CellStyle = cellBorderStyle;
                    // Columns are resized after every row, so widths follow the longest text
                    // written so far.
                    sheet1.AutoSizeColumn(i);
                }
                r++;
            }
        }
        else
        {
            row1.CreateCell(0).SetCellValue("Sl.No");
            row1.CreateCell(1).SetCellValue("Employee Id");
            row1.CreateCell(2).SetCellValue("Employee Name");
            row1.CreateCell(3).SetCellValue("Level");
            row1.CreateCell(4).SetCellValue("Designation");
            row1.CreateCell(5).SetCellValue("Gender");
            row1.CreateCell(6).SetCellValue("Date");
            row1.CreateCell(7).SetCellValue("InTime");
            row1.CreateCell(8).SetCellValue("OutTime");
            row1.CreateCell(9).SetCellValue("Hours Worked");
            row1.CreateCell(10).SetCellValue("Defined Work Hours");
            row1.CreateCell(11).SetCellValue("Total LessHours");
            for (int i = 0; i <= 11; i++)
            {
                row1.GetCell(i).CellStyle = cellStyleHeader;
            }
            r++;
            string Emp_id = string.Empty;
            int cell1 = 1;
            foreach (DataRow dr in dsEmp.Tables[0].Rows)
            {
                row1 = sheet1.CreateRow(r);
                if (Emp_id == string.Empty || Emp_id != Convert.ToString(dr["Employee_Id"]))
                {
                    row1.CreateCell(0).SetCellValue(Convert.ToString(cell1));
                    cell1++;
                }
                else
                {
                    row1.CreateCell(0).SetCellValue(string.Empty);
                }
                row1.CreateCell(1).SetCellValue(Convert.ToString(dr["Employee_Id"]));
                row1.CreateCell(2).SetCellValue(Convert.ToString(dr["empName"]));
                row1.CreateCell(3).SetCellValue(Convert.ToString(dr["BranchName"]));
                row1.CreateCell(4).SetCellValue(Convert.ToString(dr["Designation"]));
                row1.CreateCell(5).SetCellValue(Convert.ToString(dr["Gender"]));
                row1.CreateCell(6).SetCellValue(Convert.ToString(dr["Date"]));
                // Empty times stay empty; other values are parsed and rewritten in the chosen time
                // format.
                if (Convert.ToString(dr["InTime"]) == string.Empty)
                {
                    row1.CreateCell(7).SetCellValue(Convert.ToString(dr["InTime"]));
                }
                else
                {
                    row1.CreateCell(7).SetCellValue(Convert.ToDateTime(Convert.ToString (dr["InTime"])).ToString(timeformat));
                }
                if (Convert.ToString(dr["OutTime"]) == string.Empty)
                {
                    row1.CreateCell(8).SetCellValue(Convert.ToString(dr["OutTime"]));
                }
                else
                {
                    row1.CreateCell(8).SetCellValue(Convert.ToDateTime(Convert.ToString(dr["OutTime"])).ToString(timeformat));
                }
                row1.CreateCell(9).SetCellValue(Convert.ToString(dr["HrsWork"]));
                row1.CreateCell(10).SetCellValue(Convert.ToString(dr["shift_TotalWorkingHours"]));
                row1.CreateCell(11).SetCellValue(Convert.ToString(dr["TotalLessHrs"]));                
                Emp_id = Convert.ToString(dr["Employee_id"]);
                for (int i = 0; i <= 11; i++)
                {
                    row1.GetCell(i).CellStyle = cellBorderStyle;
                    sheet1.AutoSizeColumn(i);
                }
               r++;
            }
        }
        // The workbook is written into memory first so the full byte array can be sent in one
        // write.
        MemoryStream file = new MemoryStream();

        try
        {
            hssfworkbook.Write(file);
            string strFileName = string.Empty;
            if (rbtSummary.Checked)
            {
                // The name carries the current short date in the culture's pattern, with slashes
                // changed to dashes so the name stays usable as a file name.
                strFileName = string.Format("LessHoursWorkedSummary-{0:d}.xls", DateTime.Now).Replace("/", "-");
            }
            else
            {
                strFileName = string.Format("LessHoursWorkedDetailed-{0:d}.xls", DateTime.Now).Replace("/", "-");
            }
            Response.ContentType = "application/vnd.ms-excel";
            Response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}", strFileName));
            // Clears any buffered page output so the response body holds only the workbook bytes.
            Response.Clear();
            Response.BinaryWrite(file.ToArray());
            Response.Flush();
            // SuppressContent keeps the rendered page from being appended, and CompleteRequest
            // ends the request without Response.End.
            Response.SuppressContent = true;
            HttpContext.Current.ApplicationInstance.CompleteRequest();
        }
        finally
        {
            if (file != null)
                file.Dispose();
        }
    }
}
