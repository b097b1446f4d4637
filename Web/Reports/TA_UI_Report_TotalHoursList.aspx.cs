/*
 * Drives the weekly work-hours list report. Every request requires a session language, reloads
 * captions and checks view rights. The first load also binds the category, type and designation
 * lists and presets the range from the session search date to today. Page_Load converts both dates
 * into fields on every request, so the View handler, which runs later in the same request, uses
 * them directly. View calls the total-hours query, shows a no-record alert when nothing comes
 * back, and otherwise writes a script that opens the report viewer. Individual users are limited
 * to their own employee code.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Resources;

public partial class Reports_TA_UI_Report_TotalHoursList : System.Web.UI.Page
{
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    HeaderInformation hdrTable = new HeaderInformation();
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Set in Page_Load when a session language exists. LoadStrings and the View handler read them
    /// after that.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;
    private string strFromdate;
    private string gstrDateFormat;
    private string strTodate;
    /// <summary>
    /// A value of 1 or more means the user may only report on themselves.
    /// </summary>
    private int intIndividualUser;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Session_ActiveLanguage"] == null)
        {
            // Without a session language the user is sent to the index page, and Response.Redirect
            // ends the request here.
            Response.Redirect("../index.aspx");
        }
        else
        {
            string pref = Session["Session_ActiveLanguage"].ToString();
            rm = new ResourceManager(pref, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Captions are reloaded on every request, postbacks included.
            LoadStrings(ci);
        }

        // Rights are checked on every request, so losing the privilege takes effect on the next
        // postback.
        UserRights();
        if (!IsPostBack)
        {
            Hidden1.Value = Session["IDateFormat"].ToString();
            BindingEmployeeCategoryandType();
            // The from date starts at the session SearchFromDate and the to date at today, both in
            // MDateFormat.
            txtFromDate.Text = System.Convert.ToDateTime(System.Convert.ToString(Session["SearchFromDate"])).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = System.Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
            FillDesignation();
            // The tooltip handler is attached only during the first load.
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);
        }

        // Checking for Individual user Mode
        intIndividualUser = objCheckUser.CheckIndividualUser(Session["UserGroupName"].ToString());
        if (intIndividualUser >= 1)
        {
            // Individual users lose the employee filter block. The View handler replaces their
            // filters with their own code.
            PlaceHolderEmployees.Controls.Clear();
            divEmployeeDetails.Visible = false;
        }

        // This runs after the date boxes hold their posted or preset text, so strFromdate and
        // strTodate are ready when btn_View_Click fires.
        gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);

        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
    }

    /// <summary>
    /// Binds designations using TitleName as text and TitleId as value. If the first table has no
    /// rows, the markup items stay. Each item gets a title tooltip.
    /// </summary>
    private void FillDesignation()
    {
        DataSet dsCommon_designation = new DataSet();
        dsCommon_designation = objEmployee.select_CommonDesignation();
        if (dsCommon_designation != null)
        {
            if (dsCommon_designation.Tables[0].Rows.Count > 0)
            {
                ddlDesignation.DataSource = dsCommon_designation;
                ddlDesignation.DataTextField = "TitleName";
                ddlDesignation.DataValueField = "TitleId";
                ddlDesignation.DataBind();
            }
            dsCommon_designation.Dispose();
            foreach (ListItem list in ddlDesignation.Items)
            {
                list.Attributes.Add("title", list.Text);
            }

        }
    }
    /// <summary>
    /// Copies each designation item's text into its title attribute just before rendering.
    /// </summary>
    private void LB_PreRender(Object sender, EventArgs e)
    {
        foreach (ListItem list in ddlDesignation.Items)
        {
            list.Attributes.Add("title", list.Text);
        }

    }

    /// <summary>
    /// Binds category and type from lookups queried with an empty argument. An empty first table
    /// leaves that list unbound, and no tooltips are added here.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet dsCategory = new DataSet();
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
        }
        DataSet dsEmpType = new DataSet();
        dsEmpType = objEmployee.SelectTypeDetailsEmployee("");
        if (dsEmpType != null)
        {
            if (dsEmpType.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = dsEmpType;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            dsEmpType.Dispose();
        }
    }

    /// <summary>
    /// Accepts the from date when it is not after today. Today is rebuilt from its MM/dd/yyyy text,
    /// so the time of day is dropped. Exceptions are swallowed, which leaves e.IsValid as it was.
    /// </summary>
    public void ValidateFromDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime nowdate, fromdate;
            TimeSpan span;
            int days;
            nowdate = (System.Convert.ToDateTime(DateTime.Today.Date.ToString("MM/dd/yyyy")));
            fromdate = DateTime.Parse(strFromdate.ToString());

            span = fromdate.Subtract(nowdate);
            days = span.Days;
            // With today the 10th, a from date of the 9th gives Days -1 and passes, while the 11th
            // gives 1 and fails.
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

        }

    }

    /// <summary>
    /// Applies the same rule to the to date: it must not be after today. Exceptions are swallowed,
    /// which leaves e.IsValid unchanged.
    /// </summary>
    public void ValidateToDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);


            DateTime nowdate, todate;
            TimeSpan span;
            int days;
            nowdate = (System.Convert.ToDateTime(DateTime.Today.Date.ToString("MM/dd/yyyy")));
            todate = DateTime.Parse(strTodate.ToString());

            span = todate.Subtract(nowdate);

            days = span.Days;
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

        }

    }

    /// <summary>
    /// Accepts the range when the to date minus the from date is 0 or more whole days, so a
    /// single-day range passes. Exceptions are swallowed, which leaves e.IsValid unchanged.
    /// </summary>
    public void CompareDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;

            strTodate = txtToDate.Text;
            gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime Todate, FromDate;
            TimeSpan span;
            int days;

            Todate = DateTime.Parse(strTodate.ToString());
            FromDate = DateTime.Parse(strFromdate.ToString());

            span = Todate.Subtract(FromDate);
            days = span.Days;
            if (days >= 0)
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

        }

    }

    protected void btn_View_Click(object sender, EventArgs e)
    {

        try
        {
            if (Page.IsValid)
            {
                int EmployeeCatagory = 0;
                int EmployeeType = 0;
                DataTable strheader = new DataTable();

                strheader = hdrTable.CreateHeader();
                strheader.TableName = "Header";
                DataRow drowHrd;
                drowHrd = strheader.NewRow();
                drowHrd["Link"] = 1;
                drowHrd["Hdr1"] = "Example Holdings";
                drowHrd["Hdr2"] = "EXAMPLE";
                drowHrd["Address1"] = "HeadOffice";
                drowHrd["Address2"] = "Example City";
                drowHrd["ReportName"] = "Early Exit Report";
                if (txtFromDate.Text != "")
                {
                    DateTime f = DateTime.Parse(strFromdate.ToString());
                    drowHrd["FromDate"] = (f.ToString("dd-MMM-yyyy"));
                }
                else
                {
                    drowHrd["FromDate"] = "";
                }
                if (txtToDate.Text != "")
                {
                    DateTime f1 = DateTime.Parse(strTodate.ToString());
                    drowHrd["ToDate"] = (f1.ToString("dd-MMM-yyyy"));
                }
                else
                {
                    drowHrd["ToDate"] = "";
                }
                strheader.Rows.Add(drowHrd);

                String strFromdat1 = "";
                String strTodat1 = "";


                if (txtFromDate.Text != "")
                {

                    strFromdat1 = strFromdate;

                }
                if (txtToDate.Text != "")
                {

                    strTodat1 = strTodate;
                }
                // A value of 0 means no category filter, and any other value passes through
                // unchanged. The type filter below follows the same rule.
                if (System.Convert.ToInt32(ddlEmpCatagory.SelectedValue) != 0)
                {
                    EmployeeCatagory = System.Convert.ToInt32(ddlEmpCatagory.SelectedValue);
                }
                else
                {
                    EmployeeCatagory = 0;
                }
                if (System.Convert.ToInt32(ddlEmpType.SelectedValue) != 0)
                {
                    EmployeeType = System.Convert.ToInt32(ddlEmpType.SelectedValue);
                }
                else
                {
                    EmployeeType = 0;
                }


                DataSet Dsheader = new DataSet();
                string EmpId = "";
                EmpId = txtEmpId.Text.ToString().Trim();
                // The name is trimmed and its single quotes are doubled, so O'Neil becomes
                // O''Neil.
                string strEmpName = txtEmployeeName.Text.Trim().Replace("'", "''");
                string empnode = rptcommon.getNodes(System.Convert.ToInt16(Session["parentLevelId"]), System.Convert.ToString(Session["LevelRights"]));
                // For individual users, the name and level filters are cleared and their session
                // employee code replaces the typed id.
                if (intIndividualUser >= 1)
                {
                    strEmpName = System.String.Empty;
                    empnode = System.String.Empty;
                    EmpId = System.Convert.ToString(Session["EmployeeCodeId"]);
                }


                string EmpAutoId = "0";
                // EmpAutoId stays "0" when ReportsBasedOn is missing or "False". Otherwise it
                // takes the session EmpAutoID, which is passed through Convert.ToInt64.
                if (Session["ReportsBasedOn"] != null)
                {
                    if (Session["ReportsBasedOn"].ToString() == "False")
                    {
                        EmpAutoId = "0";
                    }
                    else
                    {
                        EmpAutoId = System.Convert.ToString(Session["EmpAutoID"]);
                    }
                }

                // The minimum hours are passed as typed, as text.
                string MinWorkHours = txtMinWorkHours.Text.Trim();

                // BreakLate is "0" when the total-late option is checked and "1" otherwise.
                string breakLate = rbtnTotalLate.Checked == true ? "0" : "1";

                Dsheader = rptEmp.SelectTotalHrsList_Angler(MinWorkHours, strFromdat1, strTodat1, EmpId, strEmpName, empnode, EmployeeCatagory, EmployeeType, Session["UserGroupName"].ToString(), System.Convert.ToString(Session["GradeLevel"]), System.Convert.ToInt64(EmpAutoId), breakLate, System.Convert.ToInt16(Session["parentLevelId"]), System.Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue);

                // The result is looked up as the table named Table. A missing table or zero rows
                // shows the no-record alert and returns without opening the viewer.
                if (Dsheader.Tables["Table"] == null || Dsheader.Tables["Table"].Rows.Count == 0)
                {
                    //report not exists
                    string strScript;
                    strScript = "<script language='javascript'>";

                    strScript = strScript + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');";
                    strScript += "</script>";
                    RegisterStartupScript("Display Message", strScript);
                    return;
                }

                string sRptType = string.Empty;
                // The summary option selects SummaryReport, and any other choice selects
                // DetailedReport.
                if (rbtnSummaryReport.Checked)
                {
                    sRptType = "SummaryReport";
                }
                else
                {
                    sRptType = "DetailedReport";
                }
                String strRptName = "WeeklyWorkHours";

                string strRedirect = "";

                strRedirect += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                strRedirect += "<meta http-equiv='X-UA-Compatible' content='IE=document.documentMode;' />";
                strRedirect += "<script language='javascript'>";
                // Text values pass through UrlParam, while numeric values are appended directly.
                // The popup opens at 1000 by 600 with scrollbars.
                strRedirect = strRedirect + "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=" + UrlParam(strRptName) + "&dtFrom=" + UrlParam(strFromdat1) + "&dtTo=" + UrlParam(strTodat1) +
                    "&empid=" + UrlParam(EmpId) + "&EmpName=" + UrlParam(strEmpName) + "&ParentLevelId=" + System.Convert.ToInt16(Session["parentLevelId"]) +
                    "&EmpCategory=" + System.Convert.ToString(EmployeeCatagory) + "&EmpType=" + System.Convert.ToString(EmployeeType) +
                    "&UserGroupName=" + UrlParam(System.Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + UrlParam(System.Convert.ToString(Session["GradeLevel"])) +
                    "&MinWorkHours=" + UrlParam(MinWorkHours) + "&ReportType=" + UrlParam(sRptType) + "&BreakLate=" + UrlParam(breakLate) + "&Designation=" + System.Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + UrlParam(ddlGender.SelectedValue)
                    + "','','left=10px, top=60px, width=1000px, height=600px,scrollbars=yes, status=no, resizable=yes');";

                strRedirect += "</script>";

                Response.Write(strRedirect);

            }
        }
        catch (Exception Ex)
        {

            // The exception goes to the trace listeners, and the user sees only a generic alert.
            System.Diagnostics.Trace.TraceError(Ex.ToString());
            Page.RegisterStartupScript("AlertReportError", "<script>alert('Unable to open the report.');</script>");
        }
    }



    /// <summary>
    /// URL-encodes the value and then escapes it for a JavaScript string, because it is placed
    /// inside the single-quoted window.open argument. For example, a b&amp;c becomes a+b%26c.
    /// </summary>
    private static string UrlParam(string value)
    {
        return HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(value));
    }

    /// <summary>
    /// Sets the localised captions. The gender items 0 to 2 and designation item 0 are written by
    /// position, so those items must already exist in the lists.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        btn_View.Text = rm.GetString("btn_View", ci);
        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);
    }

    /// <summary>
    /// Reads the view privilege for entry 74 of the session user group. If there is no row, the
    /// user is redirected to the landing page. A null flag or a flag of 1 shows View, and any other
    /// value hides it.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(74, System.Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || System.Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                btn_View.Visible = true;
            }
            else
            {
                btn_View.Visible = false;
            }
        }
        else
        {
            Response.Redirect("ReportsLandingPage.aspx");
        }
    }
}
