/*
 * Serves a weekly work-hours report page that collects employee, organisation level, shift,
 * designation, gender and date filters and then does one of three things: opens a separate viewer
 * window with the filters on its query string, streams an .xls workbook built with NPOI, or, when
 * opened from the e-mail scheduler, saves the filters without dates. Page_PreInit picks the popup
 * master for any Source query value. Page_Load sets up resources, rights, dropdowns and default
 * dates, and on every request converts the date boxes into strFromdate and strTodate, which the
 * server validators and click handlers then read. btnSave_Click writes an ordered comma-separated
 * "@name=value" string to session, and Page_Load parses it back by position. btn_Export_Click
 * passes the fetched DataSet to ExportExcel, which writes either a summary or a per-week detailed
 * layout. Individual users are held to their own employee code throughout.
 */
namespace ASP {
    using BusinessAccessLayer;
    using System;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Web;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using AjaxControlToolkit;
    using NPOI.HSSF.UserModel;
    using NPOI.SS.UserModel;
    using NPOI.SS.Util;
    
    
    public partial class Reports_TA_UI_Report_WeeklyWorkHours : Base.BasePage, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// ASP.NET fills these protected control fields from the markup controls that carry the
        /// same IDs, so an ID changed on one side only leaves the field null and breaks every
        /// method that touches it.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblWeeklyWorkHours;
        
        protected global::System.Web.UI.WebControls.SiteMapPath site;
        
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl conHeader;
        
        protected global::System.Web.UI.WebControls.Label lblFilter;
        
        protected global::System.Web.UI.WebControls.HiddenField Hidden1;
        
        protected global::System.Web.UI.WebControls.HiddenField Hidden2;
        
        protected global::System.Web.UI.WebControls.HiddenField hdnReportFilters;
        
        protected global::System.Web.UI.WebControls.HiddenField hdnReportType1;
        
        protected global::System.Web.UI.WebControls.HiddenField hdnCompanyId1;
        
        protected global::System.Web.UI.WebControls.Label lblEmpSwipe;
        
        protected global::System.Web.UI.WebControls.TextBox txtSwipeCard;
        
        protected global::AjaxControlToolkit.AutoCompleteExtender acSwipeCardNo;
        
        protected global::System.Web.UI.WebControls.Label lblEmployeeName;
        
        protected global::System.Web.UI.WebControls.TextBox txtEmployeeName;
        
        protected global::System.Web.UI.WebControls.Label lblEmployeeId;
        
        protected global::System.Web.UI.WebControls.TextBox txtEmployeeId;
        
        protected global::System.Web.UI.WebControls.Label lblEmpCategory;
        
        protected global::System.Web.UI.WebControls.DropDownList ddlEmpCatagory;
        
        protected global::System.Web.UI.WebControls.Label lblEmpType;
        
        protected global::System.Web.UI.WebControls.DropDownList ddlEmpType;
        
        protected global::System.Web.UI.WebControls.Label lblDesignation;
        
        protected global::System.Web.UI.WebControls.DropDownList ddlDesignation;
        
        protected global::System.Web.UI.WebControls.Label lblGender;
        
        protected global::System.Web.UI.WebControls.DropDownList ddlGender;
        
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEmployeeDetails;
        
        protected global::System.Web.UI.WebControls.Label lblReportType;
        
        /// <summary>
        /// rbtnSummaryReport.Checked decides the report kind everywhere: View sends SummaryReport
        /// or DetailedReport, Save stores 1 or 0, and ExportExcel picks its columns and merge
        /// widths from this check alone.
        /// </summary>
        protected global::System.Web.UI.WebControls.RadioButton rbtnSummaryReport;
        
        protected global::System.Web.UI.WebControls.RadioButton rbtnDetailedReport;
        
        protected global::System.Web.UI.WebControls.Label lblShift;
        
        /// <summary>
        /// fillShift fills this list and puts an entry with value 0 at index 0, so a selected "0"
        /// reaches the viewer, the export query and the saved filters as shift 0.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlShift;
        
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        
        protected global::System.Web.UI.WebControls.Label lblDateFilter;
        
        protected global::System.Web.UI.WebControls.RadioButton rbCustom;
        
        protected global::System.Web.UI.WebControls.RadioButton rbpreviousweek;
        
        protected global::System.Web.UI.WebControls.RadioButton rbThisweek;
        
        protected global::System.Web.UI.WebControls.RadioButton rbpreviousMonth;
        
        protected global::System.Web.UI.WebControls.RadioButton rbThisMonth;
        
        protected global::System.Web.UI.WebControls.Label lblTimePeriod;
        
        protected global::System.Web.UI.WebControls.Label lblFrom;
        
        protected global::System.Web.UI.WebControls.TextBox txtFromDate;
        
        protected global::System.Web.UI.WebControls.RequiredFieldValidator reqFromDate;
        
        protected global::System.Web.UI.WebControls.CustomValidator cus_FromDate;
        
        protected global::System.Web.UI.WebControls.Label lblTo;
        
        protected global::System.Web.UI.WebControls.TextBox txtToDate;
        
        protected global::System.Web.UI.WebControls.CustomValidator cus_ComToDate;
        
        protected global::System.Web.UI.WebControls.RequiredFieldValidator reqToDate;
        
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divdateTime;
        
        protected global::UserControls_TA_uc_OrganizationLevels TA_uc_OrgLevel_Filter;
        
        protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderCumulative;
        
        protected global::System.Web.UI.UpdatePanel upOrgLevel;
        
        protected global::System.Web.UI.WebControls.RadioButton rbtNormalReport;
        
        protected global::System.Web.UI.WebControls.RadioButton rbtGraphReport;
        
        protected global::System.Web.UI.WebControls.LinkButton btn_View;
        
        protected global::System.Web.UI.WebControls.LinkButton btn_Export;
        
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl trView;
        
        protected global::System.Web.UI.WebControls.LinkButton btnSave;
        
        protected global::System.Web.UI.WebControls.LinkButton btnBack;
        
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary2;
        
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl trSave;
        
        /// <summary>
        /// Shared by UserRights, which reads the view right, and Page_Load, which asks whether the
        /// session's user group is an individual user.
        /// </summary>
        private Cls_CheckUser objCheckUser = new Cls_CheckUser();
        
        /// <summary>
        /// Holds the rights result from UserRights; only the first row's viewPrv column is read.
        /// </summary>
        private System.Data.DataSet ds_Checkuser = new System.Data.DataSet();
        
        /// <summary>
        /// Built anew in every Page_Load from the session language, since ASP.NET creates a fresh
        /// page object for each request and fields keep nothing between postbacks. LoadStrings,
        /// fillShift, CompareDate and the no-record alert all read it, so none of them may run
        /// before that step of Page_Load.
        /// </summary>
        private System.Resources.ResourceManager rm;
        
        /// <summary>
        /// Taken from the current thread culture in Page_Load and passed to every resource lookup,
        /// so the culture of the request thread selects the localized text within the chosen
        /// resource set.
        /// </summary>
        private System.Globalization.CultureInfo ci;
        
        private HeaderInformation hdrTable = new HeaderInformation();
        
        private GetReports rptEmp = new GetReports();
        
        private Rpt_Common rptcommon = new Rpt_Common();
        
        private EmployeeEventData objEmployee = new EmployeeEventData();
        
        private cls_Common objCommon = new cls_Common();
        
        /// <summary>
        /// The session's display date format, read from MDateFormat; DateConvertion turns text
        /// typed in this format into the string that DateTime.Parse reads later.
        /// </summary>
        private string gstrDateFormat;
        
        /// <summary>
        /// Converted forms of the two date boxes. Page_Load sets them on every request and
        /// CompareDate sets them again; the other validators and the click handlers only read them.
        /// </summary>
        private string strFromdate;
        
        private string strTodate;
        
        /// <summary>
        /// Start and end dates sent to the viewer and the export query. They are copied from
        /// strFromdate and strTodate only when the matching text box is non-empty, so an empty box
        /// leaves "" here.
        /// </summary>
        private string dtFrom = "";
        
        private string dtTo = "";
        
        /// <summary>
        /// Employee code for the export query: the session's EmployeeCodeId for individual users,
        /// otherwise the trimmed text of txtEmployeeId, which may be empty.
        /// </summary>
        private string EmployeeId = "";
        
        private string gStrLevel = string.Empty;
        
        private string ParenetLevelid = string.Empty;
        
        /// <summary>
        /// Result of CheckIndividualUser, refreshed at every Page_Load; any value of 1 or more
        /// switches the page and all three click handlers to the signed-in employee's own code.
        /// </summary>
        private int intIndividualUser = 0;
        
        /// <summary>
        /// Running minute totals for one week of one employee in the detailed export. ExportExcel
        /// resets them before each employee's day rows and after each weekly subtotal, so nothing
        /// carries over between weeks.
        /// </summary>
        private double totalLateIn = 0;
        
        private double TotalEarlyExit = 0;
        
        private double TotMins = 0;
        
        /// <summary>
        /// Scratch value that ExportExcel reuses for each minutes-to-HH:MM conversion; it is
        /// overwritten before every use.
        /// </summary>
        private TimeSpan result;
        
        /// <summary>
        /// DefinedWorkHours of the most recent day row read, shown in the next weekly subtotal row.
        /// </summary>
        private string cumulateHrs = "";
        
