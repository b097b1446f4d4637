/*
 * Builds a daily wages deduction report page that collects employee, shift, designation, gender,
 * category, type and date filters, then shows the result in a viewer window, exports it to Excel,
 * or saves the filters for an email schedule. Page_Load loads captions, rights and dropdowns, and
 * then restores saved filters when the page is opened with Source=Email. On every request it
 * converts the typed dates into strFromdate and strTodate. The button handlers read those fields
 * after validation. commonfieldsAndValues fills the shared filter fields, which getAttendanceData
 * and LoadReport both read, so it must run before either of them.
 */
#region Imports
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Threading;
using System.Resources;
using System.Data.SqlClient;
using System.Web.Configuration;

using System.Text;
using DevExpress.Web;
#endregion

#region Class
public partial class Reports_TA_UI_Report_DailyWagesDeduction : Base.BasePage
{
    /// <summary>
    /// Answers the rights and individual-user checks. Its results are cached in ViewState, so on
    /// later postbacks the checks are not repeated.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();

    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    string strSwipeCard = "";

    /// <summary>
    /// Converted from and to dates passed to the data call and viewer URL. They stay empty when the
    /// matching textbox is blank.
    /// </summary>
    string dtFrom = "";
    string dtTo = "";
    string Level = string.Empty;
    string employeeName = string.Empty;
    string empName = string.Empty;
    string empId = string.Empty;
    /// <summary>
    /// Employee auto id sent to the data call. It stays "0" unless the ReportsBasedOn session value
    /// is set and is not "False".
    /// </summary>
    private string strEmpAutoId = "0";

    private ResourceManager rm;
    private CultureInfo ci;
    private string strFromdate;
    private string gstrDateFormat;
    private string strTodate;
    /// <summary>
    /// A value of 1 or more marks an individual user. Such a user's filters come from the session
    /// instead of the page.
    /// </summary>
    private int intIndividualUser;
    private int shift;

