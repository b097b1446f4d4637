/*
 * Renders the filter form for the count-factor working days report and turns the chosen filters
 * into a report popup, a saved schedule filter string or an Excel download. Page_Load runs on
 * every request before any click handler. It loads localized texts, checks view rights, binds the
 * drop-downs on first load and converts the two date boxes into strFromdate and strTodate, which
 * the handlers then read. When Source=Email is on the query string, the page runs in save mode:
 * btnSave_Click packs the filters into a comma-separated "@name=value" string. Page_Load and
 * IDTest1_Click parse that same string back by position. The view handler passes the filters to
 * the report viewer as a query string, while export queries the data itself and streams an NPOI
 * .xls workbook.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using System.Resources;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Web.SessionState;
/// <summary>
/// This is the code behind for Count Factor Working Days popup page.
/// This calls the stored procedure and gets the details regards to the Count Factor Working Days popup page. 
/// </summary>

using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System.IO;

public partial class Reports_TA_UI_Report_TotalWorkingDays : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Built anew on each request in Page_Load from the session language name; every localized
    /// label and alert text is read through it together with ci.
    /// </summary>
    System.Resources.ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Holds the From date after DateConvertion from the session MDateFormat. Page_Load sets it on
    /// each request, and CompareDate sets it again during validation, before btn_View_Click or
    /// btn_Export_Click read it.
    /// </summary>
    string strFromdate;
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    string gstrDateFormat;
    string strTodate;
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    /// <summary>
    /// Result of CheckIndividualUser for the session user group. A value of 1 or more hides the
    /// employee filters, and the view and export handlers then report only on the session's
    /// EmployeeCodeId.
    /// </summary>
    int intIndividualUser;
    protected override void Page_Load(object sender, System.EventArgs e)
    {
        // IDTest1 starts hidden, may be shown in the ScheduleId branch below, and is set hidden
        // again near the end of this method.
        IDTest1.Visible = false;
        base.Page_Load(sender, e);
        if (!Page.IsPostBack)
        {
            // Page checks and menu highlighting run only on the first request; postbacks skip
            // them.
            CheckPages(Convert.ToInt32(0));
            objCommon.menu("Shift", "171"); // for highlighting the menu
        }
        String strCulture;
        strCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name is the session language value, looked up in the
        // App_GlobalResources assembly, so every later rm.GetString call depends on that session
        // entry.
        rm = new System.Resources.ResourceManager(strCulture, Assembly.Load("App_GlobalResources"));  //for globlalization
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);//to avoid conflict with another popup page of same sitemap
        LoadStrings(ci); //for globlalization method       
        /************error alert message in top of the page****************/
        String str;
        // Passes localized alert texts into the client functions SetAlertMessages and
        // SetAlertCheckDate as quoted arguments; the arguments are positional, so their order here
        // is the order the client receives them in.
        str = "<script language='javascript'>";
        str = str + "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "');";
        str = str + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "'";
        str = str + ",'" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "'";
        str = str + ",'" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','";
        str = str + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','";
        str = str + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','";
        str = str + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','";
        str = str + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','";
        str = str + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','";
        str = str + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        str = str + "</script>"; // error alert message in top of the page
        Page.RegisterStartupScript("SetAlertMessages", str);
        // UserRights may redirect to the reports landing page when no rights row exists, so it
        // runs before any binding or filter restore.
        UserRights();

        if (!IsPostBack)
        {
            // The drop-downs are bound before the filter restore below, so the SelectedValue
            // assignments there can match items that already exist.
            BindingEmployeeCategoryandType();//used to fill employeecategory combo & employeetype combo
            FillDesignation();

            if (Request.QueryString["Source"] != null)
            {
                if (Request.QueryString["Source"].ToString() == "Email")
                {
                    divdateTime.Visible = false;
                    trView.Visible = false;
                    trSave.Visible = true;

                    // The stored schedule is used only when the session holds no pending filter
                    // string; otherwise the session string from btnSave_Click wins. Only the first
                    // row of the schedule table is read.
                    if (Request.QueryString["ScheduleId"] != null && Convert.ToString(Session["hdnReportFilters"]) == string.Empty)
                    {
                        DataSet dsEmailSch = new DataSet();
                        dsEmailSch = rptEmp.GetEmailSchedulerFilterDetails(Convert.ToInt32(Request.QueryString["ScheduleId"]));

                        if (dsEmailSch.Tables.Count > 0)
                        {
                            if (dsEmailSch.Tables[0].Rows.Count > 0)
                            {
                                Session["parentLevelId_modify"] = Convert.ToString(dsEmailSch.Tables[0].Rows[0]["ParentId"]);
                                txtEmployeeId.Text = Convert.ToString(dsEmailSch.Tables[0].Rows[0]["empid"]);
                                txtEmployeeName.Text = Convert.ToString(dsEmailSch.Tables[0].Rows[0]["EmployeeName"]);
                                ddlDesignation.SelectedValue = Convert.ToString(dsEmailSch.Tables[0].Rows[0]["DesignationID"]);
                                ddlGender.SelectedValue = Convert.ToString(dsEmailSch.Tables[0].Rows[0]["Gender"]);
                                ddlEmpCatagory.SelectedValue = Convert.ToString(dsEmailSch.Tables[0].Rows[0]["EmployeeCategory"]);
                                ddlEmpType.SelectedValue = Convert.ToString(dsEmailSch.Tables[0].Rows[0]["EmployeeType"]);
                                Session["EMailParentId"] = Convert.ToString(dsEmailSch.Tables[0].Rows[0]["ParentID"]);
                            }
                        }
                    }
                    else if (Convert.ToString(Session["hdnReportFilters"]) != string.Empty)
                    {
                        // Parses the string built by btnSave_Click by position: 2 empId, 3
                        // EmployeeName, 5 category, 6 type, 10 ParentId, 11 DesignationID, 12
                        // Gender. Changing the append order in btnSave_Click shifts these indexes.
                        string hdnReportFilter = Convert.ToString(Session["hdnReportFilters"]);
                        string[] strListFilter = new string[50];
                        string[] strListValue = new string[50];
                        strListFilter = hdnReportFilter.Split(',');

                        for (int i = 0; i < strListFilter.Length; i++)
                        {
                            string[] title;
                            title = new string[5];
                            // Only the text between the first and second '=' is kept. For example,
                            // "@empId=E1~E2" yields "E1~E2".
                            title = strListFilter[i].Split('=');
                            strListValue[i] = title[1];
                        }
                        // Commas inside ids and names were stored as "~" so that they do not split
                        // the list; replacing them back turns "E1~E2" into "E1,E2".
                        txtEmployeeName.Text = strListValue[3].ToString().Replace("~", ",");
                        txtEmployeeId.Text = strListValue[2].ToString().Replace("~", ",");
                        ddlEmpCatagory.SelectedValue = strListValue[5].ToString();
                        ddlEmpType.SelectedValue = strListValue[6].ToString();
                        ddlDesignation.SelectedValue = Convert.ToString(strListValue[11]);
                        ddlGender.SelectedValue = Convert.ToString(strListValue[12]);
                        Session["EMailParentId"] = Convert.ToString(strListValue[10]);
                    }

                }

            }
            else
            {
                // Without a Source parameter the page runs in normal mode, with the date range and
                // View button visible and Save hidden.
                divdateTime.Visible = true;
                trView.Visible = true;
                trSave.Visible = false;

                IDTest1.Visible = false;
            }

            // For a scheduled email, a startup call to the client function GethiddenValue is
            // registered. hdnReportFilter is read here but not used afterwards in this branch.
            if (Request.QueryString["ScheduleId"] != null)
            {
                string hdnReportFilter = hdnReportFilters.Value;

                string str1;
                str1 = "<script language='javascript' type='text/javascript'>";
                str1 = str1 + "GethiddenValue();";
                str1 = str1 + " </script>";

                RegisterStartupScript("setScript", str1);
                IDTest1.Visible = true;
            }

            // Hands the session IDateFormat value to client script through a hidden field.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            // ListItem attributes such as title are not kept in view state. This handler re-adds
            // the tooltips just before render, but it is attached only on first load.
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);

            // Defaults the range to the start of the current month through today, in the session
            // MDateFormat. This runs only on first load, so dates the user edits survive
            // postbacks.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
            // On first load, parentLevelId is cleared whenever it is non-null or non-zero, so an
            // earlier level selection does not carry into this report.
            if (Session["parentLevelId"] != null || Convert.ToInt16(Session["parentLevelId"]) != 0)
            {
                Session["parentLevelId"] = null;
            }
        }
        else
        {
            // On postback the save-mode or view-mode visibility is applied again from the query
            // string, because first-load settings are not repeated here.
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

        // Computed on every request, postbacks included, because the click handlers run after
        // Page_Load and read intIndividualUser.
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
        if (intIndividualUser >= 1)
        {
            PlaceHolderManualEntry.Controls.Clear();
            divEmployeeDetails.Visible = false;
            lblEmpSwipe.Visible = false;
            txtSwipeCard.Visible = false;
        }
        // Converting on every request means the click handlers see the dates the user just posted,
        // since Page_Load runs before them.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
        IDTest1.Visible = false;

        // The popup master page is chosen in Page_PreInit when Source is present; in that layout
        // the content header is hidden.
        if (this.Page.MasterPageFile.ToString() == "TA_Popup_Report_MasterPage.master")
        {
            conHeader.Visible = false;
        }
    }
    /// <summary>
    /// The master page can only be switched at PreInit or earlier, which is why the Source check
    /// sits here rather than in Page_Load.
    /// </summary>
    protected void Page_PreInit(Object sender, EventArgs e)
    {
        if (Request.QueryString["Source"] != null)
        {
            Page.MasterPageFile = "TA_Popup_Report_MasterPage.master";
        }


    }
    protected void btn_View_Click(object sender, EventArgs e)
    {
        try
        {
            // Page.IsValid reflects the page's validators, so the popup is written only when those
            // checks pass.
            if (Page.IsValid)
            {

                string From = strFromdate;
                string To = strTodate;

                string Level = string.Empty;
                string EmployeeName = string.Empty;
                string strlevels = string.Empty;
                string EmployeeId = string.Empty;

                // An individual user gets no level list and no name filter, only their own
                // employee code.
                if (intIndividualUser >= 1)
                {
                    strlevels = string.Empty;
                    Level = string.Empty;
                    EmployeeId = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    txtEmployeeName.Text.ToString();
                    EmployeeId = txtEmployeeId.Text.Trim().ToString();
                    // Single quotes are doubled and spaces become '%'; for example, "O'Neil Ray"
                    // becomes "O''Neil%Ray".
                    EmployeeName = txtEmployeeName.Text.Replace("'", "''");
                    EmployeeName = EmployeeName.Replace(' ', '%');
                    // Builds the level list from the session parentLevelId and LevelRights; this
                    // is passed to the viewer as the Level parameter.
                    Level = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                }
                StringBuilder popup = new StringBuilder();
                popup.Append("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>");//10.0 compatablity
                popup.Append("<meta http-equiv='X-UA-Compatible' content='IE=edge' />");
                popup.Append("<script language='javascript'>");
                // Free-text values are URL-encoded, while the drop-down values go through
                // Convert.ToInt32. Any exception, such as a non-numeric value, is caught below and
                // shown through Message.
                string viewerUrl = "TA_UI_Report_ReportViewer.aspx?ReportName=CountfactorWorkingdays&dtFrom=" + From + "&dtTo=" + To + "&empid=" + System.Web.HttpUtility.UrlEncode(EmployeeId) + "&shft=0&EmpName=" + System.Web.HttpUtility.UrlEncode(EmployeeName) + "&Level=" + System.Web.HttpUtility.UrlEncode(Level) + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]).ToString() + "&UserGroupName=" + System.Web.HttpUtility.UrlEncode(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + System.Web.HttpUtility.UrlEncode(Convert.ToString(Session["GradeLevel"])) + "&SwipeCard=" + System.Web.HttpUtility.UrlEncode(txtSwipeCard.Text.ToString().Trim().Replace("'", "''")) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + System.Web.HttpUtility.UrlEncode(ddlGender.SelectedValue);
                // JavaScriptStringEncode keeps quotes or backslashes in the URL from ending the
                // JavaScript string literal passed to window.open.
                popup.Append("window.open('" + System.Web.HttpUtility.JavaScriptStringEncode(viewerUrl) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');");
                popup.Append("</script>");
                // Writes the script straight to the response, so it is emitted ahead of the
                // normally rendered page markup.
                Response.Write(popup);
            }
        }
        catch (Exception Ex)
        { Message(Ex.Message); }
    }
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            if (this.Page.IsValid)
            {
                string strEmpName = string.Empty;
                string EmployeeId = string.Empty;

                // As in the view handler, an individual user is limited to the session employee
                // code and gets no name filter.
                if (intIndividualUser >= 1)
                {
                    EmployeeId = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    EmployeeId = txtEmployeeId.Text.Trim().ToString();
                    strEmpName = txtEmployeeName.Text.Replace("'", "''");
                    strEmpName = strEmpName.Replace(' ', '%');
                }
                StringBuilder strReportfilter = new StringBuilder();

                // The dates are stored as the literal tokens Duration_From and Duration_To, not
                // the entered dates. The append order fixes the indexes that Page_Load and
                // IDTest1_Click read, giving fourteen entries in all.
                strReportfilter.Append("@fromDat= Duration_From ,");
                strReportfilter.Append("@ToDat= Duration_To ,");
                // Commas are turned into "~" because the whole string is later split on commas.
                strReportfilter.Append("@empId=" + EmployeeId.Replace(",", "~") + ",");
                strReportfilter.Append("@EmployeeName=" + strEmpName.Replace(",", "~") + ",");
                strReportfilter.Append("@LevelID=0,");
                strReportfilter.Append("@EmployeeCategory=" + ddlEmpCatagory.SelectedValue + ",");
                strReportfilter.Append("@EmployeeType=" + ddlEmpType.SelectedValue + ",");
                strReportfilter.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                strReportfilter.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                strReportfilter.Append("@EmpSwipeCard=" + txtSwipeCard.Text.ToString().Trim().Replace("'", "''") + ",");
                strReportfilter.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + ",");
                strReportfilter.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                strReportfilter.Append("@Gender=" + ddlGender.SelectedValue + ",");
                // The last entry has an empty value and no trailing comma, so splitting yields
                // exactly fourteen pairs.
                strReportfilter.Append("@EmpAutoId=");
                Session["hdnReportFilters"] = string.Empty;
                // The session keeps the StringBuilder object itself; the readers get the text back
                // through Convert.ToString.
                Session["hdnReportFilters"] = strReportfilter;

                string str = "<script language=\"javascript\">";
                // Writes the filter string and the parent level id into hidden fields of the
                // top-level page, found by their generated client ids, and then closes the parent
                // modal.
                str = str + "{window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='" + System.Web.HttpUtility.JavaScriptStringEncode(strReportfilter.ToString()) + "'; window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnCompanyId').value='" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "';}";
                str = str + "parent.$('#myModalReport').modal('hide');";
                str = str + "</script>";
                Response.Write(str);

            }
        }
        catch (Exception Ex)
        {
        }
    }
    /// <summary>
    /// Got the call from the main page. With the use of this we can get the stored value in the hidden field and set it in the corresponding fields.
    /// So when the user will go back from the role level configuration page the earlier done filter setting will be retained.
    /// 
    /// After that we are calling the details of the employee based on the filter conditions
    /// </summary>
    /// <param name="senser"></param>
    /// <param name="e"></param>
    protected void IDTest1_Click(object senser, EventArgs e)
    {

        // Uses the same positional format as btnSave_Click, read from the hidden field instead of
        // the session.
        if (hdnReportFilters.Value != "")
        {
            string hdnReportFilter = hdnReportFilters.Value;
            string[] strListFilter = new string[50];
            string[] strListValue = new string[50];
            strListFilter = hdnReportFilter.Split(',');

            for (int i = 0; i < strListFilter.Length; i++)
            {
                string[] title;
                title = new string[5];
                title = strListFilter[i].Split('=');
                strListValue[i] = title[1];
            }

            txtEmployeeId.Text = strListValue[2].ToString().Replace("~", ",");

            // Reverses the encoding done when the string was built: "''" returns to "'", "~" to
            // ",", and "%" to a space, so "O''Neil%Ray" shows again as "O'Neil Ray".
            txtEmployeeName.Text = strListValue[3].ToString().Trim().Replace("''", "'").Replace("~", ",");
            txtEmployeeName.Text = txtEmployeeName.Text.Replace("%", " ");
            ddlEmpCatagory.SelectedValue = strListValue[5].ToString();
            ddlEmpType.SelectedValue = strListValue[6].ToString();
            // Index 9 is @EmpSwipeCard, which the Page_Load restore does not read.
            txtSwipeCard.Text = strListValue[9].ToString();

            ucOrganizationLevel.Visible = false;
            // The company id comes from the separate hidden field hdnCompanyId1 rather than from
            // the ParentId entry at index 10.
            Session["parentLevelId_modify"] = hdnCompanyId1.Value;
            ddlDesignation.SelectedValue = strListValue[11].ToString();
            ddlGender.SelectedValue = strListValue[12].ToString();

            string str;
            str = "";
            str += "<script language='javascript'>";
            // Hides the main menu blocks by their generated client ids, so the page shows only the
            // filter form while it is being edited.
            str += "document.getElementById('ctl00_TA_uc_MainMenu1_divMenu').style.display = 'none';";
            str += "document.getElementById('ctl00_TA_uc_MainMenu1_Div1').style.display = 'none';";
            str += "document.getElementById('ctl00_TA_uc_MainMenu1_Div2').style.display = 'none';";
            str += "document.getElementById('ctl00_TA_uc_MainMenu1_Div3').style.display = 'none';";
            str += "</script>";
            Page.RegisterStartupScript("Script", str);

            // Switches the page into edit mode, where Save and Back are offered instead of View.
            btnSave.Visible = true;
            btn_View.Visible = false;
            btnBack.Visible = true;
            IDTest1.Visible = false;
        }



    }


    protected void btnBack_Click(object sender, EventArgs e)
    {
        string str;
        str = "<script language='javascript'>";
        // Only closes the parent page's modal; no filter data is written.
        str = str + "parent.$('#myModalReport').modal('hide');";
        str = str + "</script>";
        Page.RegisterStartupScript("close report window", str);

    }

    protected void btn_Export_Click(object sender, EventArgs e)
    {
        try
        {
            if (Page.IsValid)
            {
                DataSet dsEmp = new DataSet();
                string From = strFromdate;
                string To = strTodate;

                string Level = string.Empty;
                string EmployeeName = string.Empty;
                string strlevels = string.Empty;
                string EmployeeId = string.Empty;

                // Filter values are derived exactly as in btn_View_Click, but here the data is
                // fetched directly, with the session EmpAutoID passed as the last argument.
                if (intIndividualUser >= 1)
                {
                    strlevels = string.Empty;
                    Level = string.Empty;
                    EmployeeId = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {

                    txtEmployeeName.Text.ToString();
                    EmployeeId = txtEmployeeId.Text.Trim().ToString();
                    EmployeeName = txtEmployeeName.Text.Replace("'", "''");
                    EmployeeName = EmployeeName.Replace(' ', '%');
                    Level = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                }
                dsEmp = rptEmp.SelectCountfactorWorkingdays(EmployeeName, EmployeeId, From, To, Level, Convert.ToInt16(ddlEmpCatagory.SelectedValue), Convert.ToInt16(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), txtSwipeCard.Text.ToString().Trim().Replace("'", "''"), Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, Convert.ToInt32(Session["EmpAutoID"]));

                DataTable dtLevelName = new DataTable();
                // The header table stays empty when parentLevelId is 0, and ExportExcel then skips
                // the level-name row.
                if (Convert.ToInt16(Session["parentLevelId"]) != 0)
                {
                    dtLevelName = rptEmp.getHeader((int)Convert.ToInt16(Session["parentLevelId"]));
                }
                // "Table" is the default name for the first table filled into a DataSet. When it
                // has no rows, a localized alert is shown and no file is sent.
                if (dsEmp.Tables["Table"].Rows.Count == 0)
                {
                    String s;
                    s = "<script language='javascript'>";
                    s = s + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');";
                    s = s + "</script>";
                    Page.RegisterStartupScript("Display Message", s);
                    return;

                }
                ExportExcel(dsEmp, dtLevelName);
            }
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

            strTodate = txtToDate.Text;

            // Converts the To date text from the session format into a string that DateTime.Parse
            // reads.
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            DateTime todate = System.DateTime.Today;
            DateTime thedate, thedate1;
            TimeSpan ts;
            int days;
            todate = System.DateTime.Today;

            thedate = Convert.ToDateTime(todate.Date.ToString("MM/dd/yyyy"));
            thedate1 = System.DateTime.Parse(strTodate);
            // days is the To date minus today. For example, a To date two days after today gives
            // 2, which is rejected, while today or any past date gives 0 or less and is valid.
            ts = thedate1.Subtract(thedate);
            days = ts.Days;
            if (days <= 0)
            {
                e.IsValid = true;
            }

            else
            {
                // On failure the message is shown and the validator is marked invalid, so
                // Page.IsValid blocks view and export.
                Message(rm.GetString("Alert_EnterValidToDate", ci));
                e.IsValid = false;
                return;
            }

        }
        catch (Exception Exp)
        {
        }
    }
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            // Also refreshes the shared strFromdate and strTodate fields with the posted text, so
            // they match what the handlers use.
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);


            DateTime dateThedate1, dateThedate;
            dateThedate1 = System.DateTime.Parse(strTodate);
            dateThedate = System.DateTime.Parse(strFromdate);
            TimeSpan ts = dateThedate1.Subtract(dateThedate);
            // Valid when To minus From is zero or more; a From of the 5th and a To of the 3rd
            // gives -2 and fails, while the same day passes.
            int days1 = ts.Days;
            if (days1 >= 0)
            {
                e.IsValid = true;
            }

            else
            {
                Message(rm.GetString("Msg_SelectvaliddatecomparewithFromdate", ci));
                e.IsValid = false;
                return;
            }
        }
        catch (Exception Exp)
        {
        }
    }
    /// <summary>
    /// This function is used to set the user rights for this page. Based on the use rights user can view/edit this page.
    /// User rights can be changed by the admin.
    /// </summary>

    private void UserRights()
    {
        //checking ViewRights
        ds_Checkuser = objCheckUser.checkRights(171, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        // Page id 171 is the same id used for menu highlighting. With no rights row the user is
        // redirected, and Response.Redirect ends the current response.
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
            if(ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                btn_View.Visible = true;
            }
            else
            {
                btn_View.Visible = false;
                btn_Export.Visible = false;
            }

        else
        {
            Response.Redirect("ReportsLandingPage.aspx");
        }

    }

    /// <summary>
    /// This function is used to fill the Designation in the combo box
    /// </summary>
    private void FillDesignation()
    {
        DataSet dsDesignation = new DataSet();
        dsDesignation = objEmployee.select_CommonDesignation();
        if (dsDesignation != null)
        {
            // Binds only when rows exist; the tooltip loop still runs over whatever items the list
            // already holds.
            if (dsDesignation.Tables[0].Rows.Count > 0)
            {
                ddlDesignation.DataSource = dsDesignation;
                ddlDesignation.DataTextField = "TitleName";
                ddlDesignation.DataValueField = "TitleId";
                ddlDesignation.DataBind();
            }
            dsDesignation.Dispose();
            foreach (ListItem lst in ddlDesignation.Items)
            {
                // Copies each item's text into its title attribute so long designation names show
                // in full on hover.
                lst.Attributes.Add("title", lst.Text);
            }
        }
    }
    /// <summary>
    /// binding both employee category and employee type 
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {

        {
            DataSet dsCategory = new DataSet();
            // The empty-string argument is passed as-is to the category lookup; the type block
            // below does the same, and the two blocks are independent.
            dsCategory = objEmployee.SelectCategoryDetailsEmployee("");
            if (dsCategory != null)
            {
                if (dsCategory.Tables[0].Rows.Count > 0)
                {
                    ddlEmpCatagory.DataSource = dsCategory;
                    ddlEmpCatagory.DataTextField = "CategoryName";
                    ddlEmpCatagory.DataValueField = "CategoryId";
                    ddlEmpCatagory.DataBind();
                }
                dsCategory.Dispose();
                foreach (ListItem lst in ddlEmpCatagory.Items)
                {
                    lst.Attributes.Add("title", lst.Text);
                }
            }

        }
        {
            DataSet dsType = new DataSet();
            dsType = objEmployee.SelectTypeDetailsEmployee("");
            if (dsType != null)
            {
                if (dsType.Tables[0].Rows.Count > 0)
                {

                    ddlEmpType.DataSource = dsType;
                    ddlEmpType.DataTextField = "TypeName";
                    ddlEmpType.DataValueField = "TypeId";
                    ddlEmpType.DataBind();

                }
                dsType.Dispose();
                foreach (ListItem lst in ddlEmpType.Items)
                {
                    lst.Attributes.Add("title", lst.Text);
                }
            }
        }

    }

    /// <summary>
    /// This function is used to load strings from the resource file.
    /// </summary>
    /// <param name="ci"></param>
    private void LoadStrings(CultureInfo ci)
    {
        ///***Button text***///
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);

        ///***Header text***///
        lblTotalWorkingDays.Text = rm.GetString("Report_CountFactor_WorkingDays_Title", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        // Overwrites the text of the first item in each list. These lists must already hold those
        // items when this runs, because LoadStrings is called before the drop-downs are bound.
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
        reqToDate.ErrorMessage = rm.GetString("Alert_PleaseselectToDate", ci);
        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        // The Gender list relies on exactly ordered items at indexes 0, 1 and 2 for Both, Male and
        // Female.
        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
        btnSave.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci);
        lblDateFilter.Text = rm.GetString("lbl_DateFilter", ci);

        btn_Export.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ExporttoExcel", ci);
        rbCustom.Text = rm.GetString("rb_Custom", ci);
        rbpreviousMonth.Text = rm.GetString("rb_PreviousMonth", ci);
        rbpreviousweek.Text = rm.GetString("rb_PreviousWeek", ci);
        rbThisMonth.Text = rm.GetString("rb_ThisMonth", ci);
        rbThisweek.Text = rm.GetString("rb_ThisWeek", ci);
    }

    /// <summary>
    /// Called at PreRender so the tooltips exist in the rendered HTML after binding and selection
    /// changes.
    /// </summary>
    private void LB_PreRender(object sender, EventArgs e)
    {
        foreach (ListItem lst in ddlDesignation.Items)
        {
            lst.Attributes.Add("title", lst.Text);
        }
    }

    /// <summary>
    /// Sheet layout: an optional merged level-name row, a merged title row, one blank row, a header
    /// row, then one row per data record, all across columns 0 to 9. With a level name, data starts
    /// at row 4; without one, it starts at row 3.
    /// </summary>
    protected void ExportExcel(DataSet dsEmp, DataTable dtLevelName)
    {
        String strEmp = "";
        strEmp = "Count factor Working days ";
        HSSFWorkbook workbook = new HSSFWorkbook();
        ISheet sheet1 = workbook.CreateSheet(strEmp);

        int rowIndex = 0;

        IRow row = sheet1.CreateRow(rowIndex);
        HSSFFont fontBold = (HSSFFont)workbook.CreateFont();
        // A boldweight of 700 is bold; this font is shared by the header, title and column-heading
        // styles.
        fontBold.Boldweight = 700;
        fontBold.Color = 25;
        fontBold.FontHeightInPoints = 10;

        // The column headings get a bold font, a solid white fill and thin borders; data cells use
        // style0, which has borders only.
        HSSFCellStyle style = (HSSFCellStyle)workbook.CreateCellStyle();
        style.SetFont(fontBold);
        style.FillForegroundColor = NPOI.SS.UserModel.IndexedColors.White.Index;
        style.FillPattern = FillPattern.SolidForeground;

        style.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
        style.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
        style.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
        style.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;

        HSSFCellStyle styleHeader = (HSSFCellStyle)workbook.CreateCellStyle();
        styleHeader.SetFont(fontBold);
        styleHeader.Alignment = HorizontalAlignment.Center;
        HSSFCellStyle styleComp = (HSSFCellStyle)workbook.CreateCellStyle();
        styleComp.SetFont(fontBold);
        //for borders
        HSSFCellStyle style0 = (HSSFCellStyle)workbook.CreateCellStyle();

        style0.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
        style0.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
        style0.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
        style0.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;



        if (dtLevelName.Rows.Count > 0)
        {
            row.CreateCell(0).SetCellValue(Convert.ToString(dtLevelName.Rows[0][0]));
            // Merges the level-name cell over columns 0 to 9, so it spans the full table width.
            sheet1.AddMergedRegion(new CellRangeAddress(rowIndex, rowIndex, 0, 9));
            row.GetCell(0).CellStyle = styleHeader;
            rowIndex = rowIndex + 1;
            row = sheet1.CreateRow(rowIndex);
        }

        row.CreateCell(0).SetCellValue("Count Factor Working Days report From - " + Convert.ToString(txtFromDate.Text) + " To - " + Convert.ToString(txtToDate.Text));
        row.GetCell(0).CellStyle = styleHeader;


        sheet1.AddMergedRegion(new CellRangeAddress(rowIndex, rowIndex, 0, 9));
        rowIndex = rowIndex + 1;

        // Creates an empty spacer row, then moves on to the row that holds the column headings.
        row = sheet1.CreateRow(rowIndex);
        rowIndex = rowIndex + 1;
        row = sheet1.CreateRow(rowIndex);


        row.CreateCell(0).SetCellValue("Sl.No");
        row.CreateCell(1).SetCellValue("Employee Id");
        row.CreateCell(2).SetCellValue("Employee Name");
        row.CreateCell(3).SetCellValue("Level");
        row.CreateCell(4).SetCellValue("Leave Type");
        row.CreateCell(5).SetCellValue("Week day");
        row.CreateCell(6).SetCellValue("Weekly Off");
        row.CreateCell(7).SetCellValue("Holiday");
        row.CreateCell(8).SetCellValue("Leave");
        row.CreateCell(9).SetCellValue("Total Working Days");



        // Styles all ten heading cells created above; each of them must exist, or GetCell returns
        // null.
        for (int k = 0; k <= 9; k++)
        {
            row.GetCell(k).CellStyle = style;//App-Header
        }
        rowIndex = rowIndex + 1;

        string EmpId;
        EmpId = string.Empty;
        int iSlNo;
        iSlNo = 1;
        foreach (DataRow drowEmp in dsEmp.Tables[0].Rows)
        {
            row = sheet1.CreateRow(rowIndex);
            // A serial number is given only when the employee code differs from the previous
            // row's. For rows E1, E1, E2 the serials are 1, blank, 2, so rows are expected to
            // arrive grouped by employee.
            if (EmpId == string.Empty || EmpId != Convert.ToString(drowEmp["Employee_Code_Id"]))
            {
                row.CreateCell(0).SetCellValue(Convert.ToString(iSlNo));
                iSlNo++;
            }
            else
            {
                row.CreateCell(0).SetCellValue(string.Empty);
            }

            row.CreateCell(1).SetCellValue(Convert.ToString(drowEmp["Employee_Code_Id"]));
            row.CreateCell(2).SetCellValue(Convert.ToString(drowEmp["UserName"]));
            row.CreateCell(3).SetCellValue(Convert.ToString(drowEmp["name"]));

            row.CreateCell(4).SetCellValue(Convert.ToString(drowEmp["LeaveType"]));
            row.CreateCell(5).SetCellValue(Convert.ToString(drowEmp["Weekday"]));
            row.CreateCell(6).SetCellValue(Convert.ToString(drowEmp["WeeklyOff"]));
            row.CreateCell(7).SetCellValue(Convert.ToString(drowEmp["Holiday"]));
            row.CreateCell(8).SetCellValue(Convert.ToString(drowEmp["Leave"]));
            row.CreateCell(9).SetCellValue(Convert.ToString(drowEmp["TotalWorkingDays"]));
            // Remembers the current code so the next row can tell whether it continues the same
            // employee.
            EmpId = Convert.ToString(drowEmp["Employee_Code_Id"]);


            for (int k = 0; k <= 9; k++)
            {
                row.GetCell(k).CellStyle = style0;

                // Resizes every column after each data row, so the widths fit the longest content
                // written so far.
                sheet1.AutoSizeColumn(k);
            }
            rowIndex = rowIndex + 1;

        }
        // The workbook is written to memory first so that its full byte array can be sent in one
        // piece.
        using (System.IO.MemoryStream exportData = new MemoryStream())
        {
            workbook.Write(exportData);
            // Slashes from the short date format are replaced with dashes, because "/" cannot
            // appear in a file name.
            string saveAsFileName = string.Format("CountFactorWorkingDays-{0:d}.xls", DateTime.Now).Replace("/", "-");
            Response.ContentType = "application/vnd.ms-excel";
            Response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}", saveAsFileName));
            // Clear drops any page output already buffered, so only the workbook bytes reach the
            // client.
            Response.Clear();
            Response.BinaryWrite(exportData.ToArray());
            Response.Flush();
            // SuppressContent stops the rest of the page from rendering into the file, and
            // CompleteRequest skips the remaining pipeline events without ending the thread.
            Response.SuppressContent = true;
            System.Web.HttpContext.Current.ApplicationInstance.CompleteRequest();
        }
    }
}