        /// <summary>
        /// Typed access to the request's profile; the cast succeeds only while the configured
        /// profile is the default profile type.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Typed access to the application instance; the cast needs the running application object
        /// to be ASP.global_asax.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Runs on every request, including the postbacks that raise the click handlers and server
        /// validators. The first-load block fills lists and defaults, while captions, rights, the
        /// individual-user switch and the date conversion are redone each time.
        /// </summary>
        protected override void Page_Load(object sender, System.EventArgs e) {
            // Base setup runs before anything here reads the session.
            base.Page_Load(sender, e);
            if ((this.Page.IsPostBack == false)) {
                this.objCommon.menu("Shift", "160");
                // The session must hold IDateFormat on first load; ToString on a missing entry
                // throws, and Page_Load has no catch.
                this.Hidden1.Value = this.Session["IDateFormat"].ToString();
                base.CheckPages(0);
            }
            // The session value is used as the resource base name, so it must name a resource set
            // compiled into the App_GlobalResources assembly; a missing session entry throws here
            // on every request.
            string language = this.Session["Session_ActiveLanguage"].ToString();
            this.rm = new System.Resources.ResourceManager(language, System.Reflection.Assembly.Load("App_GlobalResources"));
            this.ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Convert.ToString turns a missing SiteMapProvider entry into an empty string rather
            // than throwing.
            this.site.SiteMapProvider = System.Convert.ToString(this.Session["SiteMapProvider"]);
            // On the first request LoadStrings runs before BindingEmployeeCategoryandType and
            // FillDesignation, so the items it relabels by index must already be in those lists at
            // this point.
            this.LoadStrings(ci);
            // UserRights can call Response.Redirect with one argument, which ends the request; for
            // a user without a rights row nothing below this line runs.
            this.UserRights();
            if ((this.IsPostBack == false)) {
                this.BindingEmployeeCategoryandType();
                this.FillDesignation();
                // The default From date is the current month's start, parsed and re-formatted in
                // MDateFormat so that the DateConvertion step at the end of Page_Load can read it
                // back.
                this.txtFromDate.Text = System.Convert.ToDateTime(this.objCommon.CurrentMonthStartDate()).ToString(this.Session["MDateFormat"].ToString());
                // ToShortDateString followed by ToDateTime drops the time of day, so the To box
                // shows only today's date in MDateFormat.
                this.txtToDate.Text = System.Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(this.Session["MDateFormat"].ToString());
                // The shift, category, type and designation lists are bound before the Source
                // block below, because setting SelectedValue needs the matching item to exist
                // already.
                this.fillShift();
                // Opened from the e-mail scheduler, the page shows Save/Back instead of the date
                // range and View/Export. The filters come from the stored schedule when ScheduleId
                // is given, otherwise from the session string written by btnSave_Click.
                if ((this.Request.QueryString["Source"] != null)) {
                    // Any Source value other than "Email" skips both this block and the else
                    // branch below, so the date range, View/Export and Save/Back rows keep their
                    // markup visibility.
                    if ((this.Request.QueryString["Source"].ToString() == "Email")) {
                        this.divdateTime.Visible = false;
                        this.trView.Visible = false;
                        this.trSave.Visible = true;
                        if ((this.Request.QueryString["ScheduleId"] != null)) {
                            DataSet dsSchedule = new DataSet();
                            // Convert.ToInt32 throws on a non-numeric ScheduleId, and nothing in
                            // Page_Load catches it. Only the first row of the first table is used.
                            dsSchedule = this.rptEmp.GetEmailSchedulerFilterDetails(System.Convert.ToInt32(this.Request.QueryString["ScheduleId"]));
                            if (((dsSchedule.Tables.Count > 0) 
                                        && (dsSchedule.Tables[0].Rows.Count > 0))) {
                                this.txtEmployeeName.Text = System.Convert.ToString(dsSchedule.Tables[0].Rows[0]["EmployeeName"]);
                                // Setting SelectedValue to a value that is not in a bound list
                                // throws, so each stored category, type, gender, designation and
                                // shift must still exist in the lists filled above.
                                this.ddlEmpCatagory.SelectedValue = System.Convert.ToString(dsSchedule.Tables[0].Rows[0]["EmployeeCategory"]);
                                this.txtEmployeeId.Text = System.Convert.ToString(dsSchedule.Tables[0].Rows[0]["EmployeeID"]);
                                this.ddlEmpType.SelectedValue = System.Convert.ToString(dsSchedule.Tables[0].Rows[0]["EmployeeType"]);
                                // Page_Load only stores this value in session; nothing in this
                                // class reads EMailParentId back.
                                this.Session["EMailParentId"] = System.Convert.ToString(dsSchedule.Tables[0].Rows[0]["ParentID"]);
                                this.ddlGender.SelectedValue = System.Convert.ToString(dsSchedule.Tables[0].Rows[0]["Gender"]);
                                this.ddlDesignation.SelectedValue = System.Convert.ToString(dsSchedule.Tables[0].Rows[0]["DesignationID"]);
                                this.ddlShift.SelectedValue = System.Convert.ToString(dsSchedule.Tables[0].Rows[0]["shift"]);
                                // The scheduled filter uses the same ReportType encoding: "1"
                                // means summary.
                                if ((System.Convert.ToString(dsSchedule.Tables[0].Rows[0]["ReportType"]) == "1")) {
                                    this.rbtnDetailedReport.Checked = false;
                                    this.rbtnSummaryReport.Checked = true;
                                }
                                else {
                                    this.rbtnSummaryReport.Checked = false;
                                    this.rbtnDetailedReport.Checked = true;
                                }
                            }
                        }
                        else {
                            if ((System.Convert.ToString(this.Session["hdnReportFilters"]) != string.Empty)) {
                                string mailURi = System.Convert.ToString(this.Session["hdnReportFilters"]);
                                // Rebuilds the filters saved by btnSave_Click from "key=value"
                                // pairs separated by commas. The index into IDSplit follows the
                                // append order there: 2 EmployeeId, 3 EmployeeName, 5 category, 6
                                // type, 8 designation, 9 gender, 11 ParentId, 12 shift, 14
                                // ReportType. Reordering the appends in btnSave_Click shifts these
                                // indexes.
                                string[] URISplit = new string[50];
                                string[] IDSplit = new string[50];
                                // Split allocates its own array, so the size of 50 above does not
                                // limit URISplit; IDSplit keeps that size, so a string with more
                                // than 50 pairs would throw in the loop. btnSave_Click writes 16.
                                URISplit = mailURi.Split(',');
                                for (int iLoop = 0; (iLoop < URISplit.Length); iLoop = (iLoop + 1)) {
                                    string[] Splits = new string[5];
                                    // Only the text after the first '=' of each pair is kept, so a
                                    // value that itself contains '=' is cut short.
                                    Splits = URISplit[iLoop].Split('=');
                                    // A pair without '=' gives a one-element array and Splits[1]
                                    // throws, so every element must contain '='. For "@shift=3"
                                    // the stored value is "3".
                                    IDSplit[iLoop] = Splits[1];
                                }
                                // btnSave_Click stored commas as '~' so they would not split the
                                // pairs, and they are turned back into commas here.
                                this.txtEmployeeId.Text = IDSplit[2].ToString().Replace("~", ",");
                                this.txtEmployeeName.Text = IDSplit[3].ToString().Replace("~", ",");
                                // Category, type, shift, designation and gender are restored as
                                // written, with no '~' replacement, since btnSave_Click writes
                                // them straight from numeric ids or list values.
                                this.ddlEmpCatagory.SelectedValue = IDSplit[5].ToString();
                                this.ddlEmpType.SelectedValue = IDSplit[6].ToString();
                                this.ddlShift.SelectedValue = IDSplit[12].ToString();
                                this.ddlDesignation.SelectedValue = IDSplit[8].ToString();
                                this.ddlGender.SelectedValue = IDSplit[9].ToString();
                                this.Session["EMailParentId"] = System.Convert.ToString(IDSplit[11]);
                                // ReportType "1" means summary and anything else means detailed,
                                // matching type = 1 / 0 in btnSave_Click.
                                if ((System.Convert.ToString(IDSplit[14]) == "1")) {
                                    this.rbtnDetailedReport.Checked = false;
                                    this.rbtnSummaryReport.Checked = true;
                                }
                                else {
                                    this.rbtnSummaryReport.Checked = false;
                                    this.rbtnDetailedReport.Checked = true;
                                }
                            }
                        }
                    }
                }
                else {
                    // Reached only when Source is absent, the normal report mode with the date
                    // range and View/Export shown.
                    this.divdateTime.Visible = true;
                    this.trView.Visible = true;
                    this.trSave.Visible = false;
                }
                // With a ScheduleId, client script GethiddenValue runs once the page has loaded.
                if ((this.Request.QueryString["ScheduleId"] != null)) {
                    string strresize;
                    strresize = "<script language=\'javascript\' type=\'text/javascript\'>";
                    strresize = (strresize + "GethiddenValue();");
                    strresize = (strresize + " </script>");
                    // RegisterStartupScript places the block at the end of the form, so
                    // GethiddenValue runs after the form's fields exist in the document.
                    this.RegisterStartupScript("setScript", strresize);
                }
            }
            // Individual users report only on their own EmployeeCodeId. The employee filters and
            // swipe card box are hidden, and org-level nodes are left empty.
            this.intIndividualUser = this.objCheckUser.CheckIndividualUser(this.Session["UserGroupName"].ToString());
            // Runs on every request, so the employee filters and swipe card box stay hidden on
            // postbacks as well as on the first load.
            if ((this.intIndividualUser >= 1)) {
                this.PlaceHolderCumulative.Controls.Clear();
                this.divEmployeeDetails.Visible = false;
                this.lblEmpSwipe.Visible = false;
                this.txtSwipeCard.Visible = false;
            }
            // The dates are converted from the session display format on every request, so the
            // validators and click handlers read the converted strings.
            this.gstrDateFormat = System.Convert.ToString(this.Session["MDateFormat"]);
            // Runs after the first-load block, so the default dates written above are converted
            // too. ValidateFromDate and ValidateToDate parse these strings with DateTime.Parse,
            // which uses the current thread culture, so DateConvertion's output must be readable
            // in that culture.
            this.strFromdate = this.txtFromDate.Text;
            this.strFromdate = this.objCommon.DateConvertion(this.gstrDateFormat, this.strFromdate);
            this.strTodate = this.txtToDate.Text;
            this.strTodate = this.objCommon.DateConvertion(this.gstrDateFormat, this.strTodate);
            // The comparison is exact and case-sensitive, so it matches only the bare file name
            // that Page_PreInit assigns, not a path-prefixed one.
            if ((this.Page.MasterPageFile.ToString() == "TA_Popup_Report_MasterPage.master")) {
                this.conHeader.Visible = false;
            }
        }
        
