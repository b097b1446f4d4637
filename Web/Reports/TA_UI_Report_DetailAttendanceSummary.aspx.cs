/*
 * Serves the filter form for the detailed attendance summary report, with three outcomes: open the
 * report in a viewer window, stream it as an Excel-readable HTML table, or save the chosen filters
 * for an e-mail schedule. Page_PreInit picks a popup master page when a Source query value is
 * present. Page_Load localizes the labels, sets which controls are visible, restores saved filters
 * and converts the two date boxes into the strFromdate and strTodate fields. The click handlers
 * and validators run after Page_Load on a postback and read those fields. They also read
 * intIndividualUser, which Page_Load sets on every request.
 */
using System;
using System.Data;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DsEmployeeTableAdapters;
using DsReportsTableAdapters;
using System.Globalization;
using System.Text;

public partial class Reports_TA_UI_Report_DetailAttendanceSummary : Base.BasePage
{
    //Class Objects
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Filled by UserRights with the row that holds the viewPrv flag for screen 264.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    cls_Common objCommon = new cls_Common();
    /// <summary>
    /// rm and ci are set on every Page_Load, before LoadStrings, the validators and the click
    /// handlers use them.
    /// </summary>
    ResourceManager rm;
    System.Globalization.CultureInfo ci;
    /// <summary>
    /// Holds the from-date after objCommon.DateConvertion has turned the session-format text into
    /// the form DateTime.Parse reads. The export and view handlers use this value and do not read
    /// the text box again.
    /// </summary>
    string strFromdate;

    string gstrDateFormat;
    string strTodate;
    /// <summary>
    /// Result of CheckIndividualUser for the session's user group. A value of 1 or more restricts
    /// the report to the signed-in employee and hides the employee filters.
    /// </summary>
    int intIndividualUser;
    TimeSpan result;
    bool blnNormal;
    int intXML = 1;

    // Page Load Event
    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page load runs first. The session values it may set are read throughout this
        // method.
        base.Page_Load(sender, e);

        if (!Page.IsPostBack)
        {
            // Runs only on the first request. The menu heading uses the same screen id, 264, that
            // UserRights checks.
            CheckPages(0);
            //To Set the MenuHeading
            objCommon.menu("Attendance Reports", "264");
        }

