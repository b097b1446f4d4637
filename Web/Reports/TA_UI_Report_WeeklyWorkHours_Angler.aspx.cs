/*
 * Builds the filter form for a weekly work-hours report and, on View, writes a script that opens
 * the report viewer page in a new window with the filters in its query string. Page_Load runs on
 * every request: it loads localized labels, checks view rights and, on first load only, fills the
 * lists and defaults the dates to this week's Monday and Saturday. It then converts the entered
 * dates into strFromdate and strTodate, which the server validators and btn_View_Click read later
 * in the same request. Users flagged as individual get the employee filters hidden and are
 * reported on by their own session employee code.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Resources;
using System.Globalization;
using System.Data.OleDb;
using System.Web.SessionState;

public class Reports_TA_UI_Report_WeeklyWorkHours_Angler : Base.BasePage, IRequiresSessionState
{
    protected Label lblWeeklyWorkHours;
    protected SiteMapPath site;
    protected HtmlGenericControl conHeader;
    protected Label lblFilter;
    protected HiddenField Hidden1;
    protected Label lblEmployeeName;
    protected TextBox txtEmployeeName;
    protected Label lblEmployeeId;
    protected TextBox txtEmployeeId;
    protected Label lblEmpCategory;
    protected DropDownList ddlEmpCatagory;
    protected Label lblEmpType;
    protected DropDownList ddlEmpType;
    protected HtmlGenericControl divEmployeeDetails;
    protected Label lblTimePeriod;
    protected Label lblFrom;
    protected TextBox txtFromDate;
    protected RequiredFieldValidator reqFromDate;
    protected Label lblTo;
    protected TextBox txtToDate;
    protected CustomValidator cus_ComToDate;
    protected RequiredFieldValidator reqToDate;
    protected Label lblShift;
    protected DropDownList ddlShift;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected Label lblReportType;
    protected RadioButton rbtnSummaryReport;
    protected RadioButton rbtnDetailedReport;
    protected Label lblEmpSwipe;
    protected TextBox txtSwipeCard;
    protected UserControls_TA_uc_OrganizationLevels ucOrganizationLevel;
    protected PlaceHolder PlaceHolderLateEntry;
    protected UpdatePanel upOrgLevel;
    protected LinkButton btn_View;
    protected ValidationSummary ValidationSummary1;

    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    HeaderInformation hdrTable = new HeaderInformation();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    cls_Common objCommon = new cls_Common();
    string dtFrom = "";
    string dtTo = "";
    string EmployeeId = "";
    string gStrLevel = string.Empty;
    string ParenetLevelid = string.Empty;
    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)this.Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }
    ResourceManager rm;
    CultureInfo ci;
    string gstrDateFormat = "";
    string strFromdate;
    string strTodate;
    int intIndividualUser;
    /// <summary>
    /// Order matters here: rm must be created before LoadStrings uses it, and the date conversion
    /// at the end must run before the validators and the click handler, which fire after Page_Load.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!this.Page.IsPostBack)
        {
            // Uses the same 160 that UserRights passes to checkRights.
            objCommon.menu("Shift", "160");
            this.Hidden1.Value = this.Session["IDateFormat"].ToString();
            this.CheckPages(0);
        }
        string strCurlang;
        strCurlang = this.Session["Session_ActiveLanguage"].ToString();
        // The resource base name is the session's active language, looked up in the
        // App_GlobalResources assembly; LoadStrings reads every label from it.
        rm = new ResourceManager(strCurlang, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        this.site.SiteMapProvider = Convert.ToString(this.Session["SiteMapProvider"]);


        this.LoadStrings(ci);

        // If the rights query returns no row, this redirects to the landing page and the rest of
        // the load does not run.
        this.UserRights();
        if (!IsPostBack)
        {
            BindingEmployeeCategoryandType();
            string day; ;
            DateTime dt = System.DateTime.Now;
            day = Convert.ToString(dt.Date.DayOfWeek).ToLower();
            // Offset back to this week's Monday: Wednesday gives -2, Friday gives -4. Any day not
            // named, Saturday or Sunday, falls through to -5.
            double val = day.Contains("monday") ? 0 : day.Contains("tuesday") ? -1 : day.Contains("wednesday") ? -2 : day.Contains("thursday") ? -3 : day.Contains("friday") ? -4 : -5;

            this.txtFromDate.Text = System.DateTime.Now.Date.AddDays(val).ToString(Convert.ToString(this.Session["MDateFormat"]));
            // To date is the Monday plus 5 days, the Saturday, which matches what ValidateToDate
            // and CompareDate require.
            this.txtToDate.Text = System.DateTime.Now.Date.AddDays(val+5).ToString(Convert.ToString(this.Session["MDateFormat"]));
            // fillShift adds an "All" item with value 0, so the shift list always has at least one
            // entry.
            fillShift();
        }

        intIndividualUser = objCheckUser.CheckIndividualUser(this.Session["UserGroupName"].ToString());

        // Individual users lose the employee name, id, category, type and swipe-card filters, so
        // btn_View_Click takes their employee from the session instead.
        if (intIndividualUser >= 1)
        {
            PlaceHolderLateEntry.Controls.Clear();
            divEmployeeDetails.Visible = false;
            lblEmpSwipe.Visible = false;
            txtSwipeCard.Visible = false;

        }
        gstrDateFormat = Convert.ToString(this.Session["MDateFormat"]);
        strFromdate = this.txtFromDate.Text;
        // Recomputed on every postback from the current text so validators see what the user just
        // entered; if the result cannot be parsed, the validators' catch blocks mark the field
        // invalid.
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

        strTodate = this.txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);     
 
    }


    protected void btn_View_Click(object sender, EventArgs e)
    {
        int gCatg = 0;
        int gType = 0;
        string sEmpId = string.Empty, sEmpNm = string.Empty, sSwtCard = string.Empty;
        try
        {

            if (Page.IsValid)
            {
                // A selected value of 0 leaves the filter at 0; a non-numeric value throws and
                // ends in the catch below.
                if (Convert.ToInt32(this.ddlEmpCatagory.SelectedValue) != 0)
                {
                    gCatg = Convert.ToInt32(this.ddlEmpCatagory.SelectedValue);
                }
                if (Convert.ToInt32(this.ddlEmpType.SelectedValue) != 0)
                {
                    gType = Convert.ToInt32(this.ddlEmpType.SelectedValue);
                }
                // dtFrom and dtTo stay empty strings if the boxes are blank; the required-field
                // validators normally stop that case before here.
                if (this.txtFromDate.Text != "")
                {
                    dtFrom = strFromdate;
                }
                if (this.txtToDate.Text != "")
                {
                    dtTo = strTodate;
                }

                DataSet ds = new DataSet();
                // For individual users gStrLevel is never set and stays empty, so the report gets
                // no level filter.
                if (intIndividualUser >= 1)
                {
                    sEmpId = Convert.ToString(this.Session["EmployeeCodeId"]);
                    EmployeeId = Convert.ToString(this.Session["EmployeeCodeId"]);
                }
                else
                {
                    sEmpId = this.txtEmployeeId.Text.Trim().ToString();
                    EmployeeId = this.txtEmployeeId.Text.Trim().ToString();
                    sEmpNm = this.txtEmployeeName.Text;
                    // Single quotes in the swipe card are doubled before the value is sent on.
                    sSwtCard = this.txtSwipeCard.Text.Trim().ToString().Replace("'", "''");
                    // Builds the level string from the session's parent level id and level rights;
                    // it is also stored in Session["LateInsLevel"] below.
                    gStrLevel = rptcommon.getNodes(Convert.ToInt16(this.Session["parentLevelId"]), Convert.ToString(this.Session["LevelRights"]));
                }
                int shiftId = 0;
                shiftId = Convert.ToInt16(this.ddlShift.SelectedValue);
                this.Session["LateInsLevel"] = gStrLevel;
                string teamEmpid;
                teamEmpid = string.Empty;
                if (this.Session["ReportsBasedOn"] != null && this.Session["ReportsBasedOn"].ToString() != "False")
                {
                   teamEmpid = this.Session["EmpAutoID"].ToString();
                } 

                // Detailed is chosen whenever the summary radio button is not checked.
                string gStrReportType = rbtnSummaryReport.Checked == true ? "SummaryReport" : "DetailedReport";
                string gReportName = "WeeklyWorkHours_Angler";
                string gStrCategory = gCatg.ToString();
                string gStrType = gType.ToString();
                string s = "";

                s += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                s += "<meta http-equiv='X-UA-Compatible' content='IE=document.documentMode;' />";

                s += "<script language='javascript'>";
                // Free-text values are escaped with Uri.EscapeDataString; category, type, parent
                // level id and shift are integers and go in as they are. The empty second argument
                // lets the browser open an unnamed window at the given size.
                s += "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=" + gReportName + "&dtFrom=" + Uri.EscapeDataString(dtFrom ?? string.Empty) + "&dtTo=" + Uri.EscapeDataString(dtTo ?? string.Empty) + "&empid=" + Uri.EscapeDataString(sEmpId) + "&EmpName=" + Uri.EscapeDataString(sEmpNm) + "&Level=" + Uri.EscapeDataString(gStrLevel ?? string.Empty) + "&EmpCategory=" + gStrCategory + "&EmpType=" + gStrType + "&ParentLevelId=" + Convert.ToInt16(this.Session["parentLevelId"]) + "&SwipeCard=" + Uri.EscapeDataString(sSwtCard) + "&shft=" + shiftId +"&ReportType="+ gStrReportType + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                s += "</script>";


                // Written straight to the response, so the script lands ahead of the page's normal
                // rendered output and runs when the browser loads the page.
                Response.Write(s);
            }
        }
        catch (Exception ex)
        {
            // Any failure, including a bad number conversion above, is traced and shown as one
            // generic message.
            System.Diagnostics.Trace.TraceError(ex.ToString());
            Message("Unable to open the report.");

        }
    }

    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        // Starts invalid so a parse failure in the try leaves the validator failing.
        e.IsValid = false;
        try
        {
            DateTime d = Convert.ToDateTime(System.DateTime.Today.Date);
            DateTime d1 = DateTime.Parse(strFromdate);
            // Days is negative or zero for a date up to today; a From date two days ago that is a
            // Monday gives -2 and passes.
            var days = d1.Subtract(d);
            // The from date passes only if it is not after today and is a Monday.
            e.IsValid = days.Days <= 0 && d1.DayOfWeek == DayOfWeek.Monday;
            if (!e.IsValid)
            {
                // A future date gets the general message; a past or current non-Monday gets the
                // Monday message.
                if (days.Days > 0)
                    Message("Enter Valid From Date");
                else
                    Message("Select Monday in From Date");
            }   
        }
        catch
        {
            Message("Enter Valid From Date");
        }
    }
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
        e.IsValid = false;
        try
        {
             DateTime d = Convert.ToDateTime(System.DateTime.Today.Date);
            DateTime d1 = DateTime.Parse(strTodate); ;
            var days = d1.Subtract(d);
            // Only the weekday is checked here, so a future Saturday passes; the week link to the
            // From date is left to CompareDate.
            e.IsValid = d1.DayOfWeek == DayOfWeek.Saturday;
            if (!e.IsValid)
            {
                if (days.Days > 0)
                    Message("Enter Valid To Date");
                else
                    Message("Select Saturday in To Date");
            }  
        }
        catch
        {
            Message("Enter Valid To Date");
        }
    }

    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        e.IsValid = false;
        try
        {
        DateTime d1 = DateTime.Parse(strTodate); 
        DateTime d = DateTime.Parse(strFromdate);
        var days = d1.Subtract(d);
        // Monday to the Saturday of the same week is exactly 5 days; picking the following week's
        // Saturday gives 12 and fails.
        e.IsValid = days.Days == 5;
        if (!e.IsValid)
        {
            Message("Select saturday in the same week");
        }
        }
        catch
        {
            Message("Select saturday in the same week");
        }
    }

    /// <summary>
    /// Each list is bound only when its query returns rows; otherwise it keeps whatever items the
    /// markup declares. Both queries are called with an empty filter string.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet ds_Category = new DataSet();

        ds_Category = objEmployee.SelectCategoryDetailsEmployee("");

        if (ds_Category != null)
        {
            if (ds_Category.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = ds_Category;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            ds_Category.Dispose();
        }
        DataSet ds_Type = new DataSet();
        ds_Type = objEmployee.SelectTypeDetailsEmployee("");
        if (ds_Type != null)
        {
            if (ds_Type.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = ds_Type;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            ds_Type.Dispose();
        }

    }
    /// <summary>
    /// Binds the shifts visible to the session's user group and level rights, then puts "All" with
    /// value 0 first; btn_View_Click passes that 0 on as the shift id.
    /// </summary>
    public void fillShift()
    {
        ShiftEvenData shift = new ShiftEvenData();
        DataSet shiftDB = new DataSet();

        shiftDB = shift.SelectShift(this.Session["UserGroupName"].ToString(), Convert.ToString(this.Session["LevelRights"]), 0);
        if (shiftDB.Tables[0].Rows.Count > 0)
        {
            ddlShift.DataSource = shiftDB;
            ddlShift.DataTextField = "Shift_Name";
            ddlShift.DataValueField = "Shift_Id";
            ddlShift.DataBind();

        }
        ListItem li = new ListItem();
        li.Value = "0";
        li.Text = "All";
        ddlShift.Items.Insert(0, li);
    }
    /// <summary>
    /// Runs on every request, including postbacks, so labels follow the session language even when
    /// it changes between requests.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        // The button text gets two non-breaking spaces in front of the resource string.
        this.btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        this.lblWeeklyWorkHours.Text = rm.GetString("Menu_Reports_WeeklyWorkHoursLabel", ci);
        this.lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);
        this.lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        this.lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        this.lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        this.lblEmpType.Text = rm.GetString("Master_Type", ci);
        this.lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        this.lblFrom.Text = rm.GetString("email_FromDate", ci);
        this.lblTo.Text = rm.GetString("email_ToDate", ci);
        this.lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci); 

    }
    /// <summary>
    /// Reads the view privilege for menu id 160 and the session's user group; a null or 1 shows the
    /// View button, any other value hides it.
    /// </summary>
    private void UserRights()
    {

        this.ds_Checkuser = this.objCheckUser.checkRights(160, Convert.ToInt32(this.Session["userGroup_Id"]), "viewPrv");

        if (this.ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (this.ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(this.ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {

                this.btn_View.Visible = true;

            }
            else
                this.btn_View.Visible = false;
        }
        else
        {
            // No rights row means the group has no entry for this page, so the user is sent back
            // to the reports landing page.
            Response.Redirect("ReportsLandingPage.aspx");
            return;
        }

    }
}
