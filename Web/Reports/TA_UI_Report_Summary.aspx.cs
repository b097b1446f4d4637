/*
 * Lets a user pick a date and a shift, then open a head-count summary report in a popup window
 * (tabular or graphical viewer), save the chosen filters to an email-scheduling parent window, or
 * download the summary as an .xls workbook. Page_PreInit switches to the popup master page when a
 * Source query value is present. Page_Load then loads localized strings, checks view rights, fills
 * the shift list, restores filters from a schedule or the session, and converts the typed date
 * into strFromdate, which the click handlers read afterwards. Filter state passes between requests
 * through the Session keys "hdnReportFilters", "EMailParentId" and "parentLevelId", and
 * ExportExcel sums each count column into the instance fields while it writes rows.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Resources;
using System.Web.Configuration;
using BusinessAccessLayer;
using Base;
using System.Data.SqlClient;
using System.Threading;
using System.Globalization;
using System.IO;
using System.Text;

using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.POIFS.FileSystem;

public partial class Reports_TA_UI_Report_Summary : BasePage
{

    /// <summary>
    /// Used twice per request: UserRights reads view rights through it, and Page_Load asks it
    /// whether the session's user group is an individual user.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();

    /// <summary>
    /// Holds the rights rows returned by checkRights; UserRights reads only the first row's viewPrv
    /// column.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();

    /// <summary>
    /// Set in Page_Load on every request, including postbacks, from the text box converted out of
    /// the session date format. Click handlers run after Page_Load, so they always see the
    /// converted value.
    /// </summary>
    String strFromdate;
    String gstrDateFormat;    
    String strTodate;
    /// <summary>
    /// The resource manager and culture are built in Page_Load before LoadStrings and fillShift
    /// run, and both of those depend on them.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;

    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    cls_Common objCommon = new cls_Common();

    EmployeeEventData objEmployee = new EmployeeEventData();

    /// <summary>
    /// Result of CheckIndividualUser. A value of 1 or more makes the handlers send the session's
    /// employee id instead of organization-level nodes, and clears PlaceHolderSecretariatSummary.
    /// </summary>
    int intIndividualUser = 0;
    /// <summary>
    /// These nine fields are running column totals that ExportExcel adds to for each data row and
    /// then writes into the Total row. Because the page object is created fresh on each request,
    /// they start from zero on every export.
    /// </summary>
    double PFS = 0.0;
    double PSS = 0.0;
    double AFS = 0.0;
    double ASS = 0.0;
    double LFS = 0.0;
    double LSS = 0.0;
    double LOPFS = 0.0;
    double LOPSS = 0.0;
    double TotalEmployee = 0.0;

    /// <summary>
    /// Runs before any click handler, so every value the handlers read (rm, ci, intIndividualUser,
    /// strFromdate) is set here on each request.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        if (!Page.IsPostBack)
        {
            objCommon.menu("Attendance Reports", "118");            
        }
        String CurrentLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session's language value is the resource base name, and lookups are made against the
        // App_GlobalResources assembly using the current thread's culture.
        rm = new ResourceManager(CurrentLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        string script = "";
        script += "<script language='javascript'>";
        // Registered on every request, postbacks included, so the client-side date and time checks
        // always receive their localized alert messages as arguments to SetAlertCheckDate.
        script = script + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites") + "','" + rm.GetString("Alert_Invalidtimeformat1") + "','" + rm.GetString("Alert_PleaseentervalidDateandTime") + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM") + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT") + "','" + rm.GetString("Alert_PleaseentervalidDateandTime") + "','" + rm.GetString("Alert_Invalidvalueforhours") + "','" + rm.GetString("Alert_Invalidvalueforminites") + "','" + rm.GetString("Alert_SelectFromDate") + "');";
        script += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", script);

        // Runs before the rest of the setup. If there is no rights row at all, it redirects, and
        // the rest of Page_Load does not run.
        UserRights();

        // Gives client script the session's IDateFormat value through a hidden field.
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);

        if (!IsPostBack)
        {
            // Any Source value opens the page under the popup master page. The value "Email"
            // additionally hides the view row and the report-type radios and shows the save row,
            // both on the server controls and through script that hides the menu elements by id.
            if (Request.QueryString["Source"] != null)
            {
                if (Request.QueryString["Source"].ToString() == "Email")
                {
                    trView.Visible = false;
                    rbtNormalReport.Visible = false;
                    rbtGraphReport.Visible = false;
                    trSave.Visible = true;
                    string ste = "";
                    ste += "<script language='javascript'>";
                    ste += "document.getElementById('ctl00_TA_uc_MainMenu1_divMenu').style.display = 'none';";
                    ste += "document.getElementById('ctl00_TA_uc_MainMenu1_Div1').style.display = 'none';";
                    ste += "document.getElementById('ctl00_TA_uc_MainMenu1_Div2').style.display = 'none';";
                    ste += "document.getElementById('ctl00_TA_uc_MainMenu1_Div3').style.display = 'none';";
                    ste += "document.getElementById('trView').style.display = 'none';";
                    ste += "document.getElementById('trSave').style.display = 'block';";
                    ste += "</script>";
                    Page.RegisterStartupScript("Script", ste);
                }
            }
            else
            {
                //Hide-Show Start//
                trView.Visible = true;
                trSave.Visible = false;
                //Hide-Show End//

                string script1 = "";
                script1 += "<script language='javascript'>";
                script1 += "document.getElementById('trSave').style.display = 'none';";
                script1 += "document.getElementById('trView').style.display = 'block';";
                script1 += "</script>";
                Page.RegisterStartupScript("Script", script1);


                string script2 = "";
                script2 += "<script language='javascript'>";
                script2 += "document.getElementById('ctl00_BodyContentPH_Modifylevel').style.display = 'none';";
                script2 += "</script>";
                Page.RegisterStartupScript("Script", script2);
            }
            if (Session["parentLevelId"] != null || Convert.ToInt16(Session["parentLevelId"]) != 0)
            {
                Session["parentLevelId"] = null;
            }

            txtFromDate.Text = Session["SearchFromDate"].ToString();
            // The date box starts out showing today's date, formatted with the session's
            // MDateFormat pattern.
            txtFromDate.Text = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());

            // Must run before the SelectedValue assignments below, because a drop-down can only
            // select a value that is already bound as an item.
            fillShift();

            // A ScheduleId means an existing email schedule is being edited. Its stored filter row
            // supplies the shift to select and the parent level id, which is kept in two session
            // keys.
            if (Request.QueryString["ScheduleId"] != null)
            {

                string filter;

                filter = hdnReportFilters.Value;
                string gethiddenvalue;
                // Calls the client GethiddenValue function once the page has loaded.
                gethiddenvalue = "<script language='javascript' type='text/javascript'>";
                gethiddenvalue += "GethiddenValue();";
                gethiddenvalue += " </script>";
                this.RegisterStartupScript("setScript", gethiddenvalue);

                DataSet ds1 = new DataSet();
                ds1 = rptEmp.GetEmailSchedulerFilterDetails(Convert.ToInt32(Request.QueryString["ScheduleId"]));
                if (ds1.Tables.Count > 0)
                {
                    if (ds1.Tables[0].Rows.Count > 0)
                    {
                        ddlShift.SelectedValue = Convert.ToString(ds1.Tables[0].Rows[0]["shiftid"]);
                        Session["parentLevelId_modify"] = Convert.ToString(ds1.Tables[0].Rows[0]["ParentId"]);
                        Session["EMailParentId"] = Convert.ToString(ds1.Tables[0].Rows[0]["ParentID"]);
                    }
                }
            }
            else
            {
                // Filters saved earlier by btnSave_Click arrive as comma-separated "name=value"
                // pairs. For example, "@Date= Duration_From
                // ,@shiftId=5,@UserGroupName=G,@ParentId=12,@ExportType=1,@EmpAutoId=0" splits
                // into six parts, and the text after each '=' gives EmailValue[1]="5" (the shift)
                // and EmailValue[3]="12" (the parent id). These indexes depend on the order in
                // which btnSave_Click appends the pairs, so changing that order requires changing
                // them too.
                if (Convert.ToString(Session["hdnReportFilters"]) != string.Empty)
                {                    
                    string value = Convert.ToString(Session["hdnReportFilters"]);
                    string[] part = new string[50];
                    string[] EmailValue = new string[50];
                    int i;
                    part = value.Split(',');
                    for (i = 0; i < part.Length; i++)
                    {
                        string[] arrFinal = new string[5];
                        arrFinal = part[i].Split('=');

                        EmailValue[i] = arrFinal[1];
                    }

                    gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                    ddlShift.SelectedValue = EmailValue[1].ToString();                    
                    Session["EMailParentId"] = Convert.ToString(EmailValue[3]);                    
                }
            }
        }
        else
        {

            // On postback the show/hide script is registered again, because startup scripts are
            // not carried over from the previous response.
            if (Request.QueryString["Source"] != null)
            {
                if (Request.QueryString["Source"].ToString() == "Email")
                {
                    string str;
                    str = "";
                    str += "<script language='javascript'>";
                    str += "document.getElementById('trView').style.display = 'none';";
                    str += "document.getElementById('trSave').style.display = 'block';";
                    str += "</script>";
                    Page.RegisterStartupScript("Script", str);
                }
            }
            else
            {
                //Hide-Show Start//

                string str;
                str = "";
                str += "<script language='javascript'>";
                str += "document.getElementById('trView').style.display = 'block';";
                str += "document.getElementById('trSave').style.display = 'none';";
                str += "</script>";
                Page.RegisterStartupScript("Script", str);
                //Hide-Show End//
            }
        }

        // Rechecked on every request, so the handlers and the placeholder clearing below always
        // use the current session's user group.
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
        if (intIndividualUser >= 1)
        {
            PlaceHolderSecretariatSummary.Controls.Clear();
        }

        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        // Converts the text from the session display format into the form that ValidateFromDate
        // later passes to DateTime.Parse.
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        // Page_PreInit has already set this master page whenever a Source query value is present,
        // so popup views lose the header container.
        if (Page.MasterPageFile.ToString() == "TA_Popup_Report_MasterPage.master")
        {
            conHeader.Visible = false;
        }
    }

    /// <summary>
    /// PreInit is the last stage at which MasterPageFile may be changed. Any Source value triggers
    /// the switch, not only "Email".
    /// </summary>
    protected void Page_PreInit(Object sender, EventArgs e)
    {
        if (Request.QueryString["Source"] != null)
        {
            Page.MasterPageFile = "TA_Popup_Report_MasterPage.master";

        }
    }

    /// <summary>
    /// Server-side validator for the date box. It rebuilds strFromdate itself and compares it with
    /// today's date. For example, a date two days ahead gives ts.Days = 2, which fails; today gives
    /// 0 and yesterday gives -1, both of which pass.
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime dtCurrentDate = Convert.ToDateTime(System.DateTime.Today.Date);
            DateTime dtFromDate = DateTime.Parse(strFromdate);
            TimeSpan ts = dtFromDate.Subtract(dtCurrentDate);
            int days = ts.Days;
            // A date of today or earlier is valid; any future date fails. A date that cannot be
            // parsed throws into the catch, which marks it invalid.
            if (days <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
            }

        }
        catch
        {
            e.IsValid = false;
        }
    }

    /// <summary>
    /// The leading non-breaking spaces in the button captions add space before the localized text.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblSummary.Text = rm.GetString("Report_SummaryReport", ci);
        lblDate.Text = rm.GetString("Reports_Date", ci);
        lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);

        btnSave.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci);
        btn_Export.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ExporttoExcel", ci);

        rbtNormalReport.Text = rm.GetString("lbl_NormalReport", ci);
        rbtGraphReport.Text = rm.GetString("lbl_GraphReport", ci); 
    }

    /// <summary>
    /// Checks the view privilege for menu id 118 for the session's user group. A DBNull or 1 in
    /// viewPrv shows the View button; any other value hides both View and Export. With no rights
    /// row, Response.Redirect sends the user to the landing page and ends the response.
    /// </summary>
    void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(118, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {

            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value || (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"])) == 1)
            {

                btn_View.Visible = true;

            }
            else
            {

                btn_View.Visible = false;
                btn_Export.Visible = false;
            }


        }
        else
        {
            Response.Redirect("ReportsLandingPage.aspx");
        }
    }

    /// <summary>
    /// Replaces the "No Shift" name with its localized caption before binding. The list is bound
    /// only when rows exist, and each item gets a title attribute so its full text shows on hover.
    /// </summary>
    public void fillShift()
    {
        ShiftEvenData objSED = new ShiftEvenData();
        DataSet ds = new DataSet();
        String strShiftName = String.Empty;

        // The trailing 0 is passed to SelectShift as its third argument alongside the user group
        // and level rights.
        ds = objSED.SelectShift(Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), 0);

        foreach (DataRow drShiftName in ds.Tables[0].Rows)
        {
            string strName = drShiftName["Shift_Name"].ToString();

            switch (strName)
            {
                case "No Shift":
                    drShiftName["Shift_Name"] = rm.GetString("Caption_NoShift", ci);
                    break;
                default:
                    break;
            }
        }
        if (ds.Tables[0].Rows.Count > 0)
        {
            ddlShift.DataSource = ds;
            ddlShift.DataTextField = "Shift_Name";
            ddlShift.DataValueField = "Shift_Id";
            ddlShift.DataBind();
        }
        foreach (ListItem li in ddlShift.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }

    /// <summary>
    /// Checks the record count first and stops with an alert when it is zero. Otherwise it writes a
    /// script that opens either the tabular viewer or the graphical viewer in a new window, with
    /// all filters passed as query-string values.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        try
        {
            if (Page.IsValid == true)
            {
                string pFromDate = strFromdate;
                string pOrgLevel = string.Empty;
                string pEmpName = string.Empty;
                string pEmployee = string.Empty;
                string pEmpid = string.Empty;

                if (intIndividualUser >= 1)
                {
                    pEmployee = string.Empty;
                    pOrgLevel = string.Empty;
                    pEmpid = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    pEmpName = pEmpName.Replace(' ', '%');
                    // Builds the organization-level node list from the session's parent level and
                    // level rights.
                    pOrgLevel = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                }

                DataSet ds_Count = new DataSet();
                // The count query is filtered by date, user group and parent level only; the
                // selected shift is not part of it.
                ds_Count = rptEmp.SelectSummaryReportCount(pFromDate, Convert.ToString(Session["UserGroupName"]), (int)Convert.ToInt16(Session["parentLevelId"]));
                int iCount = 0;

                // "Table" is the default name a data adapter gives to the first result table.
                if (ds_Count.Tables["Table"].Rows.Count > 0)
                {
                    iCount = Convert.ToInt32(ds_Count.Tables["Table"].Rows[0]["ReportCount"]);
                }

                // Either an empty result or a count of zero ends the click with a localized alert
                // and opens no window.
                if (ds_Count.Tables["Table"].Rows.Count == 0 || iCount == 0)
                {
                    string script;
                    script = "<script language='javascript'>";
                    script = script + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');";
                    script += "</script>";
                    Page.RegisterStartupScript("Display Message", script);
                    return;
                }

                String ReportType = String.Empty;

                if (rbtnDetails.Checked)
                {
                    ReportType = "DetailsReport";
                }
                else if (rbtnSummary.Checked)
                {
                    ReportType = "SummaryReport";
                }
                ReportType = "SummaryReport";
           
                // The Normal radio opens the tabular report viewer; any other choice opens the
                // graphical view.
                if (rbtNormalReport.Checked == true)
                {
                    string popScript;
                    popScript = "";
                    popScript += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                    popScript += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
                    popScript += "<script language='javascript'>";
                    // Clears the level list so that the tabular viewer receives an empty Level
                    // parameter.
                    pOrgLevel = "";
                    // Receives the converted strFromdate, with the shift as an integer and the
                    // string values URL-encoded. Response.Write emits the script ahead of the page
                    // markup, so the window opens when the response loads.
                    popScript += "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=SummaryReport&dtFrom=" + HttpUtility.UrlEncode(pFromDate) + "&Shft=" + Convert.ToInt32(ddlShift.SelectedValue) + "&empid=" + HttpUtility.UrlEncode(pEmpid) + "&EmpName=" + HttpUtility.UrlEncode(pEmpName) + "&Level=" + HttpUtility.UrlEncode(pOrgLevel) + "&EmpCategory=" + 0 + "&EmpType=" + 0 + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]).ToString() + "&UserGroupName=" + HttpUtility.UrlEncode(Convert.ToString(Session["UserGroupName"])) + "&ReportType=" + HttpUtility.UrlEncode(ReportType.ToString()) + "&GradeLevel=" + HttpUtility.UrlEncode(Convert.ToString(Session["GradeLevel"])) + "&SwipeCard=','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                    popScript += "</script>";
                    Response.Write(popScript);
                }
                else
                {
                    DataTable dt = new DataTable();
                    // A report header is looked up only for a nonzero parent level. With level 0,
                    // dt stays empty and the header text is blank.
                    if (Convert.ToInt16(Session["parentLevelId"]) != 0)
                    {
                        dt = rptEmp.getHeader((int)Convert.ToInt16(Session["parentLevelId"]));
                    }
                    String pReportHeader = "";
                    if (dt.Rows.Count > 0)
                    {
                        pReportHeader = Convert.ToString(dt.Rows[0][0]);
                    }
                    else
                    {
                        pReportHeader = "";
                    }

                    string popScript;
                    popScript = "";
                    popScript += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                    popScript += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
                    popScript += "<script language='javascript'>";
                    // Unlike the tabular viewer, this one receives the date exactly as typed in
                    // the text box, plus the report header name.
                    popScript += "window.open('TA_UI_Report_Graphical_View.aspx?ReportName=SummaryReport&dtFrom=" + HttpUtility.UrlEncode(Convert.ToString(txtFromDate.Text)) + "&empid=" + HttpUtility.UrlEncode(pEmpid) + "&shft=" + Convert.ToInt32(ddlShift.SelectedValue) + "&EmpName=" + HttpUtility.UrlEncode(pEmpName) + "&Level=" + HttpUtility.UrlEncode(pOrgLevel) + "&EmpCategory=" + 0 + "&EmpType=" + 0 + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]) + "&UserGroupName=" + HttpUtility.UrlEncode(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + HttpUtility.UrlEncode(Convert.ToString(Session["GradeLevel"])) + "&SwipeCard=&ReportHeaderName=" + HttpUtility.UrlEncode(pReportHeader) + "','','left=10px, top=60px, width=1200px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                    popScript += "</script>";
                    Response.Write(popScript);
                }


            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Builds the filter string that a schedule stores, keeps it in the session for Page_Load to
    /// parse on the next visit, copies it into the parent window's hidden fields, and closes the
    /// modal dialog.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            if (Page.IsValid == true)
            {

                string pEmp = string.Empty;
                string pEmpid = string.Empty;
                string pOrgLevel = String.Empty;

                if (intIndividualUser >= 1)
                {
                    pEmp = string.Empty;
                    pEmpid = Convert.ToString(Session["EmployeeCodeId"]);
                    pOrgLevel = string.Empty;
                }
                else
                {
                    pOrgLevel = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                    if (pOrgLevel.Contains(","))
                    {
                        pOrgLevel = pOrgLevel.Replace(",", "~");
                    }
                }

                System.Text.StringBuilder pFilter = new System.Text.StringBuilder();
                // The date is stored as the fixed token "Duration_From", not as the chosen date.
                // The shift, group and parent id follow in the order that Page_Load's index
                // lookups expect.
                pFilter.Append("@Date= Duration_From ,");
                pFilter.Append("@shiftId=" + ddlShift.SelectedValue + ",");
                pFilter.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");                
                pFilter.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + ",");
                pFilter.Append("@ExportType=1,");
                pFilter.Append("@EmpAutoId=0");

                Session["hdnReportFilters"] = string.Empty;
                // The StringBuilder object itself is stored; Page_Load turns it back into text
                // with Convert.ToString.
                Session["hdnReportFilters"] = pFilter;

                String Script;
                Script = "<script language=\"javascript\">";
                // The filter text is JavaScript-string encoded before it is placed inside the
                // quoted assignment. The parent level id goes into the second hidden field as an
                // integer.
                Script += "{window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='" + HttpUtility.JavaScriptStringEncode(pFilter.ToString()) + "'; window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnCompanyId').value='" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "';}";
                Script += "parent.$('#myModalReport').modal('hide');";
                Script += "</script>";
                Response.Write(Script);

            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Only closes the parent page's modal dialog; nothing is saved.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        string strScript;
        strScript = "<script language='javascript'>";
        strScript += "parent.$('#myModalReport').modal('hide');";
        strScript += "</script>";
        Page.RegisterStartupScript("close report window", strScript);
    }

    /// <summary>
    /// Exports only when the Details radio is unchecked. It fetches the summary rows for the date,
    /// group, parent level and shift, with export type 1 and the session's EmpAutoID, and when
    /// there are no rows it shows an alert and closes the window instead of building a file.
    /// </summary>
    protected void btn_Export_Click(object sender, EventArgs e)
    {
        try
        {
            if (Page.IsValid == true)
            {

                DataSet dsEmp = new DataSet();
                string pFromDate = strFromdate;
                string pOrgLevel = string.Empty;
                string pEmpName = string.Empty;
                string pEmployee = string.Empty;
                string pEmpid = string.Empty;

                if (intIndividualUser >= 1)
                {
                    pEmployee = string.Empty;
                    pOrgLevel = string.Empty;
                    pEmpid = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    pEmpName = pEmpName.Replace(' ', '%');
                    pOrgLevel = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                }

                DataSet dsEmp_Report = new DataSet();

                if (rbtnDetails.Checked == false)
                {
                    // A missing "Table" or an empty one both lead to the alert below.
                    dsEmp = rptEmp.SelectSummaryReport(pFromDate, Convert.ToString(Session["UserGroupName"]), (int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlShift.SelectedValue), 1, Convert.ToInt32(Session["EmpAutoID"]));
                    if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
                    {
                        string script;
                        script = "<script language='javascript'>";
                        script = script + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');window.close();";
                        script += "</script>";
                        Page.RegisterStartupScript("Display Message", script);
                        return;
                    }
                    ExportExcel(dsEmp);

                }

            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Builds the worksheet from the top down. With a header row, the layout is: row 0 organization
    /// header, row 1 title, row 2 blank, rows 3 and 4 the two-level column headings, data from row
    /// 5, and the Total row last. Without a header, everything moves up one row, so data starts at
    /// row 4.
    /// </summary>
    protected void ExportExcel(DataSet dsEmp)
    {
        DataTable dt = new DataTable();

        // The organization header row is written only for a nonzero parent level; otherwise dt
        // stays empty and that row is skipped.
        if (Convert.ToInt16(Session["parentLevelId"]) != 0)
        {
            dt = rptEmp.getHeader((int)Convert.ToInt16(Session["parentLevelId"]));
        }
        HSSFWorkbook workbook = new HSSFWorkbook();
        ISheet excelSheet = workbook.CreateSheet("Head Count Summary Report");

        #region Excel Header

        int rowcount = 0;
        IRow ExcelHeader = excelSheet.CreateRow(rowcount);

        // This one bold font is shared by the heading style and the title style.
        NPOI.HSSF.UserModel.HSSFFont fonttitle = (NPOI.HSSF.UserModel.HSSFFont)workbook.CreateFont();
        fonttitle.Boldweight = (short)FontBoldWeight.Bold;
        fonttitle.Color = (short)25;
        fonttitle.FontHeightInPoints = (short)10;

        // Heading style: bold font, solid white fill, thin borders on all sides, centered
        // horizontally and vertically.
        NPOI.HSSF.UserModel.HSSFCellStyle cellStyleGrayData = (NPOI.HSSF.UserModel.HSSFCellStyle)workbook.CreateCellStyle();
        cellStyleGrayData.SetFont(fonttitle);
        cellStyleGrayData.FillForegroundColor = IndexedColors.White.Index;
        cellStyleGrayData.FillPattern = FillPattern.SolidForeground;
        cellStyleGrayData.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyleGrayData.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyleGrayData.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyleGrayData.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyleGrayData.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
        cellStyleGrayData.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;

        // Title style: bold and centered, with no borders or fill.
        NPOI.HSSF.UserModel.HSSFCellStyle fonttitle1 = (NPOI.HSSF.UserModel.HSSFCellStyle)workbook.CreateCellStyle();
        fonttitle1.SetFont(fonttitle);
        fonttitle1.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;

        // Data style: thin borders only.
        NPOI.HSSF.UserModel.HSSFCellStyle cellStyleWhiteText = (NPOI.HSSF.UserModel.HSSFCellStyle)workbook.CreateCellStyle();
        cellStyleWhiteText.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyleWhiteText.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyleWhiteText.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyleWhiteText.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;

        if (dt.Rows.Count > 0)
        {
            ExcelHeader.CreateCell(0).SetCellValue(Convert.ToString(dt.Rows[0][0]));

            // Merging columns 0 through 10 lets the header text span all eleven table columns.
            excelSheet.AddMergedRegion(new CellRangeAddress(rowcount, rowcount, 0, 10));
            ExcelHeader.GetCell(0).CellStyle = fonttitle1;
            rowcount += 1;
            ExcelHeader = excelSheet.CreateRow(rowcount);
        }
        ExcelHeader.CreateCell(0).SetCellValue("Head Count Summary From - " + Convert.ToString(txtFromDate.Text) + " for " + Convert.ToString(ddlShift.SelectedItem.Text));
        ExcelHeader.GetCell(0).CellStyle = fonttitle1;
        excelSheet.AddMergedRegion(new CellRangeAddress(rowcount, rowcount, 0, 10));
        rowcount += 1;
        // Creating a row and then moving past it leaves one empty row between the title and the
        // table headings.
        ExcelHeader = excelSheet.CreateRow(rowcount);
        rowcount += 1;
        ExcelHeader = excelSheet.CreateRow(rowcount);
        ExcelHeader.CreateCell(0).SetCellValue("Sl.No");
        ExcelHeader.CreateCell(1).SetCellValue("Organization Level");
        ExcelHeader.CreateCell(2).SetCellValue("Present");
        ExcelHeader.CreateCell(3).SetCellValue("");
        // Each status heading is merged across its First Session and Second Session columns.
        excelSheet.AddMergedRegion(new CellRangeAddress(rowcount, rowcount, 2, 3));
        ExcelHeader.CreateCell(4).SetCellValue("Absent");
        ExcelHeader.CreateCell(5).SetCellValue("");
        excelSheet.AddMergedRegion(new CellRangeAddress(rowcount, rowcount, 4, 5));
        ExcelHeader.CreateCell(6).SetCellValue("Leave");
        ExcelHeader.CreateCell(7).SetCellValue("");
        excelSheet.AddMergedRegion(new CellRangeAddress(rowcount, rowcount, 6, 7));
        ExcelHeader.CreateCell(8).SetCellValue("LOP");
        ExcelHeader.CreateCell(9).SetCellValue("");
        ExcelHeader.CreateCell(10).SetCellValue("TotalEmployees");
        excelSheet.AddMergedRegion(new CellRangeAddress(rowcount, rowcount, 8, 9));
        // GetCell returns null for a cell that was never created, so all eleven cells 0 through 10
        // must exist before this styling loop runs.
        for (int i = 0; i <= 10; i++)
        {
            ExcelHeader.GetCell(i).CellStyle = cellStyleGrayData;
            excelSheet.AutoSizeColumn(i);
        }

        rowcount += 1;
        ExcelHeader = excelSheet.CreateRow(rowcount);
        ExcelHeader.CreateCell(0).SetCellValue("");
        // Sl.No and Organization Level are merged down over both heading rows, so the blank lower
        // cells are hidden beneath the upper text.
        excelSheet.AddMergedRegion(new CellRangeAddress(rowcount - 1, rowcount, 0, 0));
        ExcelHeader.CreateCell(1).SetCellValue("");
        excelSheet.AddMergedRegion(new CellRangeAddress(rowcount - 1, rowcount, 1, 1));
        ExcelHeader.CreateCell(2).SetCellValue("First Session");
        ExcelHeader.CreateCell(3).SetCellValue("Second Session");
        ExcelHeader.CreateCell(4).SetCellValue("First Session");
        ExcelHeader.CreateCell(5).SetCellValue("Second Session");
        ExcelHeader.CreateCell(6).SetCellValue("First Session");
        ExcelHeader.CreateCell(7).SetCellValue("Second Session");
        ExcelHeader.CreateCell(8).SetCellValue("First Session");
        ExcelHeader.CreateCell(9).SetCellValue("Second Session");
        ExcelHeader.CreateCell(10).SetCellValue("Second Session");
        // Column 10 is also merged across both heading rows, so the merged area displays the upper
        // "TotalEmployees" text.
        excelSheet.AddMergedRegion(new CellRangeAddress(rowcount - 1, rowcount, 10, 10));
        for (int i = 0; i <= 10; i++)
        {
            ExcelHeader.GetCell(i).CellStyle = cellStyleGrayData;
            excelSheet.AutoSizeColumn(i);

        }
        rowcount += 1;
        ExcelHeader = excelSheet.CreateRow(rowcount);
        // Serial numbers in column 0 start at 1 and increase by one per data row.
        int empCount = 0;

        foreach (DataRow dr in dsEmp.Tables[0].Rows)
        {
            ExcelHeader = excelSheet.CreateRow(rowcount);
            empCount += 1;
            ExcelHeader.CreateCell(0).SetCellValue(empCount);
            ExcelHeader.CreateCell(1).SetCellValue(Convert.ToString(dr["OrgLevel"]));
            ExcelHeader.CreateCell(2).SetCellValue(Convert.ToDouble(dr["PresentFS"]));
            ExcelHeader.CreateCell(3).SetCellValue(Convert.ToDouble(dr["PresentSS"]));
            ExcelHeader.CreateCell(4).SetCellValue(Convert.ToDouble(dr["AbsentFS"]));
            ExcelHeader.CreateCell(5).SetCellValue(Convert.ToDouble(dr["AbsentSS"]));
            ExcelHeader.CreateCell(6).SetCellValue(Convert.ToDouble(dr["LeaveFS"]));
            ExcelHeader.CreateCell(7).SetCellValue(Convert.ToDouble(dr["LeaveSS"]));
            ExcelHeader.CreateCell(8).SetCellValue(Convert.ToDouble(dr["LOPFS"]));
            ExcelHeader.CreateCell(9).SetCellValue(Convert.ToDouble(dr["LOPSS"]));
            ExcelHeader.CreateCell(10).SetCellValue(Convert.ToDouble(dr["TotalEmployees"]));
            // Adds this row to the running column totals. For example, PresentFS values of 3 and 4
            // on two rows give a Total cell of 7.
            PFS = PFS + Convert.ToDouble(dr["PresentFS"]);
            PSS = PSS + Convert.ToDouble(dr["PresentSS"]);
            AFS = AFS + Convert.ToDouble(dr["AbsentFS"]);
            ASS = ASS + Convert.ToDouble(dr["AbsentSS"]);
            LFS = LFS + Convert.ToDouble(dr["LeaveFS"]);
            LSS = LSS + Convert.ToDouble(dr["LeaveSS"]);
            LOPFS = LOPFS + Convert.ToDouble(dr["LOPFS"]);
            LOPSS = LOPSS + Convert.ToDouble(dr["LOPSS"]);
            TotalEmployee = TotalEmployee + Convert.ToDouble(dr["TotalEmployees"]);
            for (int i = 0; i <= 10; i++)
            {
                ExcelHeader.GetCell(i).CellStyle = cellStyleWhiteText;
                excelSheet.AutoSizeColumn(i);
            }

            rowcount += 1;
        }

        // The Total row comes directly after the last data row. Its label is merged over columns 0
        // and 1, and the nine totals get the bordered data style.
        ExcelHeader = excelSheet.CreateRow(rowcount);
        ExcelHeader.CreateCell(0).SetCellValue("Total");
        ExcelHeader.GetCell(0).CellStyle = cellStyleGrayData;
        ExcelHeader.CreateCell(1).SetCellValue("");
        ExcelHeader.GetCell(1).CellStyle = cellStyleGrayData;
        excelSheet.AddMergedRegion(new CellRangeAddress(rowcount, rowcount, 0, 1));
        ExcelHeader.CreateCell(2).SetCellValue(PFS);
        ExcelHeader.CreateCell(3).SetCellValue(PSS);
        ExcelHeader.CreateCell(4).SetCellValue(AFS);
        ExcelHeader.CreateCell(5).SetCellValue(ASS);
        ExcelHeader.CreateCell(6).SetCellValue(LFS);
        ExcelHeader.CreateCell(7).SetCellValue(LSS);
        ExcelHeader.CreateCell(8).SetCellValue(LOPFS);
        ExcelHeader.CreateCell(9).SetCellValue(LOPSS);
        ExcelHeader.CreateCell(10).SetCellValue(TotalEmployee);
        for (int i = 2; i <= 10; i++)
        {

            ExcelHeader.GetCell(i).CellStyle = cellStyleWhiteText;
        }

        #endregion


        // The workbook is serialized to memory and sent as a download. The file name uses the
        // current culture's short date with each '/' replaced by '-', because a slash is not
        // allowed in a file name.
        using (var exportData = new MemoryStream())
        {
            workbook.Write(exportData);
            string saveAsFileName = string.Format("HeadCountSummaryReport-{0:d}.xls", DateTime.Now).Replace("/", "-");
            Response.ContentType = "application/vnd.ms-excel";
            Response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}", saveAsFileName));
            // HttpResponse.Clear removes buffered body output but keeps the headers set above.
            // Response.End then stops processing so that no page markup is appended to the file.
            Response.Clear();
            Response.BinaryWrite(exportData.ToArray());
            Response.End();
        }

    }
    
}