        /// <summary>
        /// The master page can only be changed in PreInit. Any Source query value switches to the
        /// popup master, and Page_Load then hides conHeader for it.
        /// </summary>
        protected void Page_PreInit(object sender, System.EventArgs e) {
            // Only null is tested, so even an empty Source value, as in "?Source=", switches to
            // the popup master.
            if ((this.Request.QueryString["Source"] != null)) {
                this.Page.MasterPageFile = "TA_Popup_Report_MasterPage.master";
            }
        }
        
        /// <summary>
        /// Opens the report viewer in a new window instead of rendering the report here. The viewer
        /// gets the filters on its query string, prepared from the same inputs that
        /// btn_Export_Click uses.
        /// </summary>
        protected void btn_View_Click(object sender, System.EventArgs e) {
            int EmpCategory = 0;
            int EmpType = 0;
            string nodeIds = string.Empty;
            string EmpName = string.Empty;
            string SwipeCardNo = string.Empty;
            string idd = string.Empty;
            try {
                // Page.IsValid is true only when every validator on the page passed, the
                // server-side date checks included; an invalid page ends the handler with nothing
                // written.
                if (this.Page.IsValid == true) {
                    // Category and type end up equal to the dropdown value in every case, with the
                    // "0" entry giving 0; a non-numeric value throws and lands in the catch.
                    if ((System.Convert.ToInt32(this.ddlEmpCatagory.SelectedValue) != 0)) {
                        EmpCategory = System.Convert.ToInt32(this.ddlEmpCatagory.SelectedValue);
                    }
                    if ((System.Convert.ToInt32(this.ddlEmpType.SelectedValue) != 0)) {
                        EmpType = System.Convert.ToInt32(this.ddlEmpType.SelectedValue);
                    }
                    // An empty box leaves dtFrom or dtTo at "", which the viewer then receives as
                    // an empty parameter.
                    if ((this.txtFromDate.Text != "")) {
                        this.dtFrom = this.strFromdate;
                    }
                    if ((this.txtToDate.Text != "")) {
                        this.dtTo = this.strTodate;
                    }
                    // Individual users are tied to the session's EmployeeCodeId. The typed
                    // employee id, name and swipe card are ignored, and no org-level nodes are
                    // sent.
                    if ((this.intIndividualUser >= 1)) {
                        idd = System.Convert.ToString(this.Session["EmployeeCodeId"]);
                        this.EmployeeId = System.Convert.ToString(this.Session["EmployeeCodeId"]);
                    }
                    else {
                        idd = this.txtEmployeeId.Text.Trim().ToString();
                        this.EmployeeId = this.txtEmployeeId.Text.Trim().ToString();
                        // Single quotes are doubled and spaces become '%', so "Ann Lee" is passed
                        // as "Ann%Lee".
                        EmpName = this.txtEmployeeName.Text.Replace("\'", "\'\'").Replace(' ', '%');
                        // The swipe card number is trimmed and its single quotes doubled, but
                        // unlike the name its spaces are kept.
                        SwipeCardNo = this.txtSwipeCard.Text.Trim().ToString().Replace("\'", "\'\'");
                        // Convert.ToInt16 of a missing parentLevelId gives 0, and a value outside
                        // the Int16 range throws and lands in the catch.
                        nodeIds = this.rptcommon.getNodes(((int)(System.Convert.ToInt16(this.Session["parentLevelId"]))), System.Convert.ToString(this.Session["LevelRights"]));
                        this.gStrLevel = nodeIds;
                    }
                    int shiftId = 0;
                    // The shift id is read through Int16, so an id above 32767 throws
                    // OverflowException here.
                    shiftId = System.Convert.ToInt16(this.ddlShift.SelectedValue);
                    // The level nodes are also kept in session under LateInsLevel; this is empty
                    // for individual users.
                    this.Session["LateInsLevel"] = nodeIds;
                    string TestEmployeeId = string.Empty;
                    if (((this.Session["ReportsBasedOn"] != null) 
                                && (this.Session["ReportsBasedOn"].ToString() != "False"))) {
                        TestEmployeeId = this.Session["EmpAutoID"].ToString();
                    }
                    string rptType;
                    // Mode string for the viewer; btnSave_Click encodes the same choice as 1 or 0
                    // instead.
                    if (this.rbtnSummaryReport.Checked) {
                        rptType = "SummaryReport";
                    }
                    else {
                        rptType = "DetailedReport";
                    }
                    string rptName = "WeeklyWorkHours";
                    string empCategory = EmpCategory.ToString();
                    string empType = EmpType.ToString();
                    string Source = string.Empty;
                    Source = ("<!DOCTYPE html PUBLIC \'-//W3C//DTD XHTML 1.0 Transitional//EN\' \'http://www.w3.org/TR/xhtml1/DTD" +
                        "/xhtml1-transitional.dtd\'>");
                    Source = (Source + "<meta http-equiv=\'X-UA-Compatible\' content=\'IE=document.documentMode;\' />");
                    Source = (Source + "<script language=\'javascript\'>");
                    // The viewer receives every filter on its query string. The whole URL is
                    // JavaScript-encoded below because it sits inside a single-quoted window.open
                    // literal.
                    string viewerUrl = ("TA_UI_Report_ReportViewer.aspx?ReportName=" 
                                + rptName + "&dtFrom=" 
                                + HttpUtility.UrlEncode(this.dtFrom) + "&dtTo=" 
                                + HttpUtility.UrlEncode(this.dtTo) + "&empid=" 
                                + HttpUtility.UrlEncode(idd) + "&EmpName=" 
                                + HttpUtility.UrlEncode(EmpName) + "&Level=" 
                                + HttpUtility.UrlEncode(nodeIds) + "&EmpCategory=" 
                                + empCategory + "&EmpType=" 
                                + empType + "&ParentLevelId=" 
                                + System.Convert.ToInt16(this.Session["parentLevelId"]) + "&SwipeCard=" 
                                + HttpUtility.UrlEncode(SwipeCardNo) + "&shft=" 
                                + shiftId + "&ReportType=" 
                                + rptType + "&Designation=" 
                                + System.Convert.ToInt32(this.ddlDesignation.SelectedValue) + "&Gender=" 
                                + HttpUtility.UrlEncode(this.ddlGender.SelectedValue));
                    // For example, a name typed as "Ann Lee" becomes "Ann%Lee" above and is sent
                    // as EmpName=Ann%25Lee, because UrlEncode turns that '%' into %25.
                    Source = (Source + "window.open(\'" 
                                + HttpUtility.JavaScriptStringEncode(viewerUrl) + "\',\'\',\'left=10px, top=60px, width=1000px, height=600px, scrollb" +
                                "ars=yes, status=no, resizable=yes\');");
                    // The page still renders after this handler, so the response holds this script
                    // followed by the full page markup.
                    Source = (Source + "</script>");
                    // The script is written straight into the response ahead of the page markup,
                    // which opens the viewer in a new window.
                    this.Response.Write(Source);
                }
            }
            catch (System.Exception ex) {
                // Any exception, such as a bad dropdown or session value, is traced and Message
                // gets a fixed text; the Write comes last, so no window-opening script is sent.
                System.Diagnostics.Trace.TraceError(ex.ToString());
                Message("Unable to open the report.");
            }
        }
        