        //For Two Language
        string strLang = System.Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session's active-language name selects the resource set. Every later rm.GetString
        // call in this class reads from it, using the thread's current culture.
        rm = new System.Resources.ResourceManager(strLang, Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = System.Convert.ToString(Session["SiteMapProvider"]);

        // Indexes fixed items such as ddlGender.Items[2], so those list items must exist in the
        // markup before this call runs on every request.
        LoadStrings(ci);
        //To Change Alert Message Script Reference
        string strScript_AlertMsg = "";
        strScript_AlertMsg += "<script language='javascript'>";
        // Passes the localized alert texts to the client-side validation functions, so
        // browser-side checks show messages in the active language.
        strScript_AlertMsg += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strScript_AlertMsg += "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "');";
        strScript_AlertMsg += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        strScript_AlertMsg += "</script>";
        // Registered under a fixed key, so the alert setup script is emitted once per page even if
        // this code runs again.
        Page.RegisterStartupScript("SetAlertMessages", strScript_AlertMsg);

        //User Rights
        UserRights();

        if (!Page.IsPostBack)
        {
            //Binding Employee Category and Type
            BindingEmployeeCategoryandType();
           
            FillDesignation();


            // Source=Email means the page is the e-mail scheduler's popup. It hides the date range
            // and View row and shows Save. Without Source, the normal layout is shown. Any other
            // Source value leaves visibility as the markup set it.
            if (Request.QueryString["Source"] != null)
            {
                if (Convert.ToString(Request.QueryString["Source"]) == "Email")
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


            // A ScheduleId with no filters in the session means an existing schedule is being
            // edited, so its stored filters are loaded from the database into the controls.
            if (Request.QueryString["ScheduleId"] != null && Convert.ToString(Session["hdnReportFilters"]) == string.Empty)
            {
                string filters = hdnReportFilters.Value;

                string script = "<script language='javascript' type='text/javascript'>";
                script = script + "GethiddenValue();" + " </script>";
                // Emits a call to the client function GethiddenValue at startup.
                Page.RegisterStartupScript("setScript", script);

                if (Request.QueryString["ScheduleId"] != null)
                {

                    DataSet ds = new DataSet();
                    ds = rptEmp.GetEmailSchedulerFilterDetails(Convert.ToInt32(Request.QueryString["ScheduleId"]));

                    if (ds.Tables.Count > 0)
                   {

                       if (ds.Tables[0].Rows.Count > 0)
                        {
                            // Only the first filter row is used. Each stored value must match an
                            // existing list item, because SelectedValue is assigned directly.
                            txtEmpId.Text = Convert.ToString(ds.Tables[0].Rows[0]["empid"]);
                            txtEmployeeName.Text = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeName"]);
                            ddlEmpCatagory.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeCategory"]);
                            ddlEmpType.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeType"]);
                            ddlDesignation.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["DesignationID"]);
                            ddlGender.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["Gender"]);
                            Session["EMailParentId"] = Convert.ToString(ds.Tables[0].Rows[0]["ParentID"]);

                        }
                    }
                }
            }
            else if (Convert.ToString(Session["hdnReportFilters"]) != string.Empty)
            {
                // Session["hdnReportFilters"] holds the text that btnSave_Click builds, in the
                // form "@name=value" pairs joined by commas. Values are read by position, so the
                // order of Append calls in btnSave_Click fixes the indexes used here.
                string filters = Convert.ToString(Session["hdnReportFilters"]);
                string[] arrFilter = new string[50];
                string[] arrvalues = new string[50];
                arrFilter = filters.Split(',');
                for (int i = 0; i < arrFilter.Length; i++)
                {
                    string[] data = new string[5];
                    // data[1] is the text between the first and second '='. For example,
                    // "@empId=12~15" yields "12~15".
                    data = arrFilter[i].Split('=');
                    arrvalues[i] = data[1];
                }
                // Index 3 is @EmployeeName and index 2 is @empId. The '~' that btnSave_Click put
                // in place of commas is turned back into ',' here. For example, "12~15" shows as
                // "12,15".
                txtEmployeeName.Text = Convert.ToString(arrvalues[3]).Replace("~", ",");
                txtEmpId.Text = Convert.ToString(arrvalues[2]).Replace("~", ",");
                // Indexes 7, 8, 10 and 12 are @EmployeeCategory, @EmployeeType, @DesignationID and
                // @Gender. Index 9, @ParentId, goes back to Session["EMailParentId"].
                ddlEmpCatagory.SelectedValue = Convert.ToString(arrvalues[7]);
                ddlEmpType.SelectedValue = Convert.ToString(arrvalues[8]);
                ddlDesignation.SelectedValue = Convert.ToString(arrvalues[10]);
                ddlGender.SelectedValue = Convert.ToString(arrvalues[12]);
                Session["EMailParentId"] = Convert.ToString(arrvalues[9]);
                

            }
            if (Session["parentLevelId"] != null || Convert.ToInt16(Session["parentLevelId"]) != 0)
            {
                Session["parentLevelId"] = null;
            }
            // The handler is attached only on the first request. It sets designation tooltips just
            // before rendering.
            ddlDesignation.PreRender += new System.EventHandler(LB_PreRender);
            // Hidden1 carries the session's IDateFormat for use by client script.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            // The default range runs from objCommon.CurrentMonthStartDate to today. Both dates are
            // shown in the session's MDateFormat pattern.
            txtFromDate.Text = (Convert.ToDateTime(objCommon.CurrentMonthStartDate())).ToString(Convert.ToString(Session["MDateFormat"]));
            txtToDate.Text = (Convert.ToDateTime(DateTime.Now.ToShortDateString())).ToString(Convert.ToString(Session["MDateFormat"]));
        }
        else
        {
            // Repeats the Source-based visibility on postbacks, so the popup layout stays in place
            // after Save or Cancel.
            if (Request.QueryString["Source"] != null)
            {
                if (Convert.ToString(Request.QueryString["Source"]) == "Email")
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

        // Evaluated on every request, before any click handler, so the handlers always see the
        // current user group.
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));

        if (intIndividualUser >= 1)
        {
            // Individual users see only their own data, so the employee filter area is removed
            // from the page.
            PlaceHolderDetailedAttendance.Controls.Clear();
            divEmployeeDetails.Visible = false;
        }

        // Converted here on every request because the handlers use strFromdate and strTodate
        // without converting them again. Page_Load runs before click events, so the handlers get
        // the posted values.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

