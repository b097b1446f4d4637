/*
 * Serves a worked-days attendance report page. On every request it loads the culture resources,
 * localizes the labels and validator messages, and converts the From and To text boxes into
 * strFromdate and strTodate using the session date format. On the first request it also fills the
 * category, type and designation lists and presets the range from the start of the current month
 * to today. Page_Load runs before validation and click events, so the three server validators and
 * both button handlers read the converted dates. btn_View_Click opens a report viewer window with
 * the filters in its query string, while Button1_Click fetches the rows itself and streams them
 * back as an HTML table that Excel can open.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;
using System.Resources;
using System.Globalization;
using System.Threading;



public partial class Reports_TA_UI_Report_WorkedDays : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Rebuilt on every request in Page_Load from the session language, then used by LoadStrings
    /// and the no-record alert in Button1_Click.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    HeaderInformation hdrTable = new HeaderInformation();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    cls_Common objCommon = new cls_Common();
    /// <summary>
    /// Stay empty unless the matching text box has text; the click handlers then copy in the
    /// converted date strings.
    /// </summary>
    string dtFrom = "";
    string dtTo = "";
    string EmployeeId = "";
    string gstrDateFormat;
    string gStrLevel = string.Empty;
    string ParenetLevelid = string.Empty;
    /// <summary>
    /// Converted copies of the From and To text boxes, set at the end of every Page_Load so
    /// validators and handlers on a postback read the posted values.
    /// </summary>
    string strFromdate;
    string strTodate;
    /// <summary>
    /// When it is 1 or more, both handlers take the employee from the session and skip the name,
    /// swipe card and level filters; as a field it starts at 0.
    /// </summary>
    int intIndividualUser;

    /// <summary>
    /// Runs on every request; the order matters because later events depend on rm, ci and the
    /// converted dates it sets.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {

        base.Page_Load(sender, e);
        if (!Page.IsPostBack)
        {

            CheckPages(0);
            
            objCommon.menu("Attendance Reports", "184");
        }
        // The session language string is used as the resource base name, so a missing session
        // entry throws here before anything is rendered.
        var sStrDateFormat =Session["Session_ActiveLanguage"].ToString();
        rm = new ResourceManager(sStrDateFormat, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // On the first request this runs before the lists are bound, so index 0 of each drop-down
        // must already exist from the page markup or LoadStrings throws.
        this.LoadStrings(ci);
        string Message = "";

        // Hands localized alert texts to client script functions so client-side checks show
        // messages in the active language; the key means the block is emitted once per page.
        Message += "<script language='javascript'>";

        Message += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        Message += "SetAlertMessages('" + rm.GetString("Alert_SelectDuration", ci) + "');";

        Message += "</script>";

        Page.RegisterStartupScript("SetAlertMessages", Message);

if (!Page.IsPostBack)
        {
            hdndate.Value = Convert.ToString(Session["IDateFormat"]);

            BindingEmployeeCategoryandType();
            FillDesignation();
            // ListItem attributes are not kept in view state, so the title tooltips are added
            // again just before rendering.
            ddlDesignation.PreRender += new EventHandler(this.LB_PreRender);
            // Both defaults are parsed to DateTime and re-rendered in the session display format
            // so they match what DateConvertion expects on the next postback.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());

        }
        // Converts the display-format text into the form DateTime.Parse reads in the validators
        // and handlers.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);


        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

    }

    /// <summary>
    /// Binds designations with TitleName as text and TitleId as value; when the call returns null
    /// the list keeps only its markup items.
    /// </summary>
    private void FillDesignation()
    {
        DataSet dsDesignation = new DataSet();
        dsDesignation = objEmployee.select_CommonDesignation();
        if (dsDesignation != null)
        {
            // Tables[0] must exist; an empty table skips binding but still runs the tooltip loop
            // over the existing items.
            if (dsDesignation.Tables[0].Rows.Count > 0)
            {
                ddlDesignation.DataSource = dsDesignation;
                ddlDesignation.DataTextField = "TitleName";
                ddlDesignation.DataValueField = "TitleId";
                ddlDesignation.DataBind();

               
            }
            // Binding has already copied text and values into ListItems, so the list does not
            // depend on the disposed set.
            dsDesignation.Dispose();
            // Sets each option's title so long names show in full on hover.
            foreach (ListItem item in ddlDesignation.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
    }

    /// <summary>
    /// Fills the category and type lists the same way, each with its own null and empty-table
    /// checks, so one empty source does not stop the other list from binding.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet dsEmp = new DataSet();
        dsEmp = objEmployee.SelectCategoryDetailsEmployee("");
        if (dsEmp != null)
        {
            if (dsEmp.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = dsEmp;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();



            }
            dsEmp.Dispose();
            foreach (ListItem item in ddlEmpCatagory.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }


        DataSet dsRel = new DataSet();
        dsRel = objEmployee.SelectTypeDetailsEmployee("");

        if (dsRel != null)
        {
            if (dsRel.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = dsRel;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();

            }
            dsRel.Dispose();
            foreach (ListItem item in ddlEmpType.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }


    }
    /// <summary>
    /// Assumes fixed item positions: index 0 in each list, and indexes 0 to 2 in the gender list
    /// for both, male and female.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblPayrollReport.Text = rm.GetString("Menu_Reports_WorkedDays", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);
        reqFromDate.ErrorMessage = rm.GetString("Alert_PleaseselectFromDate", ci);
        reqToDate.ErrorMessage = rm.GetString("Alert_PleaseselectToDate", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);

    }
    #region Check User Rights to View and Export

    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(184, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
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

    #endregion
    private void LB_PreRender(object sender, EventArgs e)
    {
        foreach (ListItem item in ddlDesignation.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }
    /// <summary>
    /// Starts invalid so that a parse failure also fails the check. DayOfWeek.ToString gives the
    /// English enum name in any culture, so a Sunday date yields "Sunday", is rejected, and the
    /// Monday message is shown.
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        e.IsValid = false;
        try
        {
            DateTime weeksdate = DateTime.Parse(strFromdate);
            e.IsValid = weeksdate.DayOfWeek.ToString() == "Monday" ? true : false;
            if (!e.IsValid) { Message("Select Monday in From Date"); }
        }
        catch
        {
            Message("Enter Valid From Date");
        }
    }
    /// <summary>
    /// Same pattern as ValidateFromDate, but only a Saturday passes.
    /// </summary>
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
        e.IsValid = false;
        try
        {
            DateTime weeksdate = DateTime.Parse(strTodate);
            e.IsValid = weeksdate.DayOfWeek.ToString() == "Saturday" ? true : false;
            if (!e.IsValid) { Message("Select Saturday in To Date"); }
        }
        catch
        {
            Message("Enter Valid To Date");
        }
    }

    /// <summary>
    /// fday holds the To date and tday the From date, so remdays is To minus From: equal dates give
    /// 0 and pass, while a From date after the To date gives a negative count and fails.
    /// </summary>
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        e.IsValid = false;
        try
        {
            DateTime fday = DateTime.Parse(strTodate);
            DateTime tday = DateTime.Parse(strFromdate);
            TimeSpan t3 = fday.Subtract(tday);
            int remdays = t3.Days;
            if (remdays >= 0)
            {
                e.IsValid = true; ;
            }
            if (!e.IsValid) { Message("To date should be greater than From date"); };
        }
        catch { Message("Select saturday in To date"); }
    }
    /// <summary>
    /// Builds the filter set and opens the report viewer in a new window instead of rendering data
    /// here.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        int EmpCategory = 0;
        int EmpType = 0;
        string EmpName = string.Empty;
        string EmpSwipe = string.Empty;
        string EmpId = string.Empty;
        string sr = string.Empty;

        try
        {
            if (Page.IsValid)
            {
                // A selected value of 0 means no filter and leaves the variable at 0; a
                // non-numeric value throws and lands in the catch below.
                if (Convert.ToInt32(ddlEmpCatagory.SelectedValue) != 0)
                {
                    EmpCategory = Convert.ToInt32(ddlEmpCatagory.SelectedValue);
                }
                if (Convert.ToInt32(ddlEmpType.SelectedValue) != 0)
                {
                    EmpType = Convert.ToInt32(ddlEmpType.SelectedValue);
                }
                if (txtFromDate.Text != "")
                {
                    dtFrom = strFromdate;
                }
                if (txtToDate.Text != "")
                {
                    dtTo = strTodate;
                }

                // Individual users are limited to their own employee code from the session, and
                // the level filter stays empty.
                if (intIndividualUser >= 1)
                {
                    EmpId = Convert.ToString(Session["EmployeeCodeId"]);
                    EmployeeId = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    EmpId = txtEmployeeId.Text.Trim().ToString();
                    EmployeeId = txtEmployeeId.Text.Trim().ToString();
                    // Single quotes are doubled and each space becomes %, the SQL LIKE wildcard,
                    // so "Ann Lee" is sent as "Ann%Lee".
                    EmpName = txtEmployeeName.Text.Replace("'", "''").Replace(' ', '%');
                    EmpSwipe = txtSwipeCard.Text.Trim().ToString().Replace("'", "''");
                    // The level string built from the session parent level and rights is passed on
                    // as Level and kept in the session as LateInsLevel.
                    sr = rptcommon.getNodes(Convert.ToInt32(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                    gStrLevel = sr;
                }
                // TimeSpan.Days counts whole days. A Monday to the Saturday four weeks later gives
                // 33 days and passes, while one five weeks later gives 40 days and is rejected by
                // the 35-day limit.
                DateTime d1 = DateTime.Parse(strTodate);
                DateTime d2 = DateTime.Parse(strFromdate);
                TimeSpan t3 = d1.Subtract(d2);
                int remdays = t3.Days;
                if (remdays > 35)
                {
                    base.Message("Select Valid From and Todate");
                    return;
                }

                Session["LateInsLevel"] = sr;
                var payrollduration = 0;
                var reportname = "ForPayroll";
                var empcategory = Convert.ToString(EmpCategory);
                var emptype = Convert.ToString(EmpType);
                string Message = "";

                Message += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                Message += "<meta http-equiv='X-UA-Compatible' content='IE=document.documentMode;' />";
                Message += "<script language='javascript'>";

                // Free-text values are URL-encoded so spaces, % and quotes survive the query
                // string; category, type and parent level are integers and go in as they are.
                // ReportType is always 0 and ReportName is "ForPayroll".
                Message += "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=" + reportname + "&dtFrom=" + HttpUtility.UrlEncode(dtFrom) + "&dtTo=" + HttpUtility.UrlEncode(dtTo) + "&empid=" + HttpUtility.UrlEncode(EmpId) + "&EmpName=" + HttpUtility.UrlEncode(EmpName) + "&Level=" + HttpUtility.UrlEncode(sr) + "&EmpCategory=" + empcategory + "&EmpType=" + emptype + "&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString()  + "&SwipeCard=" + HttpUtility.UrlEncode(EmpSwipe) + "&ReportType=" + payrollduration + "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                Message += "</script>";
                // Written straight into the response, so the script comes before the page markup
                // and runs as the page loads.
                Response.Write(Message);
            }
        }
        catch (Exception ex)
        {

            // The exception text is HTML-encoded and written into the page rather than raised.
            Response.Write(HttpUtility.HtmlEncode(ex.ToString()));
        }
    }

    /// <summary>
    /// Repeats the filter and 35-day checks of btn_View_Click step for step, so a change to one
    /// handler needs the same change here.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        int EmpCategory = 0;
        int EmpType = 0;
        string EmpName = string.Empty;
        string EmpSwipe = string.Empty;
        string EmpId = string.Empty;
        string sr = string.Empty;
        try
        {
            if (Page.IsValid)
            {
                if (Convert.ToInt32(ddlEmpCatagory.SelectedValue) != 0)
                {
                    EmpCategory = Convert.ToInt32(ddlEmpCatagory.SelectedValue);
                }
                if (Convert.ToInt32(ddlEmpType.SelectedValue) != 0)
                {
                    EmpType = Convert.ToInt32(ddlEmpType.SelectedValue);
                }
                if (txtFromDate.Text != "")
                {
                    dtFrom = strFromdate;
                }
                if (txtToDate.Text != "")
                {
                    dtTo = strTodate;
                }

                if (intIndividualUser >= 1)
                {
                    EmpId = Convert.ToString(Session["EmployeeCodeId"]);
                    EmployeeId = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    EmpId = txtEmployeeId.Text.Trim().ToString();
                    EmployeeId = txtEmployeeId.Text.Trim().ToString();
                    EmpName = txtEmployeeName.Text.Replace("'", "''").Replace(' ', '%');
                    EmpSwipe = txtSwipeCard.Text.Trim().ToString().Replace("'", "''");
                    sr = rptcommon.getNodes(Convert.ToInt32(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                    gStrLevel = sr;
                }
                DateTime d1 = DateTime.Parse(strTodate);
                DateTime d2 = DateTime.Parse(strFromdate);
                TimeSpan t3 = d1.Subtract(d2);
                int remdays = t3.Days;
                if (remdays > 35)
                {
                    base.Message("Select Valid From and Todate");
                    return;
                }

                Session["LateInsLevel"] = sr;
                string Message = "";

                DataSet dsWorkedDays = new DataSet();
                // Uses the same filters as the viewer link, plus the session group name, grade
                // level, designation and gender; 0 is passed in the slot where the viewer link
                // sends ReportType.
                dsWorkedDays = rptEmp.SelectWorkedDaysDetailsWithDeviationsExport_Angler(EmpId, sr, dtFrom, dtTo, EmpName, EmpCategory, EmpType, Session["UserGroupName"].ToString(), Convert.ToString(Session["GradeLevel"]), EmpSwipe, 0, Convert.ToInt32(ddlDesignation.SelectedValue), Convert.ToInt32(Session["parentLevelId"]), ddlGender.SelectedValue);

                // Tables[0] must exist; only a non-empty result starts the file download.
                if (dsWorkedDays.Tables[0].Rows.Count > 0)
                {
                    // The Office namespaces and conditional XML block let Excel open this HTML as
                    // a worksheet; br is kept inside the same cell.
                    Message += "<HTML xmlns:x='urn:schemas-microsoft-com:office:excel'>";
                    Message += "<HEAD><meta charset='utf-8'><style type=\"text/css\">  <!--table";
                    Message += "  @page {mso-header-data:'&CMultiplication Table\\000ADate\\: &D\\000APage &P';mso-page-orientation:landscape;}";
                    Message += "br{mso-data-placement:same-cell;}";
                    Message += ".td{mso-width-source:auto;}";
                    Message += "--></style>";
                    Message += "<!--[if gte mso 9]><xml><x:ExcelWorkbook><x:ExcelWorksheets><x:ExcelWorksheet>";
                    Message += "<x:Name></x:Name><x:WorksheetOptions><x:Print><x:ValidPrinterInfo/>";
                    Message += "</x:Print></x:WorksheetOptions></x:ExcelWorksheet></x:ExcelWorksheets></x:ExcelWorkbook>";
                    Message += "</xml><![endif]--></HEAD><body><table border=\"1\"><tr>";

                    dsWorkedDays.Tables[0].TableName = "Sheet 1";
                    DataTable dt2 = dsWorkedDays.Tables[0];
                    dt2.TableName = "Sheet 1";
                    // The file name is built from the raw text box values, so it follows the
                    // display date format.
                    string attachment = "attachment; filename=Payroll_" + txtFromDate.Text + "_" + txtToDate.Text + ".xls";
                    // Drops any buffered page output so the download holds only the table.
                    Response.ClearContent();
                    Response.AddHeader("content-disposition", attachment);

                    Response.ContentType = "application/vnd.ms-excel";

                    Response.Write(Message);
                    // First row is the column names; each data row follows, closed with
                    // "</tr><tr>", so the final "</tr>" closes an empty trailing row.
                    foreach (DataColumn dc in dt2.Columns)
                    {
                        
                        Response.Write("<td>" + dc.ColumnName + "</td>");
                    }
                    Response.Write("</tr><tr>");

                    foreach (DataRow dr in dt2.Rows)
                    {

                        for (int j = 0; j < dt2.Columns.Count; j++)
                        {
                            // Values are written with ToString and no formatting, so dates and
                            // numbers appear in the server culture.
                            Response.Write("<td>" + dr[j].ToString() + "</td>");

                        }
                        Response.Write("</tr><tr>");
                    }
                    Response.Write("</tr></BODY></HTML>");
                    // Ends the response so no page markup is appended to the file; it works by
                    // raising ThreadAbortException, which the runtime raises again after any
                    // catch.
                    Response.End();
                }
                else
                {
                    // With no rows, a localized alert is shown and the window is closed instead of
                    // sending a file.
                    Message = "<script language='javascript'>";
                    Message += "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');window.close();";
                    Message += "</script>";
                    Page.RegisterStartupScript("Display Message", Message);

                }
            }
        }
        catch
        {
        }
    }


}