        /// <summary>
        /// Runs the report query directly and sends the workbook in this response instead of
        /// opening the viewer. The filter preparation repeats btn_View_Click's, but the query
        /// receives the raw dropdown values rather than the EmpCategory and EmpType locals.
        /// </summary>
        protected void btn_Export_Click(object sender, System.EventArgs e) {
            int EmpCategory = 0;
            int EmpType = 0;
            System.Data.DataSet dsEmp = new System.Data.DataSet();
            string nodeIds = string.Empty;
            string EmpName = string.Empty;
            string SwipeCardNo = string.Empty;
            try {
                if (this.Page.IsValid == true) {
                    if ((System.Convert.ToInt32(this.ddlEmpCatagory.SelectedValue) != 0)) {
                        EmpCategory = System.Convert.ToInt32(this.ddlEmpCatagory.SelectedValue);
                    }
                    if ((System.Convert.ToInt32(this.ddlEmpType.SelectedValue) != 0)) {
                        EmpType = System.Convert.ToInt32(this.ddlEmpType.SelectedValue);
                    }
                    if ((this.txtFromDate.Text != "")) {
                        this.dtFrom = this.strFromdate;
                    }
                    if ((this.txtToDate.Text != "")) {
                        this.dtTo = this.strTodate;
                    }
                    string idd;
                    if ((this.intIndividualUser >= 1)) {
                        idd = System.Convert.ToString(this.Session["EmployeeCodeId"]);
                        this.EmployeeId = System.Convert.ToString(this.Session["EmployeeCodeId"]);
                    }
                    else {
                        idd = this.txtEmployeeId.Text.Trim().ToString();
                        this.EmployeeId = this.txtEmployeeId.Text.Trim().ToString();
                        EmpName = this.txtEmployeeName.Text.Replace("\'", "\'\'").Replace(' ', '%');
                        SwipeCardNo = this.txtSwipeCard.Text.Trim().ToString().Replace("\'", "\'\'");
                        nodeIds = this.rptcommon.getNodes(((int)(System.Convert.ToInt16(this.Session["parentLevelId"]))), System.Convert.ToString(this.Session["LevelRights"]));
                        this.gStrLevel = nodeIds;
                    }
                    int shiftId = 0;
                    shiftId = System.Convert.ToInt16(this.ddlShift.SelectedValue);
                    this.Session["LateInsLevel"] = nodeIds;
                    string TestEmployeeId = string.Empty;
                    if (((this.Session["ReportsBasedOn"] != null) 
                                && (this.Session["ReportsBasedOn"].ToString() != "False"))) {
                        TestEmployeeId = this.Session["EmpAutoID"].ToString();
                    }
                    // Category and type are passed straight from the dropdowns as Int16, so the
                    // "0" select value reaches the query as 0.
                    dsEmp = this.rptEmp.SelectWeeklyWorkHours(this.EmployeeId, nodeIds, this.dtFrom, this.dtTo, EmpName, System.Convert.ToInt16(this.ddlEmpCatagory.SelectedValue), System.Convert.ToInt16(this.ddlEmpType.SelectedValue), System.Convert.ToString(this.Session["UserGroupName"]), System.Convert.ToString(this.Session["GradeLevel"]), SwipeCardNo, ((int)(System.Convert.ToInt16(this.Session["parentLevelId"]))), System.Convert.ToInt32(this.ddlShift.SelectedValue), System.Convert.ToInt16(this.ddlDesignation.SelectedValue), this.ddlGender.SelectedValue, System.Convert.ToInt32(this.Session["EmpAutoID"]));
                    DataTable dtLevelName = new DataTable();
                    // With parentLevelId 0 or missing, dtLevelName stays an empty table, and
                    // ExportExcel then starts with the report title on the first row instead of a
                    // level name.
                    if ((System.Convert.ToInt16(this.Session["parentLevelId"]) != 0)) {
                        dtLevelName = this.rptEmp.getHeader(((int)(System.Convert.ToInt16(this.Session["parentLevelId"]))));
                    }
                    // "Table" is the default name of the first table in the DataSet. When that
                    // table is empty or missing, an alert is shown and the window closes; no file
                    // is sent.
                    if (((dsEmp.Tables["Table"] == null) 
                                || (dsEmp.Tables["Table"].Rows.Count == 0))) {
                        string strresize;
                        strresize = "<script language=\'javascript\'>";
                        strresize = (strresize + ("alert(\'" 
                                    + (this.rm.GetString("Alert_Thereisnorecord", this.ci) + "\');window.close();")));
                        strresize = (strresize + "</script>");
                        // The alert text comes from the resource file and sits inside a
                        // single-quoted literal; window.close() runs right after the alert is
                        // dismissed.
                        this.Page.RegisterStartupScript("Display Message", strresize);
                    }
                    else {
                        // Tables[1] must exist as well, because ExportExcel reads its employee
                        // rows from it even though only "Table" is checked here.
                        this.ExportExcel(dsEmp, dtLevelName);
                    }
                }
            }
            catch (System.Exception ex) {
                // Only traced; no message is shown, so a failed export returns the page as it was.
                System.Diagnostics.Trace.TraceError(ex.ToString());
            }
        }
        