        // Matches the master page chosen in Page_PreInit, and hides the standard content header
        // inside the popup.
        if (Convert.ToString(Page.MasterPageFile) == "TA_Popup_Report_MasterPage.master")
        {
            conHeader.Visible = false;
        }
    }

    //Load the Popup MasterPage
    protected void Page_PreInit(object sender, EventArgs e)
    {
        // The master page can only be set during PreInit. Any Source value selects the popup
        // master, including values other than Email.
        if (Request.QueryString["Source"] != null)
        {
            this.Page.MasterPageFile = "TA_Popup_Report_MasterPage.master";
        }
    }

    // Binding Employee Category and Type 
    private void BindingEmployeeCategoryandType()
    {
        DataSet dsGetCategory = new DataSet();

        // Passing an empty string to SelectCategoryDetailsEmployee requests the full category
        // list.
        dsGetCategory = objEmployee.SelectCategoryDetailsEmployee("");
        if (dsGetCategory != null)
        {
            // Tables[0] is read directly, so a non-null DataSet with no tables fails here. With
            // zero rows, the list keeps its markup items.
            if (dsGetCategory.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = dsGetCategory;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }

            dsGetCategory.Dispose();
            foreach (ListItem item in ddlEmpCatagory.Items)
            {
                // Sets a tooltip on each option, so long names can be read in a narrow drop-down.
                item.Attributes.Add("title", item.Text);
            }
        }

        DataSet dsGetType = new DataSet();
        dsGetType = objEmployee.SelectTypeDetailsEmployee("");
        if (dsGetType != null)
        {
            if (dsGetType.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = dsGetType;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            dsGetType.Dispose();
            foreach (ListItem item in ddlEmpType.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
    }

    //Validate FromDate
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            // Accepts a from-date of today or earlier. For example, with today on the 10th, a
            // from-date on the 12th gives Days = 2, and validation fails with a message.
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime dCurDate = Convert.ToDateTime(DateTime.Today.Date);
            DateTime dtFDate = DateTime.Parse(strFromdate);
            // TimeSpan.Days counts whole days only, so any time of day on the same date still
            // counts as today.
            TimeSpan tspanDate = dtFDate.Subtract(dCurDate);
            int Days = tspanDate.Days;

            if (Days <= 0)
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

    //Validate Todate
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            // Applies the same rule as ValidateFromDate to the to-date: the date may not be later
            // than today.
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

            DateTime dCurDate = Convert.ToDateTime(DateTime.Today.Date);
            DateTime dtFDate = DateTime.Parse(strTodate);
            TimeSpan tspanDate = dtFDate.Subtract(dCurDate);
            int Days = tspanDate.Days;

            if (Days <= 0)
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

    //Compare FromDate and Todate
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            // Both boxes are read and converted again here and do not depend on the values from
            // Page_Load.
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;

            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            // Despite its name, dtFromDate holds the parsed to-date and dtGridDate holds the
            // from-date. The difference is to-date minus from-date.
            DateTime dtFromDate = DateTime.Parse(strTodate);
            DateTime dtGridDate = DateTime.Parse(strFromdate);
            TimeSpan tspanDate = dtFromDate.Subtract(dtGridDate);
            int intDays = tspanDate.Days;

            // Equal dates give 0 and pass. A to-date of the 5th with a from-date of the 7th gives
            // -2 and fails.
            if (intDays >= 0)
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


    //Header Language
    private void LoadStrings(CultureInfo ci)
    {
        lblFilter.Text = rm.GetString("lblFilter", ci);
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        // This heading is a fixed English text, not read from the resource file.
        lblDetailedAttendanceReport.Text = "Summary Report";

        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        
        reqFromDate.ErrorMessage = rm.GetString("Alert_PleaseselectFromDate", ci);
        reqToDate.ErrorMessage = rm.GetString("Alert_PleaseselectToDate", ci);
        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        // Item 0 of each list is the placeholder that data binding must keep. Its text is replaced
        // with the localized "Select".
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);

        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
       
        btnSave.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci); ;
        lblDateFilter.Text = rm.GetString("lbl_DateFilter", ci);
        btn_Export.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ExporttoExcel", ci); ;
        rbCustom.Text = rm.GetString("rb_Custom", ci);
        rbpreviousMonth.Text = rm.GetString("rb_PreviousMonth", ci);
        rbpreviousweek.Text = rm.GetString("rb_PreviousWeek", ci);
        rbThisMonth.Text = rm.GetString("rb_ThisMonth", ci);
        rbThisweek.Text = rm.GetString("rb_ThisWeek", ci);

        // ddlGender must have at least three items, in the order both, male, female. Otherwise
        // these index lookups throw.
        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);

        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);
    }

    //User Rights
    private void UserRights()
    {
        // Looks up view rights for screen 264 and the session's user group.
        ds_Checkuser = objCheckUser.checkRights(264, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // A null viewPrv or a value of 1 grants viewing. Any other value hides both View and
            // Export, since export produces the same data.
            if ((ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value) || (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1))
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
            // With no rights row, the user is sent back to the reports landing page.
            Response.Redirect("ReportsLandingPage.aspx");
        }

    }


    private void FillDesignation()
    {
        //Binding Designation
        DataSet dsDesignation = new DataSet();
        // Designations come from select_CommonDesignation. TitleName is shown and TitleId becomes
        // the value passed as DesignationID.
        dsDesignation = objEmployee.select_CommonDesignation();
        if (dsDesignation != null)
        {
            if (dsDesignation.Tables[0].Rows.Count > 0)
            {
                ddlDesignation.DataSource = dsDesignation;
                ddlDesignation.DataTextField = "TitleName";
                ddlDesignation.DataValueField = "TitleId";
                ddlDesignation.DataBind();
            }
            dsDesignation.Dispose();
            foreach (ListItem item in ddlDesignation.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
    }

    /// <summary>
    /// Reapplies the tooltips right before rendering, covering designation items added after
    /// FillDesignation ran.
    /// </summary>
    private void LB_PreRender(object sender, System.EventArgs e)
    {
        foreach (ListItem item in ddlDesignation.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }


    #region Events

    //To Set View Click Event
    protected void btn_View_Click(object sender, EventArgs e)
    {
        try
        {
            // Checks the server validators, so a future date or a reversed range stops the report
            // from opening.
            if (Page.IsValid)
            {
                string strFrom = "";
                string strto = "";

                // An empty date box sends an empty date parameter.
                if (txtFromDate.Text != "")
                    strFrom = strFromdate;

                if (txtToDate.Text != "")
                    strto = strTodate;

                string empCode = "";
                string strEmpName = string.Empty;
                string strLevelId = string.Empty;

                // Individual users are limited to their own employee code from the session. Name
                // and level filters are sent empty.
                if (intIndividualUser >= 1)
                {
                    strEmpName = string.Empty;
                    strLevelId = string.Empty;
                    empCode = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    string strEmpId = Convert.ToString(txtEmployeeName.Text);
                    empCode = Convert.ToString(txtEmpId.Text).Trim();
                    strEmpName = txtEmployeeName.Text.Replace(@"'", @"''"); ;
                    // getNodes turns the session's parent level and level rights into the level id
                    // text the report filters on.
                    strLevelId = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                }

                string strScript = "";

                strScript += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";

                strScript += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";

                strScript += "<script language='javascript'>";
                // Each free-text value is URL-escaped. The list values are converted to integers,
                // so a non-numeric SelectedValue throws and is caught below. The shft parameter is
                // always 0.
                strScript += "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=DetailedAttendanceSummary" + "&dtFrom=" + Uri.EscapeDataString(strFrom) + "&dtTo=" + Uri.EscapeDataString(strto) + "&empid=" + Uri.EscapeDataString(empCode) + "&shft=0&EmpName=" + Uri.EscapeDataString(strEmpName) + "&Level=" + Uri.EscapeDataString(strLevelId ?? string.Empty) + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]) + "&UserGroupName=" + Uri.EscapeDataString(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + Uri.EscapeDataString(Convert.ToString(Session["GradeLevel"])) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + Uri.EscapeDataString(ddlGender.SelectedValue) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                strScript += "</script>";
                // Response.Write places the script ahead of the page markup, so the viewer window
                // opens as the response loads.
                Response.Write(strScript);
            }
        }
        catch (Exception ex)
        {
            // Failures are traced and shown to the user as a generic message.
            System.Diagnostics.Trace.TraceError(ex.ToString());
            Message("Unable to open the report.");
        }

    }


    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            if (Page.IsValid)
            {
                string empCode = "";
                string strEmpName = string.Empty;
                string strLevelId = string.Empty;

                // Uses the same individual-user rule as the View button, with the same session
                // employee code.
                if (intIndividualUser >= 1)
                {
                    strEmpName = string.Empty;
                    strLevelId = string.Empty;
                    empCode = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    string strEmpId = Convert.ToString(txtEmployeeName.Text);
                    empCode = Convert.ToString(txtEmpId.Text).Trim();
                    strEmpName = txtEmployeeName.Text.Replace(@"'", @"''"); ;
                    strLevelId = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                    // Commas inside values are replaced with '~' because the filter string uses
                    // commas between pairs. Page_Load changes '~' back to ',' when it reads the
                    // string.
                    if (strLevelId.Contains(","))
                    {
                        strLevelId = strLevelId.Replace(",", "~");
                    }
                    if (strEmpName.Contains(","))
                    {
                        strEmpName = strEmpName.Replace(",", "~");
                    }
                    if (empCode.Contains(","))
                    {
                        empCode = empCode.Replace(",", "~");
                    }
                }

                StringBuilder stbFilter = new StringBuilder();
                // The two date entries hold the placeholder words Duration_From and Duration_To,
                // not actual dates. Page_Load does not read them back.
                stbFilter.Append("@fromDat= Duration_From ,");
                stbFilter.Append("@ToDat= Duration_To ,");
                stbFilter.Append("@empId=" + empCode + ",");
                stbFilter.Append("@EmployeeName=" + strEmpName + ",");
                stbFilter.Append("@LevelID=" + strLevelId + ",");
                stbFilter.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                stbFilter.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                stbFilter.Append("@EmployeeCategory=" + ddlEmpCatagory.SelectedValue + ",");
                stbFilter.Append("@EmployeeType=" + ddlEmpType.SelectedValue + ",");
                stbFilter.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]) + ",");
                stbFilter.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                // The entries must stay in this order. Page_Load reads them by index, from 0 for
                // @fromDat to 12 for @Gender.
                stbFilter.Append("@EmpAutoId=0,");
                stbFilter.Append("@Gender=" + ddlGender.SelectedValue);

                Session["hdnReportFilters"] = string.Empty;
                // The StringBuilder object itself is stored. Page_Load reads it with
                // Convert.ToString, which calls ToString and returns the text.
                Session["hdnReportFilters"] = stbFilter;

                string strScript;
                strScript = "<script language=\"javascript\">";
                // Copies the filters and the parent level id into hidden fields on the top-level
                // page. JavaScriptStringEncode keeps the filter text from breaking the
                // single-quoted script string.
                strScript += "{window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='" + HttpUtility.JavaScriptStringEncode(stbFilter.ToString()) + "'; window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnCompanyId').value='" + Convert.ToInt32(Session["parentLevelId"]) + "';}";
                // Closes the Bootstrap modal in the parent page that hosts this popup.
                strScript += "parent.$('#myModalReport').modal('hide');";
                strScript += "</script>";
                Response.Write(strScript);
            }
        }
        catch
        {

        }
    }

    protected void btnBack_Click(object sender, EventArgs e)
    {
        string strScript;
        strScript = "<script language='javascript'>";
        strScript += "parent.$('#myModalReport').modal('hide');";
        strScript += "</script>";
        // Cancel only closes the parent modal. No filters are written.
        Page.RegisterStartupScript("close report window", strScript);
    }

    #endregion

    protected void btn_Export_Click(object sender, EventArgs e)
    {
        // Applies the same validation and filter rules as btn_View_Click, but queries the data
        // directly and does not open the viewer.
        if (Page.IsValid)
        {
            string strFrom = "";
            string strto = "";

            if (txtFromDate.Text != "")
                strFrom = strFromdate;

            if (txtToDate.Text != "")
                strto = strTodate;

            string empCode = "";
            string strEmpName = string.Empty;
            string strLevelId = string.Empty;
            DataSet dsAttSummary = new DataSet();


            if (intIndividualUser >= 1)
            {
                strEmpName = string.Empty;
                strLevelId = string.Empty;
                empCode = Convert.ToString(Session["EmployeeCodeId"]);
            }
            else
            {
                string strEmpId = Convert.ToString(txtEmployeeName.Text);
                empCode = Convert.ToString(txtEmpId.Text).Trim();
                strEmpName = txtEmployeeName.Text.Replace(@"'", @"''"); ;
                strLevelId = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
            }

            // The list values are converted with Convert.ToInt16 and Convert.ToInt32, so each list
            // must post a numeric value. EmpAutoID comes from the session, not from a form field.
            dsAttSummary = rptEmp.SelectDetailAttendSummary(strFrom, strto, empCode, strEmpName, strLevelId,
                                      Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]),
                                      Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), Convert.ToString(ddlGender.SelectedValue),
                                      Convert.ToInt16(ddlEmpCatagory.SelectedValue),Convert.ToInt16(ddlEmpType.SelectedValue), Convert.ToInt32(Session["EmpAutoID"]));


            // The check uses the table named "Table", which is the default name a DataSet gives
            // the first result. If it is missing or empty, a message is shown and no file is sent.
            if (dsAttSummary.Tables["Table"] == null || dsAttSummary.Tables["Table"].Rows.Count == 0)
            {
                Message(rm.GetString("Alert_Thereisnorecord", ci));
                return;
            }
            string style = "";
            // Builds an HTML document with Excel namespace, style and worksheet markup, so Excel
            // opens the HTML table as a sheet named Summary Report.
            style = "<HTML xmlns:x='urn:schemas-microsoft-com:office:excel'>";
            style += "<HEAD><style>  <!--table";
            style += "  @page {mso-header-data:'&CMultiplication Table\\000ADate\\: &D\\000APage &P';mso-page-orientation:landscape;}";
            style += "br{mso-data-placement:same-cell;}";
            style += ".header{ mso - style - parent:style0;text-align:center;white - space:normal;mso-pattern:auto none;background:#9BC2E6;color:#FFFFFF;font - size:10.0pt;font-weight:700;font - family:Arial Unicode MS; mso - font - charset:134; border: .5pt solid windowtext; }";
            style += ".xl66{ mso - style - parent:style0; white - space:normal; font - size:10.0pt; font - family:Arial Unicode MS; mso - font - charset:134; border: .5pt solid windowtext; }";
            style += ".xl67{ mso - style - parent:style0; text-align:center;white - space:normal; font - size:10.0pt; font - family:Arial Unicode MS; mso - font - charset:134; border: .5pt solid windowtext; }";
            style += "--></style>";
            style += "<!--[if gte mso 9]><xml><x:ExcelWorkbook><x:ExcelWorksheets><x:ExcelWorksheet>";
            style += "<x:Name>Summary Report</x:Name><x:WorksheetOptions><x:Print><x:ValidPrinterInfo/>";
            style += "</x:Print></x:WorksheetOptions></x:ExcelWorksheet></x:ExcelWorksheets></x:ExcelWorkbook>";
            style += "</xml><![endif]--></HEAD><body><table>";

            dsAttSummary.Tables[0].TableName = "Sheet 1";

            // Only the first result table is exported. Its final name, DetailedAttendanceSummary,
            // is set on the line that follows.
            DataTable dtEmployeeWise = dsAttSummary.Tables[0];
            dtEmployeeWise.TableName = "DetailedAttendanceSummary";


            // The {0:d} format gives the current culture's short date. Slashes are replaced with
            // '-' because they cannot appear in a file name.
            string attachment = string.Format("DetailedAttendanceSummary-{0:d}.xls", DateTime.Now).Replace("/", "-");
            string attachment1 = string.Format("attachment;filename={0}", attachment);
            // Clears anything already buffered so that only the spreadsheet markup is sent, as an
            // attachment with the Excel MIME type.
            Response.ClearContent();
            Response.AddHeader("content-disposition", attachment1);
            Response.ContentType = "application/vnd.ms-excel";

            Response.Write(style);
            DataTable dtHeader = new DataTable();
            // A company header row is written only when a parent level is set and getHeader
            // returns a row. The first cell of that row is used as the heading.
            if (Convert.ToInt16(Session["parentLevelId"]) != 0)
            {
                dtHeader = rptEmp.getHeader(Convert.ToInt16(Session["parentLevelId"]));
                if (dtHeader.Rows.Count > 0)
                {
                    Response.Write("<tr>");
                    // The header rows span 22 + 1 + 1 + 6 = 30 columns, to line up with the data
                    // columns below.
                    Response.Write("<td  class='header' height='20' width='3470.53' colspan='22' style='height:15.00pt;width:2602.90pt;border-right:none;border-bottom:none;' x:str>" + Convert.ToString(dtHeader.Rows[0][0]) + "</td>");
                    Response.Write("<td  class='header'></ td > ");
                    Response.Write("<td  class='header'></ td > ");
                    Response.Write("<td  class='header' height='20' colspan='6' style='height:15.00pt;border-right:none;border-bottom:none;' x:str></td>");
                    Response.Write("</tr>");
                }
            }
            Response.Write("<tr>");
            // The date range is HTML-encoded because it comes from the text boxes as typed.
            Response.Write("<td  class='header' height='20' width='3470.53' colspan='22' style='height:15.00pt;width:2602.90pt;border-right:none;border-bottom:none;' x:str>" + "Absent Report From - " + HttpUtility.HtmlEncode(Convert.ToString(txtFromDate.Text)) + " -  To - " + HttpUtility.HtmlEncode(Convert.ToString(txtToDate.Text)) + "</td>");
            Response.Write("<td  class='header'></ td > ");
            Response.Write("<td  class='header'></ td > ");
            Response.Write("<td  class='header' height='20' colspan='6' style='height:15.00pt;border-right:none;border-bottom:none;' x:str>Leave taken till date " + "</td>");
            Response.Write("</tr>");

            Response.Write("<tr>");
            foreach (DataColumn dc in dtEmployeeWise.Columns)
            {
                // Total* columns get short leave labels, such as TotalCO shown as "Comp off".
                // Other column names are shown as returned.
                switch (dc.ColumnName)
                {                 
                    case "OT Component":
                    case "OT Hours":
                        Response.Write("<td class='header' width='67.27' style='width:50.45pt;'>" + dc.ColumnName + "</td>");
                        break;
                    case "Sl.No":
                        Response.Write("<td class='header' height='40' width='12' style='height: 30.00pt; width: 11.50pt;'>" + dc.ColumnName + "</td>");
                        break;
                    case "Gender":
                        Response.Write("<td class='header'  width='122' style=width: 91.50pt;'>" + dc.ColumnName + "</td>");
                        break;
                    case "TotalAL":
                        Response.Write("<td class='header' width='122' style='width: 91.50pt;'>AL</td>");
                        break;
                    case "TotalSL":
                        Response.Write("<td class='header' width='122' style='width: 91.50pt;'>SL</td>");
                        break;
                    case "TotalEL":
                        Response.Write("<td class='header' width='122' style='width: 91.50pt;'>EL</td>");
                        break;
                    case "TotalCO":
                        Response.Write("<td class='header' width='122' style='width: 91.50pt;'>Comp off</td>");
                        break;
                    case "TotalOL":
                        Response.Write("<td class='header' width='122' style='width: 91.50pt;'>Other type of leave</td>");
                        break;
                    case "TotalLOP":
                        Response.Write("<td class='header' width='122' style='width: 91.50pt;'>LOP</td>");
                        break;
                    default:
                        Response.Write("<td class='header' width='122' style='width: 91.50pt;'>" + dc.ColumnName + "</td>");
                        break;
                }                
            }

            Response.Write("</tr><tr>");
            foreach (DataRow dr in dtEmployeeWise.Rows)
            {
                for (int k = 0; k < dtEmployeeWise.Columns.Count; k++)
                {
                    // Cells are styled by column position, not by name. Positions 8–16, 18–20 and
                    // 24–29 use the centered xl67 style, and all others use the left-aligned xl66
                    // style.
                    switch (k)
                    {
                        case 8:
                        case 9:
                        case 10:
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                        case 15:
                        case 16:
                        case 18:
                        case 19:
                        case 20:
                        case 24:
                        case 25:
                        case 26:
                        case 27:
                        case 28:
                        case 29:
                            // '#' characters in cell values are replaced with spaces before
                            // writing.
                            Response.Write("<td class='xl67'> " + dr[k].ToString().Replace('#', ' ') + "</td>");
                            break;
                        default:
                            Response.Write("<td class='xl66'> " + dr[k].ToString().Replace('#', ' ') + "</td>");
                            break;
                    }
                }
                // Each row closes and a new one opens at once, so the last open row is closed by
                // the final write below.
                Response.Write("</tr><tr>");
            }
            Response.Write("</tr></BODY></HTML>");


            // Response.End stops page processing here, so the page's own markup is not appended to
            // the downloaded file.
            Response.End();

        }
    }
}
