/*
 * Builds a chart view for one attendance report. Page_Load runs on every request, including
 * postbacks: it copies filters from the query string and session into fields, fills the chart-type
 * dropdown on the first request only, and swaps Level for the result of getNodes. It then picks
 * stylesheets through loadcss and registers a startup script that passes the filters to the
 * client-side ajaxGetGraphicalReport, which draws the charts. The dropdown handler shows one of
 * four chart containers, and the back button returns to the filter page named by ReportName. Both
 * handlers depend on the fields Page_Load has already set.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using CrystalDecisions.Shared;
using System.Web.Services;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Threading;
using System.Globalization;

using System.Web.Profile;

public partial class Reports_TA_UI_Report_Graphical_View : System.Web.UI.Page
{
    cls_Common objCommon = new cls_Common();
    CrystalDecisions.CrystalReports.Engine.ReportDocument rptDoc = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
    GetReports rptEmp = new GetReports();
    HeaderInformation hdrTable = new HeaderInformation();
    Rpt_Common rptcommon = new Rpt_Common();

    EmailConfiguration objEmailConfiguration = new EmailConfiguration();

    string Level = string.Empty;
    string employeeName = string.Empty;
    string empName = string.Empty;
    string empId = string.Empty;
    string strSwipOpt = "";
    string strSwipeCard = "";
    string strMaxDeviationHrs = string.Empty;
    string strPunchType = string.Empty;
    string Gender = string.Empty;
    string ReportType = string.Empty;
    string TotalDays = string.Empty;
    string OverTimeReportType = string.Empty;
    string LeaveReportType = string.Empty;
    string SanctionType = string.Empty;
    string SummaryOrDetail = string.Empty;
    string strReportType = string.Empty;
    /// <summary>
    /// Stays "0" unless the session's ReportsBasedOn value is anything other than "False", in which
    /// case the session EmpAutoID is used.
    /// </summary>
    string strEmpAutoId = "0";
    string ReportHeaderName = string.Empty;
    /// <summary>
    /// Default for the punch type filter; a punchTypeValue query key replaces it.
    /// </summary>
    string punchTypeValue = "All";
    bool blnCheckDataExits = true;

    int shft, absentType, EmployeeCategory,EmployeeType, NoOfDays,Designation;
    int AllSwipesReportType, RawDataDashboard;
    int ProcessType;
    string rptFileName;
    int ParentLevelid;
    string dtFrom, dtTo, UserGroupName, GradeLevel, ReportName;
    string Normal, Status, LeaveType, MinWorkHours, EmpStatus, TableDescription, Operation, MonthClosureId, YearSettingsId;
    string dtIntime, dtOutTime, MinExceptHours;
    int chkunplan;
    int MonthlydataLoading;

    /// <summary>
    /// Nothing shown assigns Shift, so it keeps the int default of 0 and goes into the script as a
    /// bare number.
    /// </summary>
    int Shift;

    System.Resources.ResourceManager rm;
    System.Globalization.CultureInfo ci;

    protected void Page_Load(object sender, EventArgs e)
    {        
        Level = Request.QueryString["Level"];
        employeeName = Request.QueryString["EmpName"];
        // Percent signs become spaces and doubled single quotes collapse to one, so "A''B%C"
        // becomes "A'B C".
        employeeName = employeeName.Replace("%", " ");
        employeeName = employeeName.Replace("''", "'");
                         
        empId = Request.QueryString["empid"];
        dtFrom = Request.QueryString["dtFrom"];
        dtTo = Request.QueryString["dtTo"];
        // Convert.ToInt32 of a missing key (null) returns 0, so an absent category or type filter
        // becomes 0; text that is not a number throws FormatException.
        EmployeeCategory = Convert.ToInt32(Request.QueryString["EmpCategory"]);
        EmployeeType = Convert.ToInt32(Request.QueryString["EmpType"]);
                
        string strParentid = Convert.ToString(Request.QueryString["ParentLevelId"]);
        // A missing key gives null here, which fails both comparisons, but Convert.ToInt16(null)
        // also returns 0. Values outside -32768..32767 throw OverflowException.
        if (strParentid == "" || strParentid == string.Empty)
        {
            ParentLevelid = 0;
        }
        else
        {
            ParentLevelid = Convert.ToInt16(strParentid);
        }
        UserGroupName = Request.QueryString["UserGroupName"];
        GradeLevel = Request.QueryString["GradeLevel"];
        ReportName = Request.QueryString["ReportName"];
        TotalDays = Request.QueryString["TotalDays"];
        strMaxDeviationHrs = Convert.ToString(Request.QueryString["MaxDeviationHrs"]);
        strPunchType = Convert.ToString(Request.QueryString["PunchType"]);
        // The optional keys below are read only when present, so absent ones keep their field
        // defaults: 0 for the ints and the initialisers for the strings.
        if (Request.QueryString["absentType"] != null)
        {
            absentType = Convert.ToInt16(Request.QueryString["absentType"]);
        }
        // With no ReportsBasedOn entry in the session, strEmpAutoId keeps its initial "0".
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
        if (Request.QueryString["ProcessType"] != null)
        {
            ProcessType = Convert.ToInt16(Request.QueryString["ProcessType"]);
        }
        if (Request.QueryString["Planned"] != null)
        {
            chkunplan = Convert.ToInt32(Request.QueryString["Planned"]);
        }

        if (Request.QueryString["SanctionType"] != null)
        {
            SanctionType = Convert.ToString(Request.QueryString["SanctionType"]);
        }

        if (Request.QueryString["ReportType"] != null)
        {
            ReportType = Convert.ToString(Request.QueryString["ReportType"]);
        }

        if (Request.QueryString["AllSwipesReportType"] != null)
        {
            AllSwipesReportType = Convert.ToInt32(Request.QueryString["AllSwipesReportType"]);
        }

        if (Request.QueryString["OverTimeReportType"] != null)
        {
            OverTimeReportType = Convert.ToString(Request.QueryString["OverTimeReportType"]);
        }
        if (Request.QueryString["LeaveReportType"] != null)
        {
            LeaveReportType = Convert.ToString(Request.QueryString["LeaveReportType"]);
        }     
                
        if (Request.QueryString["OutTime"] != null)
        {
            dtOutTime = Request.QueryString["OutTime"];
        }
        if (Request.QueryString["InTime"] != null)
        {
            dtIntime = Request.QueryString["InTime"];
        }
        if (Request.QueryString["MinExceptHours"] != null)
        {
            MinExceptHours = Request.QueryString["MinExceptHours"];
        }

        Gender = Request.QueryString["Gender"];
        Designation = Convert.ToInt32(Request.QueryString["Designation"]);

        if (Request.QueryString["SwipOpt"] != null)
        {
            strSwipOpt = Convert.ToString(Request.QueryString["SwipOpt"]);
        }
        if (Request.QueryString["SwipeCard"] != null)
        {
            strSwipeCard = Convert.ToString(Request.QueryString["SwipeCard"]);
        }
        if (Request.QueryString["MonthlydataLoadingVer"] != null)
        {
            MonthlydataLoading = Convert.ToInt32(Request.QueryString["MonthlydataLoadingVer"]);

        }
        if (Request.QueryString["punchTypeValue"] != null)
        {
            punchTypeValue = Convert.ToString(Request.QueryString["punchTypeValue"]);
        }
        if (Request.QueryString["RawDataDashboard"] != null)
        {
            RawDataDashboard = Convert.ToInt16(Request.QueryString["RawDataDashboard"]);
        }
        if (Request.QueryString["ReportHeaderName"] != null)
        {
            ReportHeaderName = Convert.ToString(Request.QueryString["ReportHeaderName"]);
        }
        // The dropdown is filled only on the first request, so a postback from the dropdown does
        // not insert the same items again.
        if (!IsPostBack)
        {
            // A missing ReportName is null, not string.Empty, so it passes this check and falls to
            // the final else branch.
            if (ReportName != string.Empty)
            {                
                if (ReportName == "Absentees")
                {
                    // The item values match the handler's branches: 0 spline, 1 column, 2 pie, 3
                    // doughnut. Absentees offers 0, 2 and 3, with no column option.
                    ListItem item = new ListItem();
                    item.Value = "0";
                    item.Text = "Spline Chart";
                    ddlReportType.Items.Insert(0, item);

                    ListItem item4 = new ListItem();
                    item4.Value = "2";
                    item4.Text = "Pie Chart";
                    ddlReportType.Items.Insert(1, item4);

                    ListItem item3 = new ListItem();
                    item3.Value = "3";
                    item3.Text = "Doughnut Chart";
                    ddlReportType.Items.Insert(2, item3);
                }               
                else if (ReportName == "Punctuality")
                {
                    // Punctuality's value 1 reaches the handler's "1" branch, which shows the
                    // CloumnChart container.
                    ListItem item = new ListItem();
                    item.Value = "0";
                    item.Text = "Spline Chart";
                    ddlReportType.Items.Insert(0, item);

                    ListItem item2 = new ListItem();
                    item2.Value = "1";
                    item2.Text = "Spline Area Chart";
                    ddlReportType.Items.Insert(1, item2);
                }
                else if (ReportName == "SummaryReport")
                {
                    ListItem item = new ListItem();
                    item.Value = "0";
                    item.Text = "Cloumn Chart";
                    ddlReportType.Items.Insert(0, item);

                    ListItem item2 = new ListItem();
                    item2.Value = "1";
                    item2.Text = "Spline Chart";
                    ddlReportType.Items.Insert(1, item2);
                }
                else if (ReportName == "Discrepancy")
                {
                    // Discrepancy's value 0 reaches the handler's "0" branch, which shows the
                    // SplineChart container.
                    ListItem item = new ListItem();
                    item.Value = "0";
                    item.Text = "Spline Area Chart";
                    ddlReportType.Items.Insert(0, item);

                    ListItem item2 = new ListItem();
                    item2.Value = "1";
                    item2.Text = "Cloumn Chart";
                    ddlReportType.Items.Insert(1, item2);
                }
                else 
                {
                    ListItem item = new ListItem();
                    item.Value = "0";
                    item.Text = "Spline Chart";
                    ddlReportType.Items.Insert(0, item);

                    ListItem item2 = new ListItem();
                    item2.Value = "1";
                    item2.Text = "Cloumn Chart";
                    ddlReportType.Items.Insert(1, item2);
                }
            }
        }

        // Replaces the Level read from the query string with the getNodes result for ParentLevelid
        // and the session LevelRights, and it is this value that the script sends.
        Level = rptcommon.getNodes((int)Convert.ToInt16(ParentLevelid), Convert.ToString(Session["LevelRights"]));
        
        // Stylesheet links are set before the script is built; the order does not matter to the
        // script itself.
        loadcss();

        string script;
        script = "<script language='javascript'>";
        // String arguments sit inside single quotes and pass through EncodeJs, so no value can
        // close its literal early. Ints are written bare, and GradeLevel goes through
        // JsNumberOrString in two argument positions. The order must match the parameter list of
        // ajaxGetGraphicalReport.
        script = script + "ajaxGetGraphicalReport('" + EncodeJs(ReportName) + "','" + EncodeJs(dtFrom) + "','" + EncodeJs(dtTo) + "','" + EncodeJs(employeeName) + "','" + EncodeJs(empId)
            + "','" + EncodeJs(Level) + "'," + EmployeeCategory + "," + EmployeeType + "," + ParentLevelid + ",'"
            + EncodeJs(UserGroupName) + "'," + JsNumberOrString(GradeLevel) + ",'" + EncodeJs(strSwipeCard) + "'," + Designation + ",'" + EncodeJs(Gender) + "'," + Shift + ",'" + EncodeJs(ReportType) + "'," + JsNumberOrString(GradeLevel) + "," + absentType + ",'" + EncodeJs(ReportHeaderName) + "','" + EncodeJs(MinExceptHours) + "'); ";
        script = script + "</script>";

        // The key "Re" identifies the script, and only one script per key is registered. ASP.NET
        // places startup scripts at the end of the form, so the chart elements exist when the call
        // runs.
        this.Page.RegisterStartupScript("Re", script);
    }

    /// <summary>
    /// JavaScriptStringEncode escapes quotes, backslashes and control characters for use inside a
    /// quoted JavaScript literal, and returns an empty string for null, so missing filters become
    /// ''.
    /// </summary>
    private static string EncodeJs(string value)
    {
        return HttpUtility.JavaScriptStringEncode(value);
    }

    /// <summary>
    /// Numeric text is written as a bare literal, so " 3.5 " gives 3.5 and "1e3" gives 1e3.
    /// Anything else is quoted, so "A1" gives 'A1' and null gives ''. NumberStyles.Float allows
    /// surrounding spaces, a sign, a decimal point and an exponent, but not thousands separators,
    /// so "1,000" is quoted.
    /// </summary>
    private static string JsNumberOrString(string value)
    {
        decimal number;
        if (value != null && decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
        {
            return value.Trim();
        }
        return "'" + EncodeJs(value) + "'";
    }

    /// <summary>
    /// Each branch sets all four containers, leaving exactly one visible. A value matching no
    /// branch leaves their styles unchanged.
    /// </summary>
    protected void ddlReportType_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlReportType.SelectedValue == "0")
        {
            SplineChart.Attributes.CssStyle.Add("display", "block");
            PieChart.Attributes.CssStyle.Add("display", "none");
            DoughnutChart.Attributes.CssStyle.Add("display", "none");
            CloumnChart.Attributes.CssStyle.Add("display", "none");
            
        }
        else if (ddlReportType.SelectedValue == "1")
        {
            SplineChart.Attributes.CssStyle.Add("display", "none");
            PieChart.Attributes.CssStyle.Add("display", "none");
            DoughnutChart.Attributes.CssStyle.Add("display", "none");
            CloumnChart.Attributes.CssStyle.Add("display", "block");
            
        }
        else if (ddlReportType.SelectedValue == "2")
        {
            SplineChart.Attributes.CssStyle.Add("display", "none");
            PieChart.Attributes.CssStyle.Add("display", "block");
            DoughnutChart.Attributes.CssStyle.Add("display", "none");
            CloumnChart.Attributes.CssStyle.Add("display", "none");
            
        }
        else if (ddlReportType.SelectedValue == "3")
        {
            SplineChart.Attributes.CssStyle.Add("display", "none");
            PieChart.Attributes.CssStyle.Add("display", "none");
            DoughnutChart.Attributes.CssStyle.Add("display", "block");
            CloumnChart.Attributes.CssStyle.Add("display", "none");
            
        }
        
    }

    /// <summary>
    /// Page_Load has already run for this postback, so ReportName holds the query-string value. An
    /// empty name redirects nowhere and the page re-renders; a null name reaches the final branch.
    /// </summary>
    protected void btnback_Click(object sender, EventArgs e)
    {
        if (ReportName != string.Empty)
        {            
            if (ReportName == "Absentees")
            {
                Response.Redirect("TA_UI_Report_Absentes.aspx");
            }
            else if (ReportName == "Punctuality")
            {
                Response.Redirect("TA_UI_Report_Punctuality.aspx");
            }
            else if (ReportName == "SummaryReport")
            {
                Response.Redirect("TA_UI_Report_Summary.aspx");
            }

            else if (ReportName == "Discrepancy")
            {
                Response.Redirect("TA_UI_Report_Discrepancy.aspx");
            }
            else
            {
                // Every unmatched report name, including null, returns to the late-instance filter
                // page.
                Response.Redirect("TA_UI_Report_LateInstance.aspx");
            }
        }
    }

    /// <summary>
    /// The session language is used as a resource base name. Only "Resources.Resource_AR" switches
    /// to right-to-left stylesheets, and fonts.css is the same in both branches.
    /// </summary>
    private void loadcss()
    {
        // changes for multi-lingual support
        string culture = Convert.ToString(Session["Session_ActiveLanguage"]);
        // A new ResourceManager is built on every request and stored in rm. If the session holds
        // no language, culture is empty and the manager gets an empty base name.
        rm = new System.Resources.ResourceManager(culture, System.Reflection.Assembly.Load("App_GlobalResources"));

        // This local ci hides the field of the same name and is not used again within the method.
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;
        if (culture == "Resources.Resource_AR")
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            stylefonts.Href = "../dist/css/fonts.css";            


        }
        else
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            stylefonts.Href = "../dist/css/fonts.css";           

        }
    }



}