        /// <summary>
        /// Saves the chosen filters for the e-mail scheduler instead of running the report: it
        /// stores them in session, writes them into the parent page's hidden fields and closes the
        /// modal.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e) {
            try {
                string SwipeCardNo = "";
                if (this.Page.IsValid) {
                    string EmpName = string.Empty;
                    string nodeIds = string.Empty;
                    string EmpID = string.Empty;
                    int shiftId = 0;
                    // Convert.ToInt16 throws for a non-numeric or out-of-range shift id, and the
                    // empty catch below then ends the save with nothing written.
                    shiftId = System.Convert.ToInt16(this.ddlShift.SelectedValue);
                    // Individual users save only their own code; name and node ids stay empty and
                    // the swipe card stays "".
                    if ((this.intIndividualUser >= 1)) {
                        EmpName = string.Empty;
                        nodeIds = string.Empty;
                        EmpID = System.Convert.ToString(this.Session["EmployeeCodeId"]);
                    }
                    else {
                        EmpID = this.txtEmployeeId.Text.Trim().ToString();
                        // Only single quotes are doubled; unlike View and Export, spaces are kept,
                        // so the stored name matches the typed text apart from quotes and commas.
                        EmpName = this.txtEmployeeName.Text.Replace("\'", "\'\'");
                        SwipeCardNo = this.txtSwipeCard.Text.Trim().ToString().Replace("\'", "\'\'");
                        nodeIds = this.rptcommon.getNodes(((int)(System.Convert.ToInt16(this.Session["parentLevelId"]))), System.Convert.ToString(this.Session["LevelRights"]));
                        // Commas in node IDs, name and ID become '~' so the comma-separated filter
                        // string stays parseable; Page_Load turns them back.
                        if (nodeIds.Contains(",")) {
                            nodeIds = nodeIds.Replace(",", "~");
                        }
                        if (EmpName.Contains(",")) {
                            EmpName = EmpName.Replace(",", "~");
                        }
                        if (EmpID.Contains(",")) {
                            EmpID = EmpID.Replace(",", "~");
                        }
                    }
                    System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
                    // Duration_From / Duration_To are literal placeholders rather than dates,
                    // since the schedule supplies its own period.
                    strBuilder.Append("@FromDate= Duration_From ,");
                    strBuilder.Append("@ToDate= Duration_To ,");
                    strBuilder.Append(("@EmployeeId=" 
                                    + (EmpID + ",")));
                    strBuilder.Append(("@EmployeeName=" 
                                    + (EmpName + ",")));
                    strBuilder.Append(("@LevelID=" 
                                    + (nodeIds + ",")));
                    strBuilder.Append(("@employeeCategory=" 
                                    + (System.Convert.ToInt32(this.ddlEmpCatagory.SelectedValue) + ",")));
                    strBuilder.Append(("@employeeType=" 
                                    + (System.Convert.ToInt32(this.ddlEmpType.SelectedValue) + ",")));
                    // UserGroupName, DesignationID, Gender, GradeLevel and EmpSwipeCard get no '~'
                    // substitution, so Page_Load's positional parse holds only while these values
                    // contain no comma.
                    strBuilder.Append(("@UserGroupName=" 
                                    + (System.Convert.ToString(this.Session["UserGroupName"]) + ",")));
                    strBuilder.Append(("@DesignationID=" 
                                    + (this.ddlDesignation.SelectedValue + ",")));
                    strBuilder.Append(("@Gender=" 
                                    + (this.ddlGender.SelectedValue + ",")));
                    strBuilder.Append(("@GradeLevel=" 
                                    + (System.Convert.ToString(this.Session["GradeLevel"]) + ",")));
                    strBuilder.Append(("@ParentId=" 
                                    + (System.Convert.ToInt32(this.Session["parentLevelId"]) + ",")));
                    strBuilder.Append(("@shift=" 
                                    + (shiftId + ",")));
                    strBuilder.Append(("@EmpSwipeCard=" 
                                    + (SwipeCardNo + ",")));
                    // The same 1 or 0 goes both into the filter string and into the parent page's
                    // report type field.
                    int type;
                    if (this.rbtnSummaryReport.Checked) {
                        type = 1;
                    }
                    else {
                        type = 0;
                    }
                    strBuilder.Append(("@ReportType=" 
                                    + (type + ",")));
                    // The last pair ends without a comma. A trailing comma would make Split in
                    // Page_Load yield an empty final element with no '=', and Splits[1] would
                    // throw there.
                    strBuilder.Append("@EmpAutoId=0");
                    this.Session["hdnReportFilters"] = string.Empty;
                    // Stores the StringBuilder itself, and Page_Load reads it back with
                    // Convert.ToString.
                    this.Session["hdnReportFilters"] = strBuilder;
                    // The filters go through JavaScriptStringEncode because they carry user-typed
                    // text; the company id and type are integers and are inserted as they are.
                    string strScript = "<script language=\"javascript\">";
                    // Writes the filters, company id and report type into hidden fields of the top
                    // parent page by their generated client IDs, then closes the modal. Renaming
                    // those controls on the parent page breaks this.
                    strScript = (strScript + "{window.top.parent.document.getElementById(\'ctl00_BodyContentPH_hdnFilters\').value=\'" 
                                + HttpUtility.JavaScriptStringEncode(strBuilder.ToString()) + "\'; window.top.parent.document.getElementById(\'ctl00_BodyContentPH_hdnCompanyId\')" +
                                ".value=\'" 
                                + System.Convert.ToInt32(this.Session["parentLevelId"]).ToString() + "\';window.top.parent.document.getElementById(\'ctl00_BodyContentPH_hdnReportType\'" +
                                ").value=\'" 
                                + type + "\';}");
                    // The modal is hidden through the parent window's $ function, so the script
                    // works only while this page is shown inside the parent's myModalReport
                    // element.
                    strScript = (strScript + "parent.$(\'#myModalReport\').modal(\'hide\');");
                    strScript = (strScript + "</script>");
                    // Written ahead of the page markup, like btn_View_Click's script, so it runs
                    // as the returned page loads inside the modal.
                    this.Response.Write(strScript);
                }
            }
            catch {
            }
        }
        
        /// <summary>
        /// Leaves the saved session filters untouched and only hides the modal.
        /// </summary>
        protected void btnBack_Click(object sender, System.EventArgs e) {
            string strScript = "<script language=\'javascript\'>";
            strScript = (strScript + "parent.$(\'#myModalReport\').modal(\'hide\');");
            strScript = (strScript + "</script>");
            // RegisterStartupScript places the script at the end of the form, so it runs once the
            // returned page has loaded inside the modal.
            this.Page.RegisterStartupScript("close report window", strScript);
        }
        
        /// <summary>
        /// From date must not be after today and must be a Monday.
        /// </summary>
        public void ValidateFromDate(object s, System.Web.UI.WebControls.ServerValidateEventArgs e) {
            // Starts as invalid, so a parse failure caught below keeps the page invalid.
            e.IsValid = false;
            try {
                System.DateTime todayDate = System.Convert.ToDateTime(System.DateTime.Today.Date);
                // Parses strFromdate as converted in Page_Load, which runs before postback
                // validation; a string the current culture cannot read throws into the catch.
                System.DateTime fromdate = System.DateTime.Parse(this.strFromdate);
                System.TimeSpan ts = fromdate.Subtract(todayDate);
                // ts.Days counts whole days from today to the From date. A Monday three days back
                // gives -3 and passes, a Monday a week ahead gives 7 and fails with "Enter Valid
                // From Date", and a past Tuesday gives a negative value and fails with "Select
                // Monday in From Date".
                int differenceInDays = ts.Days;
                if (((differenceInDays <= 0) 
                            && (fromdate.DayOfWeek == System.DayOfWeek.Monday))) {
                    e.IsValid = true;
                }
                else {
                    if ((differenceInDays > 0)) {
                        this.Message("Enter Valid From Date");
                    }
                    else {
                        this.Message("Select Monday in From Date");
                    }
                }
            }
            catch {
                this.Message("Enter Valid From Date");
            }
        }
        
        /// <summary>
        /// To date must be a Saturday. A future Saturday
        /// passes, because differenceInDays only chooses which message is shown.
        /// </summary>
        public void ValidateToDate(object s, System.Web.UI.WebControls.ServerValidateEventArgs e) {
            // Starts as invalid, so only the Saturday check below can make it pass and a parse
            // failure keeps it invalid.
            e.IsValid = false;
            try {
                System.DateTime todayDate = System.Convert.ToDateTime(System.DateTime.Today.Date);
                System.DateTime todate = System.DateTime.Parse(this.strTodate);
                System.TimeSpan ts = todate.Subtract(todayDate);
                int differenceInDays = ts.Days;
                // Only the day of the week decides validity. For example, a past Friday gets
                // "Select Saturday in To Date" and a future Friday gets "Enter Valid To Date".
                if ((todate.DayOfWeek == System.DayOfWeek.Saturday)) {
                    e.IsValid = true;
                }
                else {
                    if ((differenceInDays > 0)) {
                        this.Message("Enter Valid To Date");
                    }
                    else {
                        this.Message("Select Saturday in To Date");
                    }
                }
            }
            catch {
                this.Message("Enter Valid To Date");
            }
        }
        
        /// <summary>
        /// Re-reads and converts both text boxes itself, so the result does not depend on the order
        /// of the other steps. A zero-day difference, meaning the same date, is accepted.
        /// </summary>
        public void CompareDate(object s, System.Web.UI.WebControls.ServerValidateEventArgs e) {
            // Parse failures fall into the empty catch, which leaves e.IsValid unchanged; the From
            // and To validators parse the same strings and show their own invalid-date message.
            try {
                this.strFromdate = this.txtFromDate.Text;
                this.strTodate = this.txtToDate.Text;
                this.gstrDateFormat = System.Convert.ToString(this.Session["MDateFormat"]);
                this.strTodate = this.objCommon.DateConvertion(this.gstrDateFormat, this.strTodate);
                this.strFromdate = this.objCommon.DateConvertion(this.gstrDateFormat, this.strFromdate);
                System.DateTime todate = System.DateTime.Parse(this.strTodate);
                System.DateTime fromdate = System.DateTime.Parse(this.strFromdate);
                // A Monday From date and the Saturday of the same week give 5 days and pass; a To
                // date one day before From gives -1 and fails with the resource message.
                System.TimeSpan ts = todate.Subtract(fromdate);
                int differenceInDays = ts.Days;
                if ((differenceInDays >= 0)) {
                    e.IsValid = true;
                }
                else {
                    this.Message(this.rm.GetString("Msg_SelectvaliddatecomparewithFromdate", this.ci));
                    e.IsValid = false;
                }
            }
            catch {
            }
        }
        
        /// <summary>
        /// Binds the category and type lists from the employee data layer. A null result leaves a
        /// list unchanged, an empty first table skips DataBind, and a result with no table throws
        /// at Tables[0].
        /// </summary>
        private void BindingEmployeeCategoryandType() {
            System.Data.DataSet dsCategory = new System.Data.DataSet();
            dsCategory = this.objEmployee.SelectCategoryDetailsEmployee("");
            if ((dsCategory != null)) {
                if ((dsCategory.Tables[0].Rows.Count > 0)) {
                    // A DataSet used as DataSource binds through its first table, so CategoryName
                    // and CategoryId must be columns of that table.
                    this.ddlEmpCatagory.DataSource = dsCategory;
                    this.ddlEmpCatagory.DataTextField = "CategoryName";
                    this.ddlEmpCatagory.DataValueField = "CategoryId";
                    this.ddlEmpCatagory.DataBind();
                }
                // DataBind has already copied text and values into list items, so the DataSet is
                // no longer needed after this point.
                dsCategory.Dispose();
            }
            System.Data.DataSet dsType = new System.Data.DataSet();
            dsType = this.objEmployee.SelectTypeDetailsEmployee("");
            if ((dsType != null)) {
                if ((dsType.Tables[0].Rows.Count > 0)) {
                    this.ddlEmpType.DataSource = dsType;
                    this.ddlEmpType.DataTextField = "TypeName";
                    this.ddlEmpType.DataValueField = "TypeId";
                    this.ddlEmpType.DataBind();
                }
                dsType.Dispose();
            }
        }
        
        /// <summary>
        /// Called from Page_Load's first-load block; it reads rm for the "All" caption, so it must
        /// run after Page_Load has created the resource manager. dsShift goes straight to
        /// Tables[0].
        /// </summary>
        public void fillShift() {
            ShiftEvenData objShift = new ShiftEvenData();
            System.Data.DataSet dsShift = new System.Data.DataSet();
            dsShift = objShift.SelectShift(this.Session["UserGroupName"].ToString(), System.Convert.ToString(this.Session["LevelRights"]), 0);
            // DataBind replaces the list items, so the "All" entry (value 0) is inserted only
            // after binding and always stays at index 0.
            if ((dsShift.Tables[0].Rows.Count > 0)) {
                this.ddlShift.DataSource = dsShift;
                this.ddlShift.DataTextField = "Shift_Name";
                this.ddlShift.DataValueField = "Shift_Id";
                this.ddlShift.DataBind();
            }
            ListItem li = new ListItem();
            li.Value = "0";
            li.Text = this.rm.GetString("ExportData_All", this.ci);
            this.ddlShift.Items.Insert(0, li);
            return;
        }
        
        /// <summary>
        /// The ci parameter hides the field of the same name, and Page_Load passes that field in.
        /// Runs on every request, so captions are reapplied after each postback.
        /// </summary>
        private void LoadStrings(System.Globalization.CultureInfo ci) {
            // LinkButton text is rendered as HTML, so each &nbsp; becomes a visible space before
            // the caption.
            this.btn_View.Text = ("&nbsp;&nbsp;" 
                        + (this.rm.GetString("btn_View", ci)));
            this.lblWeeklyWorkHours.Text = this.rm.GetString("Menu_Reports_WeeklyWorkHoursLabel", ci);
            this.lblShift.Text = this.rm.GetString("Menu_Reports_Shift", ci);
            this.lblEmployeeName.Text = this.rm.GetString("email_EmployeeName", ci);
            this.lblEmployeeId.Text = this.rm.GetString("email_EmployeeId", ci);
            this.lblEmpCategory.Text = this.rm.GetString("Master_Category", ci);
            this.lblEmpType.Text = this.rm.GetString("Master_Type", ci);
            this.lblTimePeriod.Text = this.rm.GetString("Reports_TimePeriod", ci);
            this.lblFrom.Text = this.rm.GetString("email_FromDate", ci);
            this.lblTo.Text = this.rm.GetString("email_ToDate", ci);
            this.lblEmpSwipe.Text = this.rm.GetString("TerminalDataType_Card_No", ci);
            this.lblFilter.Text = this.rm.GetString("lblFilter", ci);
            this.lblDateFilter.Text = this.rm.GetString("lbl_DateFilter", ci);
            this.btn_Export.Text = ("&nbsp;&nbsp;" 
                        + (this.rm.GetString("btn_ExporttoExcel", ci)));
            this.rbCustom.Text = this.rm.GetString("rb_Custom", ci);
            this.rbpreviousMonth.Text = this.rm.GetString("rb_PreviousMonth", ci);
            this.rbpreviousweek.Text = this.rm.GetString("rb_PreviousWeek", ci);
            this.rbThisMonth.Text = this.rm.GetString("rb_ThisMonth", ci);
            this.rbThisweek.Text = this.rm.GetString("rb_ThisWeek", ci);
            this.btnSave.Text = ("&nbsp;&nbsp;" 
                        + (this.rm.GetString("btn_Save", ci)));
            this.btnBack.Text = ("&nbsp;&nbsp;" 
                        + (this.rm.GetString("btn_Cancel", ci)));
            this.lblDesignation.Text = this.rm.GetString("EmployeeMaster_Designation", ci);
            this.rbtnSummaryReport.Text = this.rm.GetString("EmployeeInOutSummary", ci);
            this.rbtnDetailedReport.Text = this.rm.GetString("EmployeeInOutDetails", ci);
            this.lblReportType.Text = this.rm.GetString("EmployeeInOutReportType", ci);
            this.lblGender.Text = this.rm.GetString("EmployeeMaster_Gender", ci);
            // Relies on these dropdowns already holding items at the indexes used, with gender
            // needing at least three.
            this.ddlEmpCatagory.Items[0].Text = this.rm.GetString("Select", ci);
            this.ddlEmpType.Items[0].Text = this.rm.GetString("Select", ci);
            this.ddlGender.Items[0].Text = this.rm.GetString("Caption_Both", ci);
            this.ddlGender.Items[1].Text = this.rm.GetString("rbtn_EmployeeMaster_Male", ci);
            this.ddlGender.Items[2].Text = this.rm.GetString("rbtn_EmployeeMaster_Female", ci);
            this.ddlDesignation.Items[0].Text = this.rm.GetString("ExportData_All", ci);
        }
        
        private void UserRights() {
            // A missing (DBNull) or 1 viewPrv shows View, and any other value hides it and Export. No rights
            // row at all sends the user to the landing page.
            this.ds_Checkuser = this.objCheckUser.checkRights(160, System.Convert.ToInt32(this.Session["userGroup_Id"]), "viewPrv");
            // Only the first row's viewPrv is read, and a result with no table throws at
            // Tables[0]; a missing userGroup_Id reaches checkRights as 0.
            if ((this.ds_Checkuser.Tables[0].Rows.Count > 0)) {
                if (((this.ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value) 
                            || (System.Convert.ToInt32(this.ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1))) {
                    this.btn_View.Visible = true;
                    return;
                }
                this.btn_View.Visible = false;
                this.btn_Export.Visible = false;
                return;
            }
            // Response.Redirect with only a URL ends the response, so Page_Load does not continue
            // for a user without a rights row; the relative URL resolves against this page's
            // folder.
            this.Response.Redirect("ReportsLandingPage.aspx");
        }
        
        /// <summary>
        /// Same pattern as the category loader, using TitleName and TitleId. The tooltip loop runs
        /// whenever the result is not null and covers every item the list holds at that point.
        /// </summary>
        private void FillDesignation() {
            System.Data.DataSet dsDesig = new System.Data.DataSet();
            dsDesig = this.objEmployee.select_CommonDesignation();
            if ((dsDesig != null)) {
                if ((dsDesig.Tables[0].Rows.Count > 0)) {
                    this.ddlDesignation.DataSource = dsDesig;
                    this.ddlDesignation.DataTextField = "TitleName";
                    this.ddlDesignation.DataValueField = "TitleId";
                    this.ddlDesignation.DataBind();
                }
                dsDesig.Dispose();
                // Each designation gets a title attribute so long names can be read as a tooltip.
                foreach (System.Web.UI.WebControls.ListItem item in this.ddlDesignation.Items) {
                    item.Attributes.Add("title", item.Text);
                }
            }
        }
        
        /// <summary>
        /// Builds the .xls workbook and writes it to the response as an attachment. The summary
        /// layout uses columns 0-6. The detailed layout uses columns 0-10, with each top-level
        /// field spanning two merged cells. Employee rows come from dsEmp.Tables[1]; for the
        /// detailed layout, per-day rows come from dsEmp.Tables[0].
        /// </summary>
        protected void ExportExcel(System.Data.DataSet dsEmp, System.Data.DataTable dtLevelName) {
            // Create a Excel WorkBook
            NPOI.HSSF.UserModel.HSSFWorkbook workbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
            // The sheet name is fixed text shared by both layouts; only the file name tells
            // summary and detailed apart.
            NPOI.SS.UserModel.ISheet worksheet = workbook.CreateSheet("Cumulative Min Work Week Hours");
            // iRow is the zero-based index of the next row to create, and every block advances it
            // after writing; an .xls sheet holds at most 65,536 rows.
            int iRow = 0;
            NPOI.SS.UserModel.IRow headerRow = worksheet.CreateRow(iRow);
            // Fonts and styles are created once and shared by every cell, since an .xls workbook
            // can hold only a limited number of cell styles.
            NPOI.HSSF.UserModel.HSSFFont fontHeader = ((NPOI.HSSF.UserModel.HSSFFont)(workbook.CreateFont()));
            fontHeader.Boldweight = 700;
            fontHeader.Color = 25;
            fontHeader.FontHeightInPoints = 10;
            NPOI.HSSF.UserModel.HSSFFont fontHeader1 = ((NPOI.HSSF.UserModel.HSSFFont)(workbook.CreateFont()));
            fontHeader1.Boldweight = 700;
            fontHeader1.Color = NPOI.HSSF.Util.HSSFColor.Black.Index;
            fontHeader1.FontHeightInPoints = 10;
            // areaStyle, black and bold with borders, marks the per-day header and the weekly
            // subtotal rows; headerStyle, set up next with fontHeader, marks the top column
            // headers.
            NPOI.HSSF.UserModel.HSSFCellStyle areaStyle = ((NPOI.HSSF.UserModel.HSSFCellStyle)(workbook.CreateCellStyle()));
            areaStyle.SetFont(fontHeader1);
            areaStyle.FillForegroundColor = NPOI.SS.UserModel.IndexedColors.White.Index;
            areaStyle.FillPattern = NPOI.SS.UserModel.FillPattern.SolidForeground;
            areaStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            areaStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            areaStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            areaStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            NPOI.HSSF.UserModel.HSSFCellStyle headerStyle = ((NPOI.HSSF.UserModel.HSSFCellStyle)(workbook.CreateCellStyle()));
            headerStyle.SetFont(fontHeader);
            headerStyle.FillForegroundColor = NPOI.SS.UserModel.IndexedColors.White.Index;
            headerStyle.FillPattern = NPOI.SS.UserModel.FillPattern.SolidForeground;
            headerStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            headerStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            headerStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            headerStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            // boldStyle centers the two title rows; borderStype is the plain bordered style for
            // data rows.
            NPOI.HSSF.UserModel.HSSFCellStyle boldStyle = ((NPOI.HSSF.UserModel.HSSFCellStyle)(workbook.CreateCellStyle()));
            boldStyle.SetFont(fontHeader);
            boldStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            NPOI.HSSF.UserModel.HSSFCellStyle boldSTy = ((NPOI.HSSF.UserModel.HSSFCellStyle)(workbook.CreateCellStyle()));
            boldSTy.SetFont(fontHeader);
            NPOI.HSSF.UserModel.HSSFCellStyle borderStype = ((NPOI.HSSF.UserModel.HSSFCellStyle)(workbook.CreateCellStyle()));
            borderStype.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            borderStype.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            borderStype.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            borderStype.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            // Create a Header for the LevelName
            if ((dtLevelName.Rows.Count > 0)) {
                headerRow.CreateCell(0).SetCellValue(System.Convert.ToString(dtLevelName.Rows[0][0]));
                // The title merge width follows the layout: 0-6 for the summary, 0-10 for the
                // detailed one.
                if ((this.rbtnSummaryReport.Checked == true)) {
                    worksheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(iRow, iRow, 0, 6));
                }
                else {
                    worksheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(iRow, iRow, 0, 10));
                }
                headerRow.GetCell(0).CellStyle = boldStyle;
                ++iRow;
                headerRow = worksheet.CreateRow(iRow);
            }
           
            // The title repeats the date boxes as typed, in the session's display format, not the
            // converted strings sent to the query.
            headerRow.CreateCell(0).SetCellValue("Cumulative Minimum Work Week Hours Report From - " + Convert.ToString(this.txtFromDate.Text) + " To - " +Convert.ToString(this.txtToDate.Text));
            headerRow.GetCell(0).CellStyle = boldStyle;
            if ((this.rbtnSummaryReport.Checked == true)) {
                worksheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(iRow, iRow, 0, 6));
            }
            else
            {
                worksheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(iRow, iRow, 0, 10));
            }
            // Skips one row, leaving a blank line between the title and the column headers.
            ++iRow;
            headerRow = worksheet.CreateRow(iRow);
            ++iRow;
            headerRow = worksheet.CreateRow(iRow);
            if ((this.rbtnSummaryReport.Checked == true)) {
                // Seven summary columns, 0 to 6, match the merge width used for the title rows.
                headerRow.CreateCell(0).SetCellValue("Sl.No");
                headerRow.CreateCell(1).SetCellValue("Emp. No.");
                headerRow.CreateCell(2).SetCellValue("Employee Name");
                headerRow.CreateCell(3).SetCellValue("Employee Category");
                headerRow.CreateCell(4).SetCellValue("Minimum Mandatory Cumulative Work Hours Per Week");
                headerRow.CreateCell(5).SetCellValue("Holiday/Leave Hours");
                headerRow.CreateCell(6).SetCellValue("Actual Worked Hours");
                for (int j = 0; (j <= 6); ++j) {
                    headerRow.GetCell(j).CellStyle = headerStyle;
                }
                ++iRow;
                string strStringText = string.Empty;
                int number = 1;
                // One sheet row per row of Tables[1], the second table of the DataSet from
                // SelectWeeklyWorkHours.
                foreach (System.Data.DataRow row in dsEmp.Tables[1].Rows) {
                    headerRow = worksheet.CreateRow(iRow);
                    // A serial number is written only when the employee code differs from the
                    // previous row's code. Consecutive rows for the same employee get a blank
                    // serial, which assumes the rows are ordered by employee.
                    if ((strStringText == string.Empty) || (strStringText != System.Convert.ToString(row["Employee_Code_Id"]))) {
                        headerRow.CreateCell(0).SetCellValue(System.Convert.ToString(number));
                        ++number;
                    }
                    else {
                        headerRow.CreateCell(0).SetCellValue(string.Empty);
                    }
                    headerRow.CreateCell(1).SetCellValue(System.Convert.ToString(row["Employee_Code_Id"]));
                    headerRow.CreateCell(2).SetCellValue(System.Convert.ToString(row["EmployeeName"]));
                    headerRow.CreateCell(3).SetCellValue(System.Convert.ToString(row["CategoryName"]));
                    // Appends the character '0' to the text of DefinedWorkHours, e.g. "40.0"
                    // becomes "40.00".
                    headerRow.CreateCell(4).SetCellValue((System.Convert.ToString(row["DefinedWorkHours"]) + '0'));

                    // HoursToDeduct is taken as a whole number of minutes; Convert.ToInt64 rounds
                    // a fractional value and throws on DBNull.
                    long holidaysLeave = System.Convert.ToInt64(row["HoursToDeduct"]);
                    // Formats a minute count as HH:MM, zero-padding each part to two digits, e.g.
                    // 125 -> "02:05" and 600 -> "10:00". Hours of 100 or more keep all their
                    // digits, e.g. 6000 -> "100:00".
                    String HHMM = ((1 == System.Convert.ToString(holidaysLeave / 60).Length) ? ("0" + System.Convert.ToString(holidaysLeave / 60)) : System.Convert.ToString(holidaysLeave / 60)) 
                                + ":" 
                                + ((1 == System.Convert.ToString(holidaysLeave % 60).Length) ? ("0" + System.Convert.ToString(holidaysLeave % 60)) : System.Convert.ToString(holidaysLeave % 60));
                    headerRow.CreateCell(5).SetCellValue(System.Convert.ToString(HHMM));
                    // Actual hours are written as text, exactly as the query formats them, so the
                    // cell holds a string rather than a number.
                    headerRow.CreateCell(6).SetCellValue(System.Convert.ToString(row["ActualWorkHours"]));
                    strStringText = System.Convert.ToString(row["Employee_Code_Id"]);
                    for (int j = 0; (j <= 6); ++j) {
                        headerRow.GetCell(j).CellStyle = borderStype;
                        worksheet.AutoSizeColumn(j);
                    }
                    ++iRow;
                }
            }
            else {
                // The detailed layout skips one more row than the summary before its column
                // headers.
                ++iRow;
                // Eleven cells, 0 to 10, including blank cells after each label, so each merged
                // pair below has every cell styled with borders.
                headerRow = worksheet.CreateRow(iRow);
                headerRow.CreateCell(0).SetCellValue("Sl.No");
                headerRow.CreateCell(1).SetCellValue("Employee ID");
                headerRow.CreateCell(2).SetCellValue("");
                headerRow.CreateCell(3).SetCellValue("Employee Name");
                headerRow.CreateCell(4).SetCellValue("");
                headerRow.CreateCell(5).SetCellValue("Employee Category");
                headerRow.CreateCell(6).SetCellValue("");
                headerRow.CreateCell(7).SetCellValue("Holiday / Leave Hours");
                headerRow.CreateCell(8).SetCellValue("");
                headerRow.CreateCell(9).SetCellValue("Total Worked Hours");
                headerRow.CreateCell(10).SetCellValue("");
                for (int j = 0; (j <= 10); ++j) {
                    headerRow.GetCell(j).CellStyle = headerStyle;
                }
                // Each detailed header label spans two cells, keeping columns aligned with the
                // per-day table below, which uses single cells 1-8.
                worksheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(iRow, iRow, 1, 2));
                worksheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(iRow, iRow, 3, 4));
                worksheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(iRow, iRow, 5, 6));
                worksheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(iRow, iRow, 7, 8));
                worksheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(iRow, iRow, 9, 10));
                ++iRow;
                string strStringText = string.Empty;
                // Starts at 0 because the increment comes before the write below.
                int number = 0;
                foreach (System.Data.DataRow row in dsEmp.Tables[1].Rows) {
                    headerRow = worksheet.CreateRow(iRow);
                    // Same grouping as the summary, but the number is incremented before use, so
                    // numbering starts at 1 from an initial 0.
                    if ((strStringText == string.Empty) || (strStringText != System.Convert.ToString(row["Employee_Code_ID"]))) {
                        ++number;
                        // The detailed serial is written as a numeric cell, while the summary
                        // writes it as text.
                        headerRow.CreateCell(0).SetCellValue(((double)(number)));
                    }
                    else {
                        headerRow.CreateCell(0).SetCellValue("");
                    }
                    // DataRow finds a column by name case-insensitively when no exact match
                    // exists, so Employee_Code_ID here reads the same column as Employee_Code_Id
                    // in the summary.
                    headerRow.CreateCell(1).SetCellValue(System.Convert.ToString(row["Employee_Code_ID"]));
                    headerRow.CreateCell(2).SetCellValue("");
                    headerRow.CreateCell(3).SetCellValue(System.Convert.ToString(row["EmployeeName"]));
                    headerRow.CreateCell(4).SetCellValue("");
                    headerRow.CreateCell(5).SetCellValue(System.Convert.ToString(row["CategoryName"]));
                    headerRow.CreateCell(6).SetCellValue("");
                    // The hour part uses (int)TotalHours rather than Hours, so totals of a day or
                    // more are not wrapped, e.g. 1500 minutes -> "25:00", not "01:00".
                    result = System.TimeSpan.FromMinutes(System.Convert.ToDouble(row["HoursToDeduct"]));
                    headerRow.CreateCell(7).SetCellValue(string.Format("{0:00}:{1:00}", ((int)(result.TotalHours)), result.Minutes));
                    headerRow.CreateCell(8).SetCellValue("");
                    headerRow.CreateCell(9).SetCellValue(System.Convert.ToString(row["ActualWorkHours"]));
                    headerRow.CreateCell(10).SetCellValue("");
                    strStringText = System.Convert.ToString(row["Employee_Code_ID"]);
                    // The employee row repeats the header's merges, so each value spans the same
                    // pair of columns as its label.
                    worksheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(iRow, iRow, 1, 2));
                    worksheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(iRow, iRow, 3, 4));
                    worksheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(iRow, iRow, 5, 6));
                    worksheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(iRow, iRow, 7, 8));
                    worksheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(iRow, iRow, 9, 10));
                    ++iRow;

                    // Picks this employee's day rows from Tables[0] by code. The code is quoted as
                    // a string literal in the DataTable filter expression.
                    System.Data.DataRow[] dayRows = dsEmp.Tables[0].Select(("Employee_Code_ID = \'"
                                    + (strStringText + "\'")));
                    // An employee with no day rows gets neither the per-day block nor the blank
                    // separator rows, so the next employee follows on the very next row.
                    if (dayRows.Length > 0)
                    {
                        int i = 0;
                        // The per-day header starts at column 1, which indents the day block one
                        // column under the employee row.
                        headerRow = worksheet.CreateRow(iRow);
                        headerRow.CreateCell(0).SetCellValue("");
                        headerRow.CreateCell(1).SetCellValue("Sl.No");
                        headerRow.CreateCell(2).SetCellValue("Date");
                        headerRow.CreateCell(3).SetCellValue("Day");
                        headerRow.CreateCell(4).SetCellValue("In Time");
                        headerRow.CreateCell(5).SetCellValue("Out Time");
                        headerRow.CreateCell(6).SetCellValue("Late In");
                        headerRow.CreateCell(7).SetCellValue("Early Out");
                        headerRow.CreateCell(8).SetCellValue("Working Hours");
                        ++iRow;
                        for (int j = 1; (j <= 8); ++j)
                        {
                            headerRow.GetCell(j).CellStyle = areaStyle;
                        }

                        totalLateIn = 0;
                        TotalEarlyExit = 0;
                        TotMins = 0;
                        string strWeekOrder = "";

                        // Walks the employee's day rows in the order Select returned them, writing
                        // a subtotal whenever weekOrder changes and one more after the loop.
                        for (int l = 0; l <= dayRows.Length - 1; l++)
                        {
                            // A change in weekOrder closes the previous week, so the subtotal row
                            // is written before the first day of the next week. This relies on
                            // dayRows arriving grouped by weekOrder. If they are not, a week gets
                            // split into several subtotals.
                            if ((strWeekOrder != string.Empty) && (strWeekOrder != System.Convert.ToString(dayRows[l]["weekOrder"])))
                            {
                                headerRow = worksheet.CreateRow(iRow);
                                headerRow.CreateCell(0).SetCellValue("");
                                // The label in cell 1 is merged across cells 1 to 3; cell 4 holds
                                // cumulateHrs from the week just ended and cell 5 the "Total Hours
                                // :" caption.
                                headerRow.CreateCell(1).SetCellValue("Cumulative Work Hours Per Week : ");
                                headerRow.CreateCell(2).SetCellValue("");
                                headerRow.CreateCell(3).SetCellValue("");
                                headerRow.CreateCell(4).SetCellValue(cumulateHrs);
                                headerRow.CreateCell(5).SetCellValue("Total Hours :");
                                result = System.TimeSpan.FromMinutes(totalLateIn);
                                // Totals are shown as HH:MM: for example, 75 late-in minutes give
                                // "01:15", and 2430 worked minutes are 40.5 hours, written
                                // "40:30".
                                headerRow.CreateCell(6).SetCellValue(string.Format("{0:00}:{1:00}", ((int)(result.TotalHours)), result.Minutes));
                                result = System.TimeSpan.FromMinutes(TotalEarlyExit);
                                headerRow.CreateCell(7).SetCellValue(string.Format("{0:00}:{1:00}", ((int)(result.TotalHours)), result.Minutes));
                                result = System.TimeSpan.FromMinutes(TotMins);
                                headerRow.CreateCell(8).SetCellValue(string.Format("{0:00}:{1:00}", ((int)(result.TotalHours)), result.Minutes));
                                worksheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(iRow, iRow, 1, 3));
                                for (int d = 1; (d <= 8); ++d)
                                {
                                    headerRow.GetCell(d).CellStyle = areaStyle;
                                    worksheet.AutoSizeColumn(d);
                                }
                                // The running totals and the per-week serial number restart for
                                // the next week. The totals are class fields shared across
                                // employees, so they are also reset before each employee's day
                                // rows.
                                totalLateIn = 0;
                                TotalEarlyExit = 0;
                                TotMins = 0;
                                i = 0;
                                ++iRow;
                            }
                            // i numbers the days within the current week and restarts at 1 after
                            // each subtotal.
                            i++;

                            headerRow = worksheet.CreateRow(iRow);
                            headerRow.CreateCell(0).SetCellValue("");
                            headerRow.CreateCell(1).SetCellValue(i);
                            // The Date value goes through a string and back to DateTime before
                            // being formatted in MDateFormat, so it must be text the current
                            // culture can parse.
                            headerRow.CreateCell(2).SetCellValue(System.Convert.ToDateTime(System.Convert.ToString(dayRows[l]["Date"])).ToString(System.Convert.ToString(this.Session["MDateFormat"])));
                            headerRow.CreateCell(3).SetCellValue(System.Convert.ToString(dayRows[l]["Day"]));
                            headerRow.CreateCell(4).SetCellValue(System.Convert.ToString(dayRows[l]["InTime"]));
                            headerRow.CreateCell(5).SetCellValue(System.Convert.ToString(dayRows[l]["OutTime"]));
                            headerRow.CreateCell(6).SetCellValue(System.Convert.ToString(dayRows[l]["LateIn"]));
                            headerRow.CreateCell(7).SetCellValue(System.Convert.ToString(dayRows[l]["EarlyExit"]));
                            headerRow.CreateCell(8).SetCellValue(System.Convert.ToString(dayRows[l]["WorkingHours"]));
                            totalLateIn = (totalLateIn + System.Convert.ToDouble(dayRows[l]["LateInMins"]));
                            TotalEarlyExit = (TotalEarlyExit + System.Convert.ToDouble(dayRows[l]["EarlyOutMins"]));
                            TotMins = (TotMins + System.Convert.ToDouble(dayRows[l]["TotalMinsWorked"]));
                            // The "Cumulative Work Hours Per Week" value shown in a subtotal is
                            // the DefinedWorkHours of the last day row read for that week.
                            cumulateHrs = System.Convert.ToString(dayRows[l]["DefinedWorkHours"]);
                            // Kept so the next day row can tell whether a new week has started.
                            strWeekOrder = System.Convert.ToString(dayRows[l]["weekOrder"]);
                            for (int j = 1; (j <= 8); ++j)
                            {
                                headerRow.GetCell(j).CellStyle = borderStype;
                                worksheet.AutoSizeColumn(j);

                            }
                            ++iRow;
                        }
                        // The loop only writes a subtotal when the week changes, so the last week
                        // of each employee is closed here after the loop.
                        headerRow = worksheet.CreateRow(iRow);
                        headerRow.CreateCell(0).SetCellValue("");
                        headerRow.CreateCell(1).SetCellValue("Cumulative Work Hours Per Week : ");
                        headerRow.CreateCell(2).SetCellValue("");
                        headerRow.CreateCell(3).SetCellValue("");

                        // Shows the DefinedWorkHours of the employee's final day row, as set in
                        // the loop.
                        headerRow.CreateCell(4).SetCellValue(cumulateHrs);
                        headerRow.CreateCell(5).SetCellValue("Total Hours :");


                        result = System.TimeSpan.FromMinutes(totalLateIn);
                        headerRow.CreateCell(6).SetCellValue(string.Format("{0:00}:{1:00}", ((int)(result.TotalHours)), result.Minutes));

                        result = System.TimeSpan.FromMinutes(TotalEarlyExit);
                        headerRow.CreateCell(7).SetCellValue(string.Format("{0:00}:{1:00}", ((int)(result.TotalHours)), result.Minutes));

                        result = System.TimeSpan.FromMinutes(TotMins);
                        headerRow.CreateCell(8).SetCellValue(string.Format("{0:00}:{1:00}", ((int)(result.TotalHours)), result.Minutes));
                        worksheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(iRow, iRow, 1, 3));
                        for (int d = 1; (d <= 8); ++d)
                        {
                            headerRow.GetCell(d).CellStyle = areaStyle;
                            worksheet.AutoSizeColumn(d);
                        }

                        // The second increment leaves one empty row between one employee's day
                        // block and the next employee.
                        ++iRow;
                        ++iRow;
                    }
                }
            }
            // The stream is disposed in finally even when writing the workbook fails.
            System.IO.MemoryStream output = new System.IO.MemoryStream();
            try {
                // An exception here skips the response code below and, once the finally has
                // disposed the stream, reaches btn_Export_Click's catch.
                workbook.Write(output);
                string fileName = null;
                if ((this.rbtnSummaryReport.Checked == true)) {
                    // {0:d} uses the current culture's short date, which can contain '/'. Those
                    // are replaced so the file name has no path separators.
                    fileName = string.Format("CumulativeMinimumWorkWeekHoursSummary-{0:d}.xls", System.DateTime.Now).Replace("/", "-");
                }
                else {
                    fileName = string.Format("CumulativeMinimumWorkWeekHoursDetailed-{0:d}.xls", System.DateTime.Now).Replace("/", "-");
                }
                // The vnd.ms-excel type together with the attachment disposition makes the browser
                // offer a download named fileName.
                this.Response.ContentType = "application/vnd.ms-excel";
                this.Response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}", fileName));
                // Clears any page output already buffered so only the workbook bytes are sent. The
                // Content-Type and Content-Disposition headers set above are kept.
                this.Response.Clear();
                // ToArray copies the whole buffer, so the file is sent in a single write.
                this.Response.BinaryWrite(output.ToArray());
                // Skips the remaining pipeline events without the thread abort that Response.End
                // raises.
                this.Response.Flush();
                // The page still renders after this handler returns, because CompleteRequest does
                // not stop the page lifecycle; SuppressContent keeps that markup from following
                // the workbook bytes.
                this.Response.SuppressContent = true;
                System.Web.HttpContext.Current.ApplicationInstance.CompleteRequest();
            }
            finally {
                if ((output != null)) {
                    ((System.IDisposable)(output)).Dispose();
                }
            }
        }
    }
}