    protected override void Page_Load(object sender, System.EventArgs e)
    {
        // The base page's load must run first, before this page adds its own permissions, scripts
        // and bindings.
        base.Page_Load(sender, e);

        #region SetPagePermission
        if (!Page.IsPostBack)
        {
            base.CheckPages(0);
            objCommon.menu("Attendance Reports", "268");
        }
        #endregion
        string strCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name is the active language string from session, and the strings are
        // loaded from the global resources assembly. Every caption and alert on the page comes
        // from this manager.
        rm = new ResourceManager(strCulture, System.Reflection.Assembly.Load("App_GlobalResources"));
        // Get Default Culture												
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        String csname1 = "SetAlertMessages";
        String cstext1 = "";
        cstext1 += "<script language='javascript'>";
        // Passes localized alert texts to client-side validation functions as quoted JavaScript
        // arguments. A resource string containing a single quote would break the generated call.
        cstext1 += "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci)
           + "','" + rm.GetString("Alert_EnterToDate", ci) + "','" + rm.GetString("Alert_EntervalidMinimumWorkHours", ci) + "');";
        cstext1 += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";

        cstext1 += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";

        cstext1 += "</script>";
        // The script is registered under a fixed key, so it is emitted at most once per request.
        Page.RegisterStartupScript(csname1, cstext1);

        if (!IsPostBack)
        {
            // LoadStrings runs before the lists are bound. It relies on the markup already holding
            // items at the indexes it sets, such as three gender items and two report type items.
            LoadStrings(ci);
            UserRights();
            BindingEmployeeCategoryandType();
            BindShift();
            BindDesignation();

            if (Request.QueryString["Source"] != null)
            {
                // Email mode serves the scheduler popup. Dates are hidden because schedules carry
                // their own duration, and the view row is hidden because only Save is used there.
                if (Request.QueryString["Source"].ToString() == "Email")
                {
                    divdateTime.Visible = false;
                    trView.Visible = false;

                    if (Request.QueryString["ScheduleId"] != null)
                    {
                        DataSet ds = new DataSet();
                        // Table 0 holds the saved filter values and table 1 holds the report type.
                        // The code reads row 0 of table 1 whenever table 0 has a row.
                        ds = rptEmp.GetEmailSchedulerFilterDetails(Convert.ToInt32(Request.QueryString["ScheduleId"]));

                        if (ds.Tables.Count > 0)
                        {
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                txtEmployeeName.Text = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeName"]);
                                ddlEmpCatagory.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeCategory"]);
                                ddlDesignation.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["DesignationID"]);
                                txtEmployeeId.Text = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeID"]);
                                ddlShift.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["shift"]);
                                ddlGender.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["Gender"]);
                                ddlEmpType.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeType"]);
                                Session["EMailParentId"] = Convert.ToString(ds.Tables[0].Rows[0]["ParentID"]);

                                rbReportType.SelectedValue = Convert.ToString(ds.Tables[1].Rows[0]["ReportType"]);
                            }
                        }
                    }
                    else if (Convert.ToString(Session["hdnReportFilters"]) != String.Empty)
                    {
                        // Parses the string built by btnSave_Click, in the form
                        // "@name=value,@name=value". Values are taken by position, following the
                        // order btnSave_Click appends them.
                        string str = Convert.ToString(Session["hdnReportFilters"]);

                        string[] arrStr = new string[50];
                        string[] arrFinalStr = new string[50];

                        arrStr = str.Split(',');

                        for (int i = 0; i < arrStr.Length; i++)
                        {
                            string[] arrStrInt = new string[5];
                            arrStrInt = arrStr[i].Split('=');

                            // Keeps only the text after '='. For example, "@shift=3" becomes "3",
                            // stored at the pair's index.
                            arrFinalStr[i] = arrStrInt[1];
                        }

                        // Index 3 is @shift, 4 is @EmployeeName, 2 is @EmployeeId, 6 is category,
                        // 7 is type, 11 is ParentId, 12 is DesignationID and 13 is Gender.
                        // Reordering the appends in btnSave_Click would shift these.
                        ddlShift.SelectedValue = arrFinalStr[3].ToString();
                        // Restores commas that btnSave_Click replaced with "~", so that the comma
                        // split above does not break multi-value entries.
                        txtEmployeeName.Text = arrFinalStr[4].ToString().Replace("~", ",");
                        txtEmployeeId.Text = arrFinalStr[2].ToString().Replace("~", ",");
                        ddlEmpCatagory.SelectedValue = arrFinalStr[6].ToString();
                        ddlEmpType.SelectedValue = arrFinalStr[7].ToString();
                        ddlDesignation.SelectedValue = Convert.ToString(arrFinalStr[12]);
                        ddlGender.SelectedValue = Convert.ToString(arrFinalStr[13]);

                        Session["EMailParentId"] = Convert.ToString(arrFinalStr[11]);
                        rbReportType.SelectedValue = Convert.ToString(Session["ReportType"]);
                    }
                }
            }
            else
            {
                divdateTime.Visible = true;
                trView.Visible = true;
            }
            if (Request.QueryString["ScheduleId"] != null)
            {
                // Asks the client to run GethiddenValue after load whenever a schedule id is
                // present, whatever the Source value.
                string sValue = hdnReportFilters.Value;

                string script = "<script language='javascript' type='text/javascript'>";
                script = script + "GethiddenValue();";
                script = script + " </script>";
                this.RegisterStartupScript("setScript", script);
            }

            // A null value converts to 0 here, so this branch runs whenever any parentLevelId is
            // left in session. That previous selection is cleared on first load.
            if (Session["parentLevelId"] != null || Convert.ToInt16(Session["parentLevelId"]) != 0)
            {
                Session["parentLevelId"] = null;
            }

            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            // Adds title tooltips to the designation items at prerender, after any binding on this
            // request.
            ddlDesignation.PreRender += new System.EventHandler(LB_PreRender);
            // Defaults the range to the current month so far. For example, on the 15th the range
            // runs from the 1st to the 15th, both shown in the session date format.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
        }
        else
        {
            // Postbacks apply the same visibility rule as the first load, based on the Source
            // query value.
            if (Request.QueryString["Source"] != null)
            {
                if (Request.QueryString["Source"].ToString() == "Email")
                {
                    divdateTime.Visible = false;
                    trView.Visible = false;
                }
            }
            else
            {
                divdateTime.Visible = true;
                trView.Visible = true;
            }
        }

        // The individual-user check is made once and kept in ViewState for the page's lifetime.
        if (ViewState["vsintIndividualUser"] != null)
            intIndividualUser = Convert.ToInt16(ViewState["vsintIndividualUser"]);
        else
        {
            intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
            ViewState["vsintIndividualUser"] = intIndividualUser;
        }

        if (intIndividualUser >= 1) //-- For  Individual User Not Show Organisation Levels
        {
            // Individual users see no organisation level or employee filters. Their own employee
            // code is used instead in commonfieldsAndValues and btnSave_Click.
            PlaceHolderMonthlyAttendance.Controls.Clear();
            divEmployeeDetails.Visible = false;
        }

        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        #region Date Conversion
        // Runs on every request, before click events fire, so the button handlers find strFromdate
        // and strTodate already converted from the user's date format.
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
        #endregion Date Conversion

        // Page_PreInit picks this master page whenever a Source query value is present, and the
        // popup then hides the page header.
        if (Page.MasterPageFile.ToString() == "TA_Popup_Report_MasterPage.master")
            conHeader.Visible = false;
    }

    protected void Page_PreInit(object sender, EventArgs e)
    {
        // The master page can only be changed in PreInit. Any Source value, not only Email,
        // switches to the popup master.
        if (Request.QueryString["Source"] != null)
        {
            Page.MasterPageFile = "TA_Popup_Report_MasterPage.master";
        }
    }

    public void BindShift()
    {
        ShiftEvenData objShiftData = new ShiftEvenData();
        DataSet ds = new DataSet();
        string ParentId = string.Empty;

        // Shifts are limited by the user's group and level rights. Shift names that equal "No
        // Shift" are replaced with the localized caption before binding.
        ds = objShiftData.SelectShift(Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), 0);
        foreach (DataRow row in ds.Tables[0].Rows)
        {
            if (row["Shift_Name"] != null && row["Shift_Name"].ToString() == "No Shift")
            {
                row["Shift_Name"] = rm.GetString("Caption_NoShift", ci);
            }
        }
        // Binding happens only when shifts exist. The "All" item with value 0 is inserted at the
        // top either way, so value 0 means every shift.
        if (ds.Tables[0].Rows.Count > 0)
        {
            ddlShift.DataSource = ds;
            ddlShift.DataTextField = "Shift_Name";
            ddlShift.DataValueField = "Shift_Id";
            ddlShift.DataBind();

        }
        ListItem item = new ListItem();
        item.Value = "0";
        item.Text = rm.GetString("ExportData_All", ci);
        ddlShift.Items.Insert(0, item);

        BindTitle(ddlShift);
    }

    private void BindTitle(DropDownList ddl)
    {
        // Copies each item's text into a title attribute so that long names show in full as
        // tooltips.
        foreach (ListItem item in ddl.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }

    private void BindDesignation()
    {

        DataSet ds = new DataSet();
        // Binding is skipped when the dataset is null or has no rows, and then the list keeps its
        // markup items.
        ds = objEmployee.select_CommonDesignation();

        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlDesignation.DataSource = ds;
                ddlDesignation.DataTextField = "TitleName";
                ddlDesignation.DataValueField = "TitleId";
                ddlDesignation.DataBind();
            }
            ds.Dispose();
            BindTitle(ddlDesignation);
        }
    }


    private void BindingEmployeeCategoryandType()
    {

        DataSet dscat = new DataSet();
        // Category and type are bound independently. A null or empty result for one does not
        // affect the other.
        dscat = objEmployee.SelectCategoryDetailsEmployee("");

        if (dscat != null)
        {
            if (dscat.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = dscat;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            dscat.Dispose();
            BindTitle(ddlEmpCatagory);
        }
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
            BindTitle(ddlEmpType);
        }
    }

    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime dtToday = Convert.ToDateTime(System.DateTime.Today.Date);
            // Valid only if the from date is today or earlier. For example, with today the 10th, a
            // from date of the 11th gives ts.Days = 1 and fails.
            DateTime dtFrom = DateTime.Parse(strFromdate);
            TimeSpan ts = dtFrom.Subtract(dtToday);
            int selDays = ts.Days;

            if (selDays <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                base.Message(rm.GetString("Alert_EnterValidFromDate", ci));
                e.IsValid = false;
            }
        }
        catch { }
    }

    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            DateTime dtToday = Convert.ToDateTime(System.DateTime.Today.Date);
            DateTime dtTo = DateTime.Parse(strTodate);
            TimeSpan ts = dtTo.Subtract(dtToday);
            int selDays = ts.Days;

            // Like ValidateFromDate, this allows the to date to be today or any past date.
            if (selDays <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                base.Message(rm.GetString("Alert_EnterValidToDate", ci));
                e.IsValid = false;
            }
        }
        catch { }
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

            DateTime dtTo = DateTime.Parse(strTodate);
            DateTime dtFrom = DateTime.Parse(strFromdate);

            // The to date must not be before the from date, and the same day gives 0 days and is
            // accepted. For example, from the 5th to the 3rd gives -2 and fails.
            TimeSpan ts = dtTo.Subtract(dtFrom);
            int selDays = ts.Days;

            if (selDays >= 0)
            {
                e.IsValid = true;
            }
            else
            {

                base.Message(rm.GetString("Msg_SelectvaliddatecomparewithFromdate", ci));
                e.IsValid = false;
            }
        }
        catch { }
    }

    /// <summary>
    /// LoadStrings method is used to Load the Resource String Values Depending upon the Current Culture.
    /// </summary>
    /// <param name="ci">Contains the current culture.</param>
    private void LoadStrings(CultureInfo ci)
    {
        //Filter type radio button list																						
        lblFilter.Text = rm.GetString("lblFilter", ci);

        // Panel btn_view																						

        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        

        // Page Text                                                                                   
        lblMonthlyAttendanceReport.Text = "Daily Wages Deduction Report";
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);

        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);

        // Relabels the first markup item of each list; item 0 of gender becomes "both" and item 0
        // of designation becomes "all".
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);


        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);
        lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);

        lblReportType.Text = rm.GetString("EmployeeInOutReportType", ci);
        lblDateFilter.Text = rm.GetString("lbl_DateFilter", ci);

        rbCustom.Text = rm.GetString("rb_Custom", ci);
        rbpreviousMonth.Text = rm.GetString("rb_PreviousMonth", ci);
        rbpreviousweek.Text = rm.GetString("rb_PreviousWeek", ci);
        rbThisMonth.Text = rm.GetString("rb_ThisMonth", ci);
        rbThisweek.Text = rm.GetString("rb_ThisWeek", ci);
        lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);
        // Item 0 selects the detail report and item 1 the summary. Index 0 maps to option 0 in
        // getAttendanceData, BindDataToReport and LoadReport.
        rbReportType.Items[0].Text = rm.GetString("EmployeeInOutDetails", ci);
        rbReportType.Items[1].Text = rm.GetString("EmployeeInOutSummary", ci);
        btn_Export.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ExporttoExcel", ci);
    }

    #region "Business Logic Methods"

    #region "User Defined Methods"

    /// <summary>
    /// UserRights method is used to find wether the user login has right for viewing the Report.
    /// </summary>        
    private void UserRights()
    {

        // Rights are fetched once for menu id 268 and the user's group. They are stored in
        // ViewState only when a row comes back.
        if (ViewState["vsUserRights"] != null)
            ds_Checkuser = (DataSet)ViewState["vsUserRights"];
        else
            ds_Checkuser = objCheckUser.checkRights(268, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");

        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {

            ViewState["vsUserRights"] = ds_Checkuser;

            // A null viewPrv is treated as granted, so only an explicit value other than 1 hides
            // the view and export buttons.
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
            // Users with no rights row at all are sent back to the reports landing page.
            Response.Redirect("ReportsLandingPage.aspx");
        }

    }

    private void LB_PreRender(object sender, System.EventArgs e)
    {
        // Sets title attributes on the designation items again, just before they render.
        foreach (ListItem item in ddlDesignation.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }

    #endregion

    private void commonfieldsAndValues()
    {
        
        // Uses the dates converted in Page_Load. A blank textbox leaves the field at its previous
        // value, which is empty on a fresh request.
        if (txtFromDate.Text != "") dtFrom = strFromdate;
        if (txtToDate.Text != "") dtTo = strTodate;
        
        // The shift list's values are numeric, and "All" is 0.
        shift = Convert.ToInt32(ddlShift.SelectedValue);

        if (intIndividualUser >= 1)
        {
            // if individual user get from employee 
            empName = string.Empty;
            Level = string.Empty;
            // An individual user is reported only through their own employee code, with no name or
            // level filter.
            empId = Convert.ToString(Session["EmployeeCodeId"]);
        }
        else
        {
            // if admin or other users get from textbox
            empName = Convert.ToString(txtEmployeeName.Text);
            empId = Convert.ToString(txtEmployeeId.Text.Trim());

            // This quote-doubled copy goes only to the viewer URL in LoadReport. getAttendanceData
            // receives the raw empName.
            employeeName = txtEmployeeName.Text.Replace("'", "''");
            // Resolves the selected parent level and the user's level rights into the level list
            // sent to the data call.
            Level = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
        }
        if (Session["ReportsBasedOn"] != null)
        {
            // The value "False" forces an auto id of 0. Any other value uses the logged-in
            // employee's EmpAutoID.
            switch (Convert.ToString(Session["ReportsBasedOn"]))
            {
                case "False":
                    strEmpAutoId = "0";
                    break;
                default:
                    strEmpAutoId = Convert.ToString(Session["EmpAutoID"]);
                    break;
            }

        }
    }

    private DataSet getAttendanceData()
    {
        DataSet dsEmp = new DataSet();
        
        // All dropdown values must convert to integers, except gender. The last argument is 0 for
        // the detail report and 1 for the summary.
        dsEmp = rptEmp.GetDailyWagesDetails(dtFrom, dtTo, empName, Level, empId,
              Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue),
              Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), Convert.ToInt16(Session["parentLevelId"]),
              Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, shift,Convert.ToInt64(strEmpAutoId),
              rbReportType.Items[0].Selected ? 0 : 1);
        return dsEmp;
    }
    /// <summary>
    /// btn_View_Click method opens the report viewer for the selected filters
    /// </summary>
    /// <param name="sender">Contains the reference to the control/object that raised the event.</param>
    /// <param name="e">Contains the event data.</param>
    protected void btn_View_Click(object sender, System.EventArgs e)
    {//view
        BindDataToReport("View", 0);
    }

    /// <summary>
    /// Fetches the report data and either shows it or exports it
    /// </summary>
    /// <param name="whichBtn"></param>
    /// <param name="isgrid"></param>
    private void BindDataToReport(string whichBtn, int isgrid)
    {
        // Page.IsValid reflects the three custom validators, which have already run by the time a
        // click handler fires. If any validator fails, nothing is fetched.
        if (this.Page.IsValid == true)
        {
            int rptOption;
            DataSet dsEmp = new DataSet();

            // Must run before getAttendanceData, which reads the fields this call fills.
            commonfieldsAndValues();
            dsEmp = getAttendanceData();
            // "Table" is the default name of the first result table. A missing or empty table
            // shows the no-record alert and stops.
            if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
            {
                base.Message(rm.GetString("Alert_Thereisnorecord", ci));
                return;
            }

            rptOption = rbReportType.Items[0].Selected ? 0 : 1;
            string rpttype = rbReportType.Items[0].Selected ? "Daily Wages Penalty Detail" : "Daily Wages Penalty Summary";
            switch (whichBtn)
            {
                case "View":
                    LoadReport(dsEmp, isgrid);
                    break;
                case "Export":
                    // The export page receives the dataset through session. The report name, raw
                    // date text and option travel in the query string.
                    Session["Export_ExcelData"] = dsEmp;
                    Response.Redirect("Excel_Export.aspx?ReportName=" + rpttype + "&FrmDate=" + Convert.ToString(txtFromDate.Text) + "&toDate=" + Convert.ToString(txtToDate.Text) + "&rptoption=" + rptOption);
                    break;
            }
        }
    }

    /// <summary>
    /// To Load the Report Viewer.
    /// </summary>
    /// <param name="ds"></param>
    private void LoadReport(DataSet dsEmp, int grid)
    {
        // The viewer page reads the dataset from this session key. The query values shown below
        // describe the filters that were used.
        Session["DailyWagesPenalty"] = dsEmp;
        int rptoption = rbReportType.Items[0].Selected ? 0 : 1;

        // Text values go through QueryValue so that characters such as & or spaces cannot split
        // the query. Numeric values are appended as they are.
        OpenreportViewer("window.open('TA_UI_Report_ReportViewer.aspx?isDetailed=" + rptoption
            + "&ReportName=DailyWagesPenalty&dtFrom=" + QueryValue(dtFrom) + "&dtTo=" + QueryValue(dtTo)
            + "&empid=" + QueryValue(empId) + "&shft=" + shift + "&EmpName=" + QueryValue(employeeName) 
            + "&Level=" + QueryValue(Level) + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) 
            + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) 
            + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]) 
            + "&UserGroupName=" + QueryValue(Convert.ToString(Session["UserGroupName"])) 
            + "&GradeLevel=" + QueryValue(Convert.ToString(Session["GradeLevel"]))
            + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) 
            + "&Gender=" + QueryValue(ddlGender.SelectedValue)
            + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');");
    }

    private static string QueryValue(string value)
    {
        // Null becomes an empty string, and reserved characters are percent-encoded. For example,
        // "A&B" becomes "A%26B".
        return Uri.EscapeDataString(value ?? string.Empty);
    }

    private void OpenreportViewer(string redirection)
    {
        string csname1 = "PopupScriptpage";
        string cstext1 = "";
        cstext1 += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
        cstext1 += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
        cstext1 += "<script language='javascript'>";
        cstext1 += redirection;
        cstext1 += "</script>";
        // Response.Write puts the markup at the start of the response, ahead of the page's
        // rendered output, so the popup script runs as the page loads.
        Response.Write(cstext1);

    }
    #region for building filters from report schedular

    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            if (this.Page.IsValid == true)
            {
                // These locals hide the fields of the same names. empName is not redeclared, so it
                // still writes to the field.
                string ManagerId = string.Empty, Level = string.Empty, empId = string.Empty, employeeName = string.Empty;
                int shift = 0;

                shift = Convert.ToInt32(ddlShift.SelectedValue);

                if (intIndividualUser >= 1)
                {
                    // if individual user get from employee 
                    empName = string.Empty;
                    Level = string.Empty;
                    empId = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    // if admin or other users get from textbox
                    empName = Convert.ToString(txtEmployeeName.Text);
                    empId = Convert.ToString(txtEmployeeId.Text.Trim());


                    employeeName = txtEmployeeName.Text.Replace("'", "''");
                    Level = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));


                    // Commas in values become "~" because commas separate the pairs. Page_Load
                    // turns them back when it restores the filters.
                    if (Level.Contains(",")) Level = Level.Replace(",", "~");
                    if (employeeName.Contains(",")) employeeName = employeeName.Replace(",", "~");
                    if (empId.Contains(",")) empId = empId.Replace(",", "~");
                }

                // Data Is Passed Using Session
                StringBuilder tmpSessionStr = new StringBuilder();

                // Both branches write the same pairs in the same order, and the detail branch (0)
                // adds a final @Export=0. The two date entries hold fixed words rather than the
                // typed dates.
                switch (rbReportType.SelectedValue)
                {
                    case "0":
                        tmpSessionStr.Append("@fromDat= Duration_From ,");
                        tmpSessionStr.Append("@ToDat= Duration_To ,");
                        tmpSessionStr.Append("@EmployeeId=" + empId + ",");
                        tmpSessionStr.Append("@shift=" + shift + ",");
                        tmpSessionStr.Append("@EmployeeName=" + employeeName + ",");
                        tmpSessionStr.Append("@LevelID=" + Level + ",");
                        tmpSessionStr.Append("@employeeCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + ",");
                        tmpSessionStr.Append("@employeeType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + ",");
                        tmpSessionStr.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                        tmpSessionStr.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                        tmpSessionStr.Append("@EmpSwipeCard=" + strSwipeCard + ",");
                        tmpSessionStr.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]) + ",");
                        tmpSessionStr.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                        tmpSessionStr.Append("@Gender=" + ddlGender.SelectedValue + ",");
                        tmpSessionStr.Append("@EmpAutoId=0" + ",");
                        tmpSessionStr.Append("@Export=0");
                        break;
                    case "1":
                        tmpSessionStr.Append("@fromDat= Duration_From ,");
                        tmpSessionStr.Append("@ToDat= Duration_To ,");
                        tmpSessionStr.Append("@EmployeeId=" + empId + ",");
                        tmpSessionStr.Append("@shift=" + shift + ",");
                        tmpSessionStr.Append("@EmployeeName=" + employeeName + ",");
                        tmpSessionStr.Append("@LevelID=" + Level + ",");
                        tmpSessionStr.Append("@employeeCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + ",");
                        tmpSessionStr.Append("@employeeType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + ",");
                        tmpSessionStr.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                        tmpSessionStr.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                        tmpSessionStr.Append("@EmpSwipeCard=" + strSwipeCard + ",");
                        tmpSessionStr.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]) + ",");
                        tmpSessionStr.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                        tmpSessionStr.Append("@Gender=" + ddlGender.SelectedValue + ",");
                        tmpSessionStr.Append("@EmpAutoId=0");
                        break;
                }
                // here is the diffrence when you pass the data from session it comes in as string
                // so u need to know where to assign exactly what
                Session["hdnReportFilters"] = string.Empty;
                // The StringBuilder itself is stored. Page_Load reads it back through
                // Convert.ToString, which yields its text.
                Session["hdnReportFilters"] = tmpSessionStr;

                Session["ReportType"] = rbReportType.SelectedValue;

                //  script to get the selected value and send it back to schedular
                String cstext1 = "<script language=\"javascript\">";
                // Writes the filters, report type and parent level id into hidden fields of the
                // top-level scheduler page. JavaScriptStringEncode keeps quotes in the values from
                // ending the script strings.
                cstext1 += "{window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='" + HttpUtility.JavaScriptStringEncode(tmpSessionStr.ToString()) + "'; window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnReportType').value='" + HttpUtility.JavaScriptStringEncode(rbReportType.SelectedValue) + "'; window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnCompanyId').value='" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "';}";
                // Closes the scheduler's report modal once the values are handed back.
                cstext1 += "parent.$('#myModalReport').modal('hide');";
                cstext1 += "</script>";
                Response.Write(cstext1);
            }
        }
        catch { }
    }

    protected void btnBack_Click(object sender, EventArgs e)
    {
        string strMessageScript = "<script language='javascript'>";

        // Closes the scheduler modal without saving any filters.
        strMessageScript = strMessageScript + "parent.$('#myModalReport').modal('hide');";
        strMessageScript = strMessageScript + "</script>";
        Page.RegisterStartupScript("close report window", strMessageScript);

    }

    #endregion

    #endregion

    protected void btn_Export_Click(object sender, EventArgs e)
    {//export
        // Runs the same validation and data fetch as View, then hands the data to the Excel export
        // page.
        BindDataToReport("Export", 0);
    }
}
#endregion
