/*
 * Code-behind for an ASP.NET Web Forms page that shows a deviation report for employees in a
 * DevExpress grid and exports it to Excel or PDF. On each load it reads the session's language,
 * date format and rights, and rebinds the grid from the data set cached in ViewState. The grid
 * button's handler collects the filters into page fields through GetAndSetFieldValues, converts
 * and checks the date range, then calls GetData. GetData queries the report and caches the result
 * in ViewState. The export handler writes the bound grid to the response, and the clear handler
 * empties the cache and hides the grid and export links.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using DevExpress.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Reflection;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.HSSF.Util;
using NPOI.XSSF.UserModel;
using System.Text;
using System.Data.OleDb;
using System.Net.Mail;

using System.Data.SqlClient;


public partial class Reports_TA_UI_Report_DeviationReport : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    #region variabledeclaration

    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    HeaderInformation hdrTable = new HeaderInformation();
    String reportName = "";
    DataSet dsEmp = new DataSet();
    String empName = "";
    String empId = "";
    String Level = "";
    string strScript = "";
    /// <summary>
    /// Set once per page from the user's group and kept in ViewState; a value of 1 or more marks a
    /// user who may only report on their own employee code.
    /// </summary>
    int intIndividualUser;
    int ColCount;
    int EndCount;
    int rowCountval;
    string sheetName;
    int rowIndex1;
    string strFromdate;
    string strTodate;
    string strReportType = string.Empty;
    string ParenetLevelid = string.Empty;
    /// <summary>
    /// Zero means no category filter; GetAndSetFieldValues sets it from the drop-down's selected
    /// value.
    /// </summary>
    int employeeCategory;
    int employeeType;
    string strdtFromDate;
    string strdtToDate;
    DateTime dtFromDate1;
    DateTime dtToDate1;
    TimeSpan diff;
    /// <summary>
    /// Inclusive day count of the requested range; lnkbtnGrid_Click checks it against the 31-day
    /// limit.
    /// </summary>
    int day;
    string strSwipeCard = "";
    System.Resources.ResourceManager rm;
    System.Globalization.CultureInfo ci;
    string SelectedMonth = "";
    string SelectedYear = "";
    string gstrDateFormat;
    /// <summary>
    /// Left empty when Session["ReportsBasedOn"] is absent, "0" when it is "False", otherwise the
    /// session's EmpAutoID; GetData treats empty as "use Session["EmpAutoID"]".
    /// </summary>
    string strEmpAutoId = string.Empty;

    #endregion

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        if (!IsPostBack)
        {
            // The menu and the rights check run only on the first request; rights are cached in
            // ViewState by UserRights.
            CheckPages(0);

            objCommon.menu("Attendance Reports", "309");
        }

        // Retrieve the language that is stored in the Session.

        String clientLanguage = Convert.ToString(this.Session["Session_ActiveLanguage"]);

        // Determine the correct resource file to load.

        rm = new ResourceManager(clientLanguage, Assembly.Load("App_GlobalResources"));
        // Every later resource lookup on the page uses this resource manager and culture, so they
        // must be set before LoadStrings and the validators run.
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        

        //-- Setting Site Map Provider --//
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        //-----//

        string scrpt = "";
        // Passes the localized alert texts to the client-side date and length validation
        // functions, so the browser shows messages in the session language.
        scrpt += "<script language='javascript'>";

        scrpt += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        scrpt += "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "');";
        scrpt += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        scrpt += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", scrpt);


        gvData.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        

        // Rebinds the grid on every load from the rows of the last query, so later postbacks, such
        // as export, see the same data without querying the database again.
        if (ViewState["Deviation"] != null)
        {
            gvData.DataSource = (DataSet)ViewState["Deviation"];
            gvData.DataBind();
        }
        if (!IsPostBack)
        {
            LoadStrings(ci);
            UserRights();

            strScript = "";
            divdateTime.Visible = true;
            trView.Visible = true;
            strScript = "";
            strScript += "<script language='javascript'>";
            // Hides the level-modification element on the client when the page first opens.
            strScript += "document.getElementById('ctl00_BodyContentPH_Modifylevel').style.display = 'none';";
            strScript += "</script>";
            Page.RegisterStartupScript("Script", strScript);


            // Clears any parent level left from another page when a non-zero value is present, so
            // the level filter starts empty for this report.
            if (Session["parentLevelId"] != null || Convert.ToInt16(Session["parentLevelId"]) != 0)
            {
                Session["parentLevelId"] = null;
            }

            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);

            // The date range defaults to the first day of the current month through today,
            // formatted with the session's display date format.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Convert.ToString(Session["MDateFormat"]));
            txtToDate.Text = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
            BindingEmployeeCategoryandType();
            BindDesignation();
            // ListItem attributes are not saved in ViewState, so the designation tooltips are
            // added again just before rendering; this handler is only attached on the first
            // request.
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);


        }

        if (ViewState["vs_intIndividualUser"] == null)
        {
            intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
            ViewState["vs_intIndividualUser"] = intIndividualUser;
        }
        else
        {
            intIndividualUser = (int)ViewState["vs_intIndividualUser"];
        }
        // Individual users can only report on themselves (GetAndSetFieldValues uses their own
        // employee code), so the employee-detail filters are removed and hidden.
        if (intIndividualUser >= 1)
        {
            PlaceHolderDetailedAttendance.Controls.Clear();
            divEmployeeDetails.Visible = false;
        }

        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        strFromdate = txtFromDate.Text;
        // Converts the displayed date into the format objCommon.DateConvertion produces for the
        // session's date format; the grid handler does its own conversion into strdtFromDate and
        // strdtToDate.
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);


        // The popup master page is chosen in Page_PreInit; when it is in use, the content header
        // is hidden.
        if (Convert.ToString(Page.MasterPageFile) == "TA_Popup_Report_MasterPage.master")
        {
            conHeader.Visible = false;


        }
    }

    protected void Page_PreInit(object sender, EventArgs e)
    {
        // The master page can only be changed during PreInit; any Source query-string value
        // switches to the popup layout.
        if (Request.QueryString["Source"] != null)
        {
            Page.MasterPageFile = "TA_Popup_Report_MasterPage.master";
        }
    }

    private void BindDesignation()
    {
        DataSet ds = new DataSet();
        ds = objEmployee.select_CommonDesignation();
        if (ds != null)
        {
            // When the query returns no rows, the list keeps only its markup items, and the
            // tooltips are still applied.
            if (ds.Tables[0].Rows.Count > 0)
            {

                ddlDesignation.DataSource = ds;
                ddlDesignation.DataTextField = "TitleName";
                ddlDesignation.DataValueField = "TitleId";
                ddlDesignation.DataBind();



            }
            ds.Dispose();
            // Adds a title attribute to each item, so long designation names show in full as a
            // tooltip.
            BindTitle(ddlDesignation);

        }
    }

    private void BindingEmployeeCategoryandType()
    {
        EmployeeEventData objEmp = new EmployeeEventData();
        DataSet dsCategory = new DataSet();
        // Both lists are bound from separate queries; the empty filter argument asks for all
        // categories and all types.
        dsCategory = objEmp.SelectCategoryDetailsEmployee("");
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
            BindTitle(ddlEmpCatagory);

        }
        DataSet dsType = new DataSet();
        dsType = objEmp.SelectTypeDetailsEmployee("");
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
            BindTitle(ddlEmpType);

        }
    }

    /// <summary>
    /// Copies each item's text into its title attribute so the browser shows it on hover; items are
    /// not otherwise changed.
    /// </summary>
    private void BindTitle(DropDownList ddl)
    {
        foreach (ListItem li in ddl.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }

    #region Methods

    private void LoadStrings(System.Globalization.CultureInfo ci)
    {

        lblFilter.Text = rm.GetString("lblFilter", ci);
        lblReport.Text = "Deviation Report";
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        // Overwrites the first item of each list with localized text, so the lists need that
        // placeholder item, and the gender list needs three items.
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);

        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);

        lblDateFilter.Text = rm.GetString("lbl_DateFilter", ci);
        rbCustom.Text = rm.GetString("rb_Custom", ci);
        rbpreviousMonth.Text = rm.GetString("rb_PreviousMonth", ci);
        rbpreviousweek.Text = rm.GetString("rb_PreviousWeek", ci);
        rbThisMonth.Text = rm.GetString("rb_ThisMonth", ci);
        rbThisweek.Text = rm.GetString("rb_ThisWeek", ci);

    }

    private void UserRights()
    {
        // The rights row set is read once per page and then taken from ViewState on later calls.
        if (ViewState["vsUserRights"] != null)
        {
            ds_Checkuser = (DataSet)ViewState["vsUserRights"];
        }
        else
        {
            ds_Checkuser = objCheckUser.checkRights(309, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        }
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            ViewState["vsUserRights"] = ds_Checkuser;
            // A viewPrv value of 1 or DBNull shows the grid button; any other value hides it.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value)
            {
                if (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
                {
                    lnkbtnGrid.Visible = true;
                }
                else
                {
                    lnkbtnGrid.Visible = false;
                }
            }
            else
            {
                lnkbtnGrid.Visible = true;
            }
        }
        else
        {
            // A user with no rights row for report 309 is sent back to the reports landing page.
            Response.Redirect("ReportsLandingPage.aspx");
        }
    }



    void LB_PreRender(object sender, EventArgs e)
    {
        foreach (ListItem li in ddlDesignation.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }

    private void GetAndSetFieldValues()
    {
        // Individual users report only on their own employee code; Level stays empty for them
        // because it is built only from the session's parent level and level rights.
        if (intIndividualUser >= 1)
        {
            empName = string.Empty;
            empId = Convert.ToString(Session["EmployeeCodeId"]);
        }
        else
        {
            empName = Convert.ToString(txtEmployeeName.Text);
            empId = Convert.ToString(txtEmployeeId.Text).Trim();
            Level = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));

        }
        // The category and type ids are taken from the selected values; zero, the placeholder
        // value, means no filter.
        if (Convert.ToInt32(ddlEmpCatagory.SelectedValue) != 0)
        {
            employeeCategory = Convert.ToInt32(ddlEmpCatagory.SelectedValue);
        }
        else
        {
            employeeCategory = 0;
        }
        if (Convert.ToInt32(ddlEmpType.SelectedValue) != 0)
        {
            employeeType = Convert.ToInt32(ddlEmpType.SelectedValue);
        }
        else
        {
            employeeType = 0;
        }
        ParenetLevelid = Convert.ToString(Session["parentLevelId"]);

        // When Session["ReportsBasedOn"] is missing, strEmpAutoId keeps its previous value,
        // normally empty, and GetData falls back to the session's EmpAutoID.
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
    }
    #endregion
    protected void btnBack_Click(object sender, EventArgs e)
    {
        // Hides the Bootstrap modal that hosts this report in the parent window, closing the
        // popup.
        strScript = "<script language='javascript'>";
        strScript += "parent.$('#myModalReport').modal('hide');";
        strScript += "</script>";
        Page.RegisterStartupScript("close report window", strScript);
    }

    DataSet GetData()
    {
        DataSet ds = new DataSet();

        // Convert.ToInt16 throws on an empty string, so an empty parent level is turned into "0"
        // before the call.
        if (ParenetLevelid == "")
        {
            ParenetLevelid = "0";
        }
        // Expects GetAndSetFieldValues and the date conversion in lnkbtnGrid_Click to have filled
        // the filter fields first; the designation and gender filters are read straight from their
        // lists.
        ds = rptEmp.GetDeviationEmployeesDetails(empId, empName, Level, Convert.ToString(employeeCategory), Convert.ToString(employeeType), Convert.ToString(Session["UserGroupName"]),
           Convert.ToString(Session["GradeLevel"]), strSwipeCard, (int)Convert.ToInt16(ParenetLevelid), strdtFromDate, strdtToDate, Convert.ToInt32(ddlDesignation.SelectedValue) ,Convert.ToString(ddlGender.SelectedValue), strEmpAutoId == string.Empty ? Convert.ToInt32(Session["EmpAutoID"]) : Convert.ToInt32(strEmpAutoId),"");

        // Cached so Page_Load can rebind the grid on later postbacks; clearControls removes it.
        ViewState["Deviation"] = ds;

        return ds;
    }
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;

            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            // The range is valid when the To date is on or after the From date (a difference of
            // zero or more days). If parsing fails, the catch leaves e.IsValid unchanged.
            DateTime dtToDate1 = DateTime.Parse(strTodate);
            DateTime dtFromDate1 = DateTime.Parse(strFromdate);

            TimeSpan diff = dtToDate1.Subtract(dtFromDate1);
            int days = diff.Days;
            if (days >= 0)
            {
                e.IsValid = true;

            }
            else
            {
                Message(rm.GetString("Msg_SelectvaliddatecomparewithFromdate", ci));
                e.IsValid = false;
            }
        }
        catch
        {
        }
    }
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

            strTodate = txtToDate.Text;

            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

            DateTime dtCurrent, dtFrom;
            TimeSpan diff; int days;

            DateTime dtLogin = DateTime.Today;

            // Today is formatted as month/day/year and parsed again, so the comparison works on
            // the date alone. A To date later than today gives a positive difference and is
            // rejected.
            dtCurrent = Convert.ToDateTime(dtLogin.Date.ToString("MM/dd/yyyy"));

            dtFrom = DateTime.Parse(strTodate);

            diff = dtFrom.Subtract(dtCurrent);
            days = diff.Days;
            if (days <= 0)
            {
                e.IsValid = true;
            }
            else
            {



                Message(rm.GetString("Alert_EnterValidToDate", ci));
                e.IsValid = false;
            }
        }
        catch
        {
        }
    }
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;



            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime dtCurrent, dtFrom;
            TimeSpan diff; int days;
            DateTime dtLogin = DateTime.Today;

            // Uses the same rule as ValidateToDate: a From date later than today is rejected with
            // a localized message.
            dtCurrent = Convert.ToDateTime(dtLogin.Date.ToString("MM/dd/yyyy"));
            dtFrom = DateTime.Parse(strFromdate);

            diff = dtFrom.Subtract(dtCurrent);
            days = diff.Days;
            if (days <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Alert_EnterValidFromDate", ci));
                e.IsValid = false;

            }
        }
        catch
        {
        }
    }

    private void clearControls()
    {
        // Removes the ViewState cache as well as the grid data; otherwise the next Page_Load would
        // bind the old rows again.
        ViewState["Deviation"] = null;
        gvData.DataSource = null;
        gvData.DataBind();
        gvData.Visible = false;
        lnkbtnpdf.Visible = false;
        lnktbnexcel.Visible = false;


    }
    // on click functions
    protected void lnkbtnGrid_Click(object sender, EventArgs e)
    {
        // Old results are cleared first, so a range that is too long leaves the grid and export
        // links hidden.
        clearControls();

        GetAndSetFieldValues();

        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        strdtFromDate = txtFromDate.Text;
        strdtToDate = txtToDate.Text;

        strdtFromDate = objCommon.DateConvertion(gstrDateFormat, strdtFromDate);
        strdtToDate = objCommon.DateConvertion(gstrDateFormat, strdtToDate);



        // If either converted date is empty, the difference is not computed and day keeps its
        // previous value, zero on a fresh request.
        if (strdtFromDate != string.Empty && strdtToDate != string.Empty)
        {
            dtFromDate1 = Convert.ToDateTime(strdtFromDate).Date;
            dtToDate1 = DateTime.Parse(strdtToDate);

            diff = dtToDate1.Subtract(dtFromDate1);
            day = diff.Days;
        }
        // Makes the count inclusive: from the 1st to the 31st gives a difference of 30, so day is
        // 31 and is allowed; from the 1st to the 1st of the next 31-day month gives 32 and is
        // refused.
        day = day + 1;
        if (day > 31)
        {
            Message("Selected Date range should not exceed 31 Days");
            return;
        }

        // The result is also stored in ViewState by GetData, so the export and later postbacks use
        // these rows.
        dsEmp = GetData();



        lnktbnexcel.Visible = true;
        lnkbtnpdf.Visible = true;
        // The grid title repeats the dates as the user typed them, not the converted values.
        gvData.SettingsText.Title= "Deviation Report -"+txtFromDate.Text+" To "+txtToDate.Text;
        gvData.Visible = true;


        gvData.DataSource = dsEmp;

        gvData.DataBind();
    }

    protected void btnExport_Click(object sender, EventArgs e)
    {
        // The Excel and PDF links share this handler; the sender's CommandName chooses the format.
        LinkButton btnExport = (LinkButton)sender;
        ASPxGridViewExporter1.Landscape = true;
        ASPxGridViewExporter1.LeftMargin = 10;
        ASPxGridViewExporter1.RightMargin = 10;
        ASPxGridViewExporter1.ExportedRowType = GridViewExportedRowType.All;
        ASPxGridViewExporter1.MaxColumnWidth = 400;
        // The {0:d} format writes today's short date in the current culture; slashes become dashes
        // and spaces are removed, so "Deviation Report -d/m/y" becomes "DeviationReport-d-m-y".
        string strediting = string.Format("Deviation Report -{0:d}", System.DateTime.Now);

        string strExcelEditing = strediting.Replace("/", "-");
        strExcelEditing = strExcelEditing.Replace(" ", "");
        
        ASPxGridViewExporter1.FileName = strExcelEditing; 
        ASPxGridViewExporter1.PaperKind = PaperKind.A3;
        ASPxGridViewExporter1.PageHeader.Center = "Deviation report From - " + Convert.ToString(txtFromDate.Text)+ " To - " + Convert.ToString(txtToDate.Text);



        // Only "excel" and "pdf" write a file; any other command name sends nothing.
        switch (btnExport.CommandName)
        {
            case "excel":
                ASPxGridViewExporter1.WriteXlsxToResponse();
                break;
            case "pdf":
                ASPxGridViewExporter1.WritePdfToResponse();
                break;
        }
    }





    protected void lnbtnClear_Click(object sender, System.EventArgs e)
    {
        // Clears the grid, its ViewState cache and the export links; the filter inputs keep their
        // values.
        clearControls();
    }

    //on click function for xls
    protected void lnkbtnExportExcel1_Click(object sender, EventArgs e)
    {
        // The sender is cast to a LinkButton, and nothing further happens on this click.
        LinkButton lbexporttoexcel = (LinkButton)sender;
    }
}
