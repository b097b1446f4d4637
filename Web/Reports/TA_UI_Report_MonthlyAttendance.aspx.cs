/*
 * Builds a monthly attendance report from the filter controls on this page and delivers it as a
 * grouped on-page grid, a pop-up report viewer, a redirect to a shared Excel export page or a
 * directly written NPOI workbook. Page_Load prepares localized labels, binds the dropdowns, and in
 * the Email source mode restores saved filters from a schedule record or from the session filter
 * string. The View, grid and Export handlers all go through BindDataToReport, which runs the
 * validators, copies control values into page fields with commonfieldsAndValues, and then fetches
 * data with getAttendanceData. That call order matters, because getAttendanceData and LoadReport
 * read only those fields. Data reaches the report viewer and the export page through session keys,
 * not through the query string. In the scheduler mode, btnSave_Click serialises the filters into a
 * comma-separated "@Name=value" string, which Page_Load later splits back by position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Globalization;
using System.Threading;

using AjaxControlToolkit;
using Base;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using BorderStyle = NPOI.SS.UserModel.BorderStyle;
using NPOI.SS.Util;

public partial class Reports_TA_UI_Report_MonthlyAttendance : BasePage
{
    #region Globals

    /// <summary>
    /// Rights rows from checkRights; UserRights fills this from ViewState when it is cached there,
    /// otherwise from the database.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();

    /// <summary>
    /// Filter values below are filled by commonfieldsAndValues on each report request and then read
    /// by getAttendanceData and LoadReport; the rest of the page keeps them only as defaults.
    /// </summary>
    string strSwipeCard = "";
    /// <summary>
    /// Set anew in Page_Load on every request; every localized string lookup in this class depends
    /// on rm and ci being set first.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;

    /// <summary>
    /// These stay empty when the matching date box is empty, because commonfieldsAndValues copies
    /// them only from non-empty text boxes.
    /// </summary>
    string dtFrom = "";
    string dtTo = "";
    /// <summary>
    /// Hold the date text after objCommon.DateConvertion; Page_Load recomputes them each request
    /// and the validators overwrite them again.
    /// </summary>
    string strFromdate;
    string gstrDateFormat;
    string strTodate;
    string Level = string.Empty;
    string employeeName = string.Empty;
    string empName = string.Empty;
    string empId = string.Empty;
    /// <summary>
    /// Passed through Convert.ToInt64 in getAttendanceData, so it must stay numeric; it stays "0"
    /// unless Session["ReportsBasedOn"] is set to something other than "False".
    /// </summary>
    string strEmpAutoId = "0";
    /// <summary>
    /// Result of the license check in Page_Load; a value of 1 hides divProduct.
    /// </summary>
    int payrollConfig;
    /// <summary>
    /// A value of 1 or more limits every query to the logged-in employee's code and hides the
    /// hierarchy and employee filters; it is cached in ViewState after the first lookup.
    /// </summary>
    int intIndividualUser;
    /// <summary>
    /// Selected shift id; 0 is the "All" item that BindShift inserts at the top of ddlShift.
    /// </summary>
    int shift;
    string MinWorkHours = "";

    /// <summary>
    /// Shared NPOI font and styles; getStyles and ExportToExcelHorizontal create them anew for each
    /// workbook, because an HSSF style is only valid in the workbook that created it.
    /// </summary>
    HSSFFont pageheaderFont;
    HSSFCellStyle empDetailStyle;
    HSSFCellStyle DetailStyle;
    HSSFCellStyle MainStyle;
    HSSFCellStyle fieldHeaderStyle;
    HSSFCellStyle totalStyle;
    #endregion


    /// <summary>
    /// Runs on every request: it loads resources, handles first-load setup or Email-mode
    /// visibility, caches the individual-user flag, converts the date boxes, and adjusts buttons by
    /// report type before the click handlers run.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The grid stylesheet and site map provider come from session, so both follow the
        // signed-in user's settings.
        gvData.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        string strLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name is the active language taken from session, so each GetString call
        // below returns text in that language for culture ci.
        rm = new ResourceManager(strLanguage, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        if (!IsPostBack)
        {
            lnkbtnGrid.Enabled = true;             
            rbReportType.SelectedItem.Value = "0";
        }
        if (!this.Page.IsPostBack)
        {
            // Page access check and menu setup happen only on the first request, not on postbacks.
            base.CheckPages(0);
            objCommon.menu("Attendance Reports", "40");
            // When the license check returns 1, the product section is hidden.
            payrollConfig = objCommon.CheckPageExistsInLicense(185);
            if (payrollConfig == 1)
            {
                divProduct.Style.Add("display", "none");
            }
            //Set alert message in java script variables////
            string strmessage = "";
            // Passes localized alert texts to the client functions SetAlertMessages, MaxLengthh
            // and SetAlertCheckDate; the arguments are positional, so their order must match the
            // parameter order of those functions.
            strmessage = "<script language='javascript'>";
            strmessage = strmessage + "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "','" + rm.GetString("Alert_EntervalidMinimumWorkHours", ci) + "');";
            strmessage = strmessage + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strmessage = strmessage + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
            strmessage = strmessage + "</script>";
            this.Page.RegisterStartupScript("SetAlertMessages", strmessage);

            //To Clear the Grid Filter//                      
            Session.Remove("MonthlyAttendanceVerticalGrid");
            // LoadStrings renames the first item of several dropdowns and all three gender items,
            // so those items must already exist in the markup when it runs.
            LoadStrings(ci);
            // May redirect to the reports landing page when the user group has no rights row for
            // this page.
            UserRights();
            BindingEmployeeCategoryandType();
            BindShift();
            BindDesignation();
            // In Source=Email mode the page runs inside the scheduler pop-up: date fields, the
            // View row and the grid link are hidden and the Save row is shown instead.
            if (Request.QueryString["Source"] != null)
            {
                if (Request.QueryString["Source"].ToString() == "Email")
                {
                    divdateTime.Visible = false;
                    trView.Visible = false;
                    trSave.Visible = true;
                    lnkbtnGrid.Visible = false;
                    // With a ScheduleId, the stored filters are loaded into the controls: table 0
                    // supplies the filter values and table 1 supplies the report type.
                    if (Request.QueryString["ScheduleId"] != null)
                    {
                        DataSet dsEmailFilters = new DataSet();
                        dsEmailFilters = rptEmp.GetEmailSchedulerFilterDetails(Convert.ToInt32(Request.QueryString["ScheduleId"]));
                        if (dsEmailFilters.Tables.Count > 0)
                        {
                            if (dsEmailFilters.Tables[0].Rows.Count > 0)
                            {
                                txtEmployeeName.Text = Convert.ToString(dsEmailFilters.Tables[0].Rows[0]["EmployeeName"]);
                                ddlEmpCatagory.SelectedValue = Convert.ToString(dsEmailFilters.Tables[0].Rows[0]["EmployeeCategory"]);
                                ddlDesignation.SelectedValue = Convert.ToString(dsEmailFilters.Tables[0].Rows[0]["DesignationID"]);
                                txtEmployeeId.Text = Convert.ToString(dsEmailFilters.Tables[0].Rows[0]["EmployeeID"]);
                                ddlShift.SelectedValue = Convert.ToString(dsEmailFilters.Tables[0].Rows[0]["shift"]);
                                ddlGender.SelectedValue = Convert.ToString(dsEmailFilters.Tables[0].Rows[0]["Gender"]);
                                ddlEmpType.SelectedValue = Convert.ToString(dsEmailFilters.Tables[0].Rows[0]["EmployeeType"]);
                                txtMinWorkHours.Text = Convert.ToString(dsEmailFilters.Tables[0].Rows[0]["MinWorkHours"]);
                                Session["EMailParentId"] = Convert.ToString(dsEmailFilters.Tables[0].Rows[0]["ParentID"]);
                                rbReportType.SelectedValue = Convert.ToString(dsEmailFilters.Tables[1].Rows[0]["ReportType"]);
                            }
                        }
                    }
                    else
                    {
                        // Without a ScheduleId, the filters are restored from the string that
                        // btnSave_Click stored in session, in the form "@Name=value" pairs joined
                        // by commas.
                        if((Convert.ToString(Session["hdnReportFilters"]) != string.Empty))
                        { 
                            string strFilter = Convert.ToString(Session["hdnReportFilters"]);
                            // Split replaces both arrays, but strvalarray keeps its fixed length
                            // of 50, so the string may hold at most 50 pairs, and a pair without
                            // '=' throws at strarray[1].
                            string[] strfilterarray = new string[50];
                            string[] strvalarray = new string[50];
                            strfilterarray = strFilter.Split(',');
                            for (int i = 0; i < strfilterarray.Length; i++)
                            {
                                string[] strarray = new string[5];
                                strarray = strfilterarray[i].Split('=');
                                // Only the text between the first and second '=' of each pair is
                                // kept, so a value that itself contains '=' is cut short.
                                strvalarray[i] = strarray[1];
                            }
                            // The indexes follow the order in which btnSave_Click appends pairs: 0
                            // MinWorkHours, 3 EmployeeId, 4 shift, 5 EmployeeName, 7 category, 8
                            // type, 12 ParentId, 13 DesignationID, 14 Gender, 15 DataLoading.
                            txtMinWorkHours.Text = strvalarray[0].ToString();
                            ddlShift.SelectedValue = strvalarray[4].ToString();
                            // btnSave_Click turned commas inside values into '~' so that they
                            // would not split the pair list; here they are turned back into
                            // commas.
                            txtEmployeeName.Text = strvalarray[5].ToString().Replace("~", ",");
                            txtEmployeeId.Text = strvalarray[3].ToString().Replace("~", ",");
                            ddlEmpCatagory.SelectedValue = strvalarray[7].ToString();
                            ddlEmpType.SelectedValue = strvalarray[8].ToString();
                            ddlDesignation.SelectedValue = Convert.ToString(strvalarray[13]);
                            ddlGender.SelectedValue = Convert.ToString(strvalarray[14]);
                            ddlDataLoading.SelectedValue = strvalarray[15].ToString();
                            Session["EMailParentId"] = Convert.ToString(strvalarray[12]);
                            // The report type is not part of the filter string; btnSave_Click
                            // saves it in its own session key.
                            rbReportType.SelectedValue = Convert.ToString(Session["ReportType"]);
                        }
                    }
                }
            }
            else
            {
                divdateTime.Visible = true;
                trView.Visible = true;
                trSave.Visible = false;
            }
            // Runs the client function GethiddenValue whenever a schedule is being edited.
            if (Request.QueryString["ScheduleId"] != null)
            {
                string strMessage1 = "<script language='javascript' type='text/javascript'>";
                strMessage1 += "GethiddenValue();";
                strMessage1 += " </script>";
                this.RegisterStartupScript("setScript", strMessage1);
            }


            // Clears a hierarchy level left in session by an earlier page; later reads through
            // Convert.ToInt16 then yield 0.
            if (Session["parentLevelId"] != null || Convert.ToInt16(Session["parentLevelId"]) != 0)
            {
                Session["parentLevelId"] = null;
            }
            // Exposes the input date format to client-side script through a hidden field.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);

            // Wired only on the first request, so the tooltip titles from LB_PreRender are added
            // on that render only.
            ddlDesignation.PreRender += new System.EventHandler(this.LB_PreRender);

            // Default range runs from the start of the current month to today, both formatted with
            // the session display format MDateFormat.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
        }

        else
        {
            // On postbacks, the Email-mode visibility is applied again, while the other first-load
            // setup is skipped.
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
        // Caching in ViewState avoids repeating the user-group lookup on every postback.
        if (this.ViewState["vsintIndividualUser"] != null)
        {
            intIndividualUser = Convert.ToInt16(this.ViewState["vsintIndividualUser"]);
        }
        else
        {
            intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
            this.ViewState["vsintIndividualUser"] = intIndividualUser;
        }
        // Individual users cannot pick other employees, so the hierarchy placeholder and employee
        // detail filters are removed from the page.
        if (intIndividualUser >= 1)
        {
            PlaceHolderMonthlyAttendance.Controls.Clear();
            divEmployeeDetails.Visible = false;
        }
        // Converted here because Page_Load runs before click events; commonfieldsAndValues then
        // reads these converted values, not the raw text.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

        // The pop-up master page set in Page_PreInit has no need for the page header.
        if (this.Page.MasterPageFile.ToString() == "TA_Popup_Report_MasterPage.master")
        {
            conHeader.Visible = false;
        }
        // divCustom is hidden by default and shown only for package 156, which also disables the
        // second report type item and hides divproducts.
        divCustom.Style.Add("display", "none");
        if (Convert.ToString(Session["packageID"]) != "")
        {
            if ((Convert.ToString(Session["packageID"]) == "156"))
            {
                rbReportType.Items[1].Enabled = false;
                divCustom.Style.Add("display", "");
                divproducts.Style.Add("display", "none");
            }
        }
        // Reattaching the cached dataset lets grid callbacks such as sorting, grouping and export
        // work without running the query again.
        if (Session["MonthlyAttendanceVerticalGrid"] != null)
            gvData.DataSource = (DataSet)Session["MonthlyAttendanceVerticalGrid"];
        // Report type "4" has no grid or Excel export, so those controls are hidden; types other
        // than "0" and "4" show all three buttons.
        if (rbReportType.SelectedValue == "0")
        {
            lnkbtnGrid.Enabled = true;
        }
        else if (rbReportType.SelectedValue == "4")
        {
            lnkbtnGrid.Visible = false;
            btn_View.Visible = true;
            btn_Export.Visible = false;
        }
        else
        {
            lnkbtnGrid.Visible = true;
            btn_View.Visible = true;
            btn_Export.Visible = true;
        }
        // Runs again after the report-type block, so a user without view rights ends with View and
        // Export hidden even if that block just showed them.
        UserRights();
    }
    /// <summary>
    /// The master page can only be changed in PreInit; any Source query value selects the pop-up
    /// master, which Page_Load later checks by name.
    /// </summary>
    protected void Page_PreInit(object sender, EventArgs e)
    {
        if (Request.QueryString["Source"] != null)
        {
            this.Page.MasterPageFile = "TA_Popup_Report_MasterPage.master";

        }
    }

    /// <summary>
    /// Loads the shifts allowed for the user group and level rights, translates the "No Shift"
    /// name, and always adds an "All" item with value 0 at the top, even when no shifts come back.
    /// </summary>
    public void BindShift()
    {
        ShiftEvenData objShift = new ShiftEvenData();

        DataSet ds = new DataSet();
        ds = objShift.SelectShift(Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), 0);
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            string str = dr["Shift_Name"].ToString();
            switch (str)
            {
                case "No Shift":
                    dr["Shift_Name"] = rm.GetString("Caption_NoShift", ci);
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
        ListItem lst = new ListItem();
        lst.Value = "0";
        lst.Text = rm.GetString("ExportData_All", ci);
        ddlShift.Items.Insert(0, lst);
        this.BindTitle(ddlShift);
    }
    /// <summary>
    /// Puts each item's text in a title attribute so that long names still show as a tooltip when
    /// the dropdown is narrow.
    /// </summary>
    private void BindTitle(DropDownList ddl)
    {
        foreach (ListItem item in ddl.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }
    /// <summary>
    /// Binds designations only when the query returns rows; a null result leaves ddlDesignation
    /// with its markup items only.
    /// </summary>
    private void BindDesignation()
    {
        DataSet dsDesignation;
        dsDesignation = new DataSet();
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
            // Disposing after DataBind is harmless here, because the list items already hold
            // copies of the text and values.
            dsDesignation.Dispose();
            this.BindTitle(ddlDesignation);
        }
    }
    /// <summary>
    /// Binds the category and type dropdowns in the same way, each guarded against a null result or
    /// an empty table.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {

        DataSet ds1 = new DataSet();
        ds1 = objEmployee.SelectCategoryDetailsEmployee("");
        if (ds1 != null)
        {
            if (ds1.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = ds1;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }

            ds1.Dispose();
            this.BindTitle(ddlEmpCatagory);
        }
        DataSet ds2 = new DataSet();
        ds2 = objEmployee.SelectTypeDetailsEmployee("");
        if (ds2 != null)
        {
            if (ds2.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = ds2;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }

            ds2.Dispose();
            this.BindTitle(ddlEmpType);
        }
    }

    /// <summary>
    /// Server validator that rejects a From date later than today: with today as the 10th, a From
    /// date of the 11th gives Days = 1, which is invalid, while any earlier date gives 0 or less.
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            // Reads the text box again, not the field set in Page_Load, so the check uses exactly
            // what was posted.
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime cdate = Convert.ToDateTime(DateTime.Today.Date);
            DateTime sdate = System.DateTime.Parse(strFromdate);
            TimeSpan diff = sdate.Subtract(cdate);
            int days = diff.Days;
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
        catch (Exception ex)
        {
        }
    }
    /// <summary>
    /// Same future-date check as ValidateFromDate, applied to the To date with its own message.
    /// </summary>
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            DateTime cdate = Convert.ToDateTime(DateTime.Today.Date);
            DateTime sdate = System.DateTime.Parse(strTodate);
            TimeSpan diff = sdate.Subtract(cdate);
            int days = diff.Days;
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
        catch (Exception ex)
        {
        }
    }
    /// <summary>
    /// Accepts To on or after From: From 05 and To 03 gives -2 and fails, while equal dates give 0
    /// and pass.
    /// </summary>
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime tempTodate = System.DateTime.Parse(strTodate);
            DateTime tempFromdate = System.DateTime.Parse(strFromdate);
            TimeSpan diff = tempTodate.Subtract(tempFromdate);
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
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Fills labels, buttons and fixed dropdown items with text from the active resource set;
    /// rbReportType item 1 receives the lbl_Horizontal text that BindDataToReport later compares
    /// against.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {

        lblFilter.Text = rm.GetString("lblFilter", ci);
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblMonthlyAttendanceReport.Text = rm.GetString("Reports_MonthlyAttendance_MonthlyAttendanceReport", ci);

        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        lblMinimumWorkHours.Text = rm.GetString("Report_Minimum_Work_Hours", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);

        reqFromDate.ErrorMessage = rm.GetString("Alert_PleaseselectFromDate", ci);
        reqToDate.ErrorMessage = rm.GetString("Alert_PleaseselectToDate", ci);

        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);

        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);

        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);

        lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);
        btnSave.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci);
        lblReportType.Text = rm.GetString("MonthlyAttendanceReportType", ci);
        lblDateFilter.Text = rm.GetString("lbl_DateFilter", ci);
        rbCustom.Text = rm.GetString("rb_Custom", ci);
        rbpreviousMonth.Text = rm.GetString("rb_PreviousMonth", ci);
        rbpreviousweek.Text = rm.GetString("rb_PreviousWeek", ci);
        rbThisMonth.Text = rm.GetString("rb_ThisMonth", ci);
        rbThisweek.Text = rm.GetString("rb_ThisWeek", ci);
        lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);

        lblDataloading.Text = rm.GetString("EmployeeInOutReportType", ci);
        rbReportType.Items[0].Text = rm.GetString("lbl_Vertical", ci);
        rbReportType.Items[1].Text = rm.GetString("lbl_Horizontal", ci);
        btn_Export.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ExporttoExcel", ci);
        ddlDataLoading.Items[0].Text = rm.GetString("ExportData_All", ci);
    }

    /// <summary>
    /// Loads the page's rights row for the user's group; a DBNull or 1 in viewPrv allows viewing,
    /// any other value hides View and Export.
    /// </summary>
    private void UserRights()
    {
        if (this.ViewState["vsUserRights"] != null)
        {
            ds_Checkuser = (DataSet)this.ViewState["vsUserRights"];
        }
        else
        {
            ds_Checkuser = objCheckUser.checkRights(40, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        }
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // Cached in ViewState only when a row exists, so an empty result is queried again next
            // time, and then the user is redirected.
            this.ViewState["vsUserRights"] = ds_Checkuser;

            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
                btn_View.Visible = true;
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
    /// Adds tooltip titles to designation items just before rendering, after any binding has
    /// finished.
    /// </summary>
    private void LB_PreRender(Object sender, System.EventArgs e)
    {
        foreach (ListItem item in ddlDesignation.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }

    /// <summary>
    /// Copies the current filter values into page fields; it must run before getAttendanceData and
    /// LoadReport, which read only these fields.
    /// </summary>
    private void commonfieldsAndValues()
    {
        if (txtFromDate.Text != "")
        {
            dtFrom = strFromdate;
        }
        if (txtToDate.Text != "")
        {
            dtTo = strTodate;
        }
        shift = Convert.ToInt32(ddlShift.SelectedValue);
        // Individual users are always queried by their own employee code from session, with no
        // name or level filter.
        if (intIndividualUser >= 1)
        {
            empName = string.Empty;
            Level = string.Empty;
            empId = Convert.ToString(Session["EmployeeCodeId"]);
        }
        else
        {
            // empName keeps the raw text, while employeeName doubles single quotes; the two are
            // passed to different data methods.
            empName = Convert.ToString(txtEmployeeName.Text);
            empId = Convert.ToString(txtEmployeeId.Text.Trim());

            employeeName = txtEmployeeName.Text.Replace("'", "''");
            // getNodes builds the level list from the selected hierarchy node and the user's level
            // rights.
            Level = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
        }
        // "False" forces employee auto id 0; any other session value passes EmpAutoID through;
        // with no session value the field keeps its previous value, "0" by default.
        if (Session["ReportsBasedOn"] != null)
        {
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
        // Single quotes in the swipe card are doubled, just as in employeeName.
        strSwipeCard = txtSwipeCard.Text.ToString().Trim().Replace("'", "''");
        MinWorkHours = Convert.ToString(txtMinWorkHours.Text);
    }
    /// <summary>
    /// Picks the data call by report type: "0" and "2" use Proc_TA_RptMonthlyAttendance (package
    /// 161 uses SelectMonthlyAttendance_Ardlysis instead), "3" uses the same procedure, "4" uses
    /// the break-hours procedure, and any other value, including "1", uses the detail report.
    /// </summary>
    private DataSet getAttendanceData()
    {
        DataSet dsEmp = new DataSet();
        if (rbReportType.SelectedValue == "0" || rbReportType.SelectedValue == "2")
        {
            if (Convert.ToString(Session["packageID"]) != "")
            {
                if (Convert.ToString(Session["packageID"]) == "161")
                {
                    // Package 161 receives the quote-doubled employeeName, while the generic
                    // procedure calls receive the raw empName.
                    dsEmp = rptEmp.SelectMonthlyAttendance_Ardlysis(MinWorkHours, dtFrom, dtTo, employeeName, Level, empId, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), strSwipeCard, Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, shift, Convert.ToInt32(ddlDataLoading.SelectedValue), Convert.ToInt64(strEmpAutoId), 0);
                }
                else
                {
                    dsEmp = rptEmp.SelectMonthlyAttendanceReport("Proc_TA_RptMonthlyAttendance", MinWorkHours, dtFrom, dtTo, empName, Level, empId, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), strSwipeCard, Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, shift, Convert.ToInt32(ddlDataLoading.SelectedValue), Convert.ToInt64(strEmpAutoId), 0);
                }
            }
            else
            {
                dsEmp = rptEmp.SelectMonthlyAttendanceReport("Proc_TA_RptMonthlyAttendance", MinWorkHours, dtFrom, dtTo, empName, Level, empId, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), strSwipeCard, Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, shift, Convert.ToInt32(ddlDataLoading.SelectedValue), Convert.ToInt64(strEmpAutoId), 0);
            }
        }
        else if (rbReportType.SelectedValue == "3")
        {
            dsEmp = rptEmp.SelectMonthlyAttendanceReport("Proc_TA_RptMonthlyAttendance", MinWorkHours, dtFrom, dtTo, empName, Level, empId, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), strSwipeCard, Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, shift, Convert.ToInt32(ddlDataLoading.SelectedValue), Convert.ToInt64(strEmpAutoId), 0);
        }
        else if (rbReportType.SelectedValue == "4")
        {
            dsEmp = rptEmp.SelectMonthlyAttendanceReport("Proc_TA_RptMonthlyAttendanceBreakHours", MinWorkHours, dtFrom, dtTo, empName, Level, empId, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), strSwipeCard, Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, shift, Convert.ToInt32(ddlDataLoading.SelectedValue), Convert.ToInt64(strEmpAutoId), 0);
        }
        else
        {
            // The detail report reads EmpAutoID straight from session as an Int32 and ignores
            // strEmpAutoId.
            dsEmp = rptEmp.SelectMonthlyAttendanceDetailReport(MinWorkHours, dtFrom, dtTo, employeeName, Level, empId, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), strSwipeCard, Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, shift, Convert.ToInt32(ddlDataLoading.SelectedValue), Convert.ToInt32(Session["EmpAutoID"]));
        }
        return dsEmp;
    }

    /// <summary>
    /// Opens the report in the viewer pop-up; isgrid 0 means no on-page grid.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        BindDataToReport("View", 0);
    }
    /// <summary>
    /// Shared path for View, grid and Export: it validates, enforces the day limit for Horizontal,
    /// loads the data, then either shows it or exports it depending on whichBtn.
    /// </summary>
    private void BindDataToReport(string whichBtn, int isgrid)
    {
        // Page.IsValid needs the validators (date checks and comparison) to have run for this
        // postback.
        if (Page.IsValid)
        {
            DataSet dsEmp = new DataSet();
            // Compares the displayed item text, which LoadStrings sets from the lbl_Horizontal
            // resource, not the item value.
            if (rbReportType.SelectedItem.Text == "Horizontal")
            {
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                string strFromdate = txtFromDate.Text.Trim();
                string strTodate = txtToDate.Text.Trim();
                strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
                strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
                DateTime tempFromdate1 = Convert.ToDateTime(strFromdate);
                DateTime tempFromdate = tempFromdate1.Date;
                DateTime tempTodate = System.DateTime.Parse(strTodate);
                TimeSpan diff1 = tempTodate.Subtract(tempFromdate);
                // The range counts both end days: the 1st to the 31st gives 30 + 1 = 31 and
                // passes, while the 1st to the 1st of the next month in a 31-day month gives 32
                // and is rejected.
                int dateRange = diff1.Days;
                dateRange += 1;
                if (dateRange > 31)
                {
                    Message("Selected Date range should not exceed 31 Days");
                    return;
                }
            }
            commonfieldsAndValues();
            dsEmp = getAttendanceData();
            // "Table" is the default name of the first table a data adapter fills; a missing or
            // empty table ends the request with a no-records message.
            if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
            {
                Message(rm.GetString("Alert_Thereisnorecord", ci));
                return;
            }

            switch (whichBtn)
            {
                case "View":
                    LoadReport(dsEmp, isgrid);
                    break;
                case "Export":
                    switch (rbReportType.SelectedValue)
                    {
                        case "0":
                        case "2":
                            // For vertical exports, client-chosen columns are dropped, BRANCHNAME
                            // is renamed, and "2" also drops secondsession before the dataset goes
                            // to the shared export page.
                            removeUnWantedFields(dsEmp);
                            replaceName(dsEmp);
                            if (rbReportType.SelectedValue == "2")
                            {
                                if (dsEmp.Tables[0].Columns.Contains("secondsession"))
                                {
                                    dsEmp.Tables[0].Columns.Remove("secondsession");
                                }
                            }
                            Session["Export_ExcelData"] = dsEmp;
                            // The export page reads the dataset from Session["Export_ExcelData"];
                            // the query string carries only the report name and the date texts as
                            // typed.
                            Response.Redirect("Excel_Export.aspx?ReportName=Monthly Attendance" + "&FrmDate=" + System.Convert.ToString(this.txtFromDate.Text) + "&toDate=" + System.Convert.ToString(this.txtToDate.Text));
                            break;
                        case "1":
                            // Horizontal export is built here with NPOI; report types "3" and "4"
                            // export nothing.
                            ExportToExcelHorizontal(dsEmp);
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// Removes the comma-separated column names posted in hdnRemve from table 0, ignoring names
    /// that do not exist; nothing is removed when the field is empty.
    /// </summary>
    private void removeUnWantedFields(DataSet dsEmp)
    {
        if (Convert.ToString(hdnRemve.Value) != "")
        {
            string strRemoveColumns = Convert.ToString(hdnRemve.Value);
            string[] strRemoveArray;
            strRemoveArray = strRemoveColumns.Split(',');

            for (int i = 0; i < strRemoveArray.Length; i++)
            {
                if (dsEmp.Tables[0].Columns.Contains(strRemoveArray[i]))
                {
                    dsEmp.Tables[0].Columns.Remove(strRemoveArray[i]);
                }
            }
            // When table 1 has level details, they are copied into table 0 by position: only the
            // Level1Details column matches, so k rises once per table 1 row and row j fills row j,
            // which needs table 0 to have at least as many rows.
            if (dsEmp.Tables[1].Columns.Contains("Level1Details"))
            {
                if (!dsEmp.Tables[0].Columns.Contains("Level1Details"))
                    dsEmp.Tables[0].Columns.Add("Level1Details");
                if (!dsEmp.Tables[0].Columns.Contains("Level2Details"))
                    dsEmp.Tables[0].Columns.Add("Level2Details");
                if (!dsEmp.Tables[0].Columns.Contains("Level3Details"))
                    dsEmp.Tables[0].Columns.Add("Level3Details");
                int k = 0;
                for (int j = 0; j < dsEmp.Tables[1].Rows.Count; j++)
                {

                    foreach (DataColumn item in dsEmp.Tables[1].Columns)
                    {
                        if (item.ColumnName == "Level1Details")
                        {
                            dsEmp.Tables[0].Rows[k]["Level1Details"] = dsEmp.Tables[1].Rows[j]["Level1Details"];
                            dsEmp.Tables[0].Rows[k]["Level2Details"] = dsEmp.Tables[1].Rows[j]["Level2Details"];
                            dsEmp.Tables[0].Rows[k]["Level3Details"] = dsEmp.Tables[1].Rows[j]["Level3Details"];
                            k++;
                        }

                    }

                }
            }
        }
        // Commits the column and value changes so that the dataset leaves no pending row states.
        dsEmp.AcceptChanges();
    }
    /// <summary>
    /// Renames the BRANCHNAME column so that the export shows Department as its header.
    /// </summary>
    private void replaceName(DataSet dsEmp)
    {
        if (dsEmp.Tables[0].Columns.Contains("BRANCHNAME"))
        {
            dsEmp.Tables[0].Columns["BRANCHNAME"].ColumnName = "Department";
        }
    }
    /// <summary>
    /// For "0" and "2", grid 1 binds the on-page grid and caches the data in session; otherwise,
    /// like "1", "3" and "4", it stores the dataset in session and opens the viewer in a new
    /// window.
    /// </summary>
    private void LoadReport(DataSet dsEmp, int grid)
    {
        switch (rbReportType.SelectedValue)
        {
            case "0":
            case "2":
                if (grid == 1)
                {
                    gvData.Visible = true;
                    btnCustWindow.Visible = true;
                    lnkbtnpdf.Visible = true;
                    lnktbnexcel.Visible = true;
                    lnbtnClear.Visible = true;
                    lblmanual.Visible = true;
                    lnkbtnCSV.Visible = false;
                    lnkbtnCollapse.Visible = true;
                    lnkbtnExpand.Visible = true;
                    gvData.DataSource = dsEmp;
                    gvData.DataBind();
                    gvData.SearchPanelFilter = "";
                    // The grid title uses the date texts as typed, not the converted values.
                    gvData.SettingsText.Title = "Monthly Attendance Report - " + System.Convert.ToString(txtFromDate.Text) + " To " + System.Convert.ToString(txtToDate.Text);
                    // Layout 0 groups the grid by the Month column and expands every group.
                    ApplyLayout(0);
                    // Columns 6 to 15 and 17 are shown only for package 161; report type "2" also
                    // hides column 24.
                    if ((Convert.ToString(Session["packageID"]) != "161"))
                    {
                        gvData.Columns[6].Visible = false;
                        gvData.Columns[7].Visible = false;
                        gvData.Columns[8].Visible = false;
                        gvData.Columns[9].Visible = false;
                        gvData.Columns[10].Visible = false;
                        gvData.Columns[11].Visible = false;
                        gvData.Columns[12].Visible = false;
                        gvData.Columns[13].Visible = false;
                        gvData.Columns[14].Visible = false;
                        gvData.Columns[15].Visible = false;
                        gvData.Columns[17].Visible = false;
                    }
                    if (rbReportType.SelectedValue == "2")
                    {
                        gvData.Columns[24].Visible = false;
                    }
                    if (Convert.ToString(Session["packageID"]) != "")
                    {
                        if ((Convert.ToString(Session["packageID"]) == "156"))
                        {
                            DisableControls();
                        }
                    }
                    // Cached so that Page_Load can reattach the data on later grid callbacks and
                    // postbacks.
                    Session["MonthlyAttendanceVerticalGrid"] = dsEmp;
                }
                else
                {
                    Session["MonthlyAttendanceVertical"] = dsEmp;
                    // Every text value goes through ScriptValue because it is placed inside a
                    // single-quoted JavaScript string; numeric filters are converted to integers
                    // first; Iscustomizedrpt is 0 when the first rdbtnReport item is selected and
                    // 1 otherwise.
                    string strScrip = "window.open('TA_UI_Report_ReportViewer.aspx?isStraightReport="
                              + ScriptValue(rbReportType.SelectedValue) + "&Iscustomizedrpt=" + (rdbtnReport.Items[0].Selected ? 0 : 1) + "&ReportName=MonthlyAttendance"
                              + "&MonthlydataLoadingVer=" + Convert.ToInt32(ddlDataLoading.SelectedValue)
                              + "&dtFrom=" + ScriptValue(dtFrom)
                              + "&dtTo=" + ScriptValue(dtTo)
                              + "&empid=" + ScriptValue(empId)
                              + "&shft=" + shift
                              + "&EmpName=" + ScriptValue(employeeName)
                              + "&Level=" + ScriptValue(Level)
                              + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue)
                              + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue)
                              + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"])
                              + "&UserGroupName=" + ScriptValue(Session["UserGroupName"])
                              + "&GradeLevel=" + ScriptValue(Session["GradeLevel"])
                              + "&MinWorkHours=" + ScriptValue(MinWorkHours)
                              + "&SwipeCard=" + ScriptValue(strSwipeCard) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + ScriptValue(ddlGender.SelectedValue) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                    OpenreportViewer(strScrip);
                }
                break;
            case "1":

                // Horizontal data goes under its own session key, and the viewer is opened with
                // ReportName MonthlyAttendanceDetail and no isStraightReport or Iscustomizedrpt
                // values.
                Session["MonthlyAttendanceHorizontal"] = dsEmp;
                string strScriptHor = "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=MonthlyAttendanceDetail"
                             + "&MonthlydataLoadingVer=" + Convert.ToInt32(ddlDataLoading.SelectedValue)
                             + "&dtFrom=" + ScriptValue(dtFrom)
                             + "&dtTo=" + ScriptValue(dtTo)
                             + "&empid=" + ScriptValue(empId)
                             + "&shft=" + shift
                              + "&EmpName=" + ScriptValue(employeeName)

                             + "&Level=" + ScriptValue(Level)
                             + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue)
                             + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue)
                             + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"])
                             + "&UserGroupName=" + ScriptValue(Session["UserGroupName"])
                              + "&GradeLevel=" + ScriptValue(Session["GradeLevel"])
                              + "&MinWorkHours=" + ScriptValue(MinWorkHours)
                              + "&SwipeCard=" + ScriptValue(strSwipeCard) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue)
                              + "&Gender=" + ScriptValue(ddlGender.SelectedValue) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                OpenreportViewer(strScriptHor);
                break;
            case "3":
                Session["MonthlyAttendanceVertical"] = dsEmp;
                string strScrip1 = "window.open('TA_UI_Report_ReportViewer.aspx?isStraightReport="
                          + ScriptValue(rbReportType.SelectedValue) + "&Iscustomizedrpt=" + (rdbtnReport.Items[0].Selected ? 0 : 1) + "&ReportName=MonthlyAttendance"
                          + "&MonthlydataLoadingVer=" + Convert.ToInt32(ddlDataLoading.SelectedValue)
                          + "&dtFrom=" + ScriptValue(dtFrom)
                          + "&dtTo=" + ScriptValue(dtTo)
                          + "&empid=" + ScriptValue(empId)
                          + "&shft=" + shift
                          + "&EmpName=" + ScriptValue(employeeName)
                          + "&Level=" + ScriptValue(Level)
                          + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue)
                          + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue)
                          + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"])
                          + "&UserGroupName=" + ScriptValue(Session["UserGroupName"])
                          + "&GradeLevel=" + ScriptValue(Session["GradeLevel"])
                          + "&MinWorkHours=" + ScriptValue(MinWorkHours)
                          + "&SwipeCard=" + ScriptValue(strSwipeCard) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + ScriptValue(ddlGender.SelectedValue) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                OpenreportViewer(strScrip1);
                break;
            case "4":
                // Sets the vertical and horizontal session keys to empty strings and stores the
                // break-hours data under its own key before opening the viewer.
                Session["MonthlyAttendanceHorizontal"] = "";
                Session["MonthlyAttendanceVertical"] = "";
                Session["MonthlyAttendanceBreakHours"] = dsEmp;
                string strScrip2 = "window.open('TA_UI_Report_ReportViewer.aspx?isStraightReport="
                          + ScriptValue(rbReportType.SelectedValue) + "&Iscustomizedrpt=" + (rdbtnReport.Items[0].Selected ? 0 : 1) + "&ReportName=MonthlyAttendanceBreakHours"
                          + "&MonthlydataLoadingVer=" + Convert.ToInt32(ddlDataLoading.SelectedValue)
                          + "&dtFrom=" + ScriptValue(dtFrom)
                          + "&dtTo=" + ScriptValue(dtTo)
                          + "&empid=" + ScriptValue(empId)
                          + "&shft=" + shift
                          + "&EmpName=" + ScriptValue(employeeName)
                          + "&Level=" + ScriptValue(Level)
                          + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue)
                          + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue)
                          + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"])
                          + "&UserGroupName=" + ScriptValue(Session["UserGroupName"])
                          + "&GradeLevel=" + ScriptValue(Session["GradeLevel"])
                          + "&MinWorkHours=" + ScriptValue(MinWorkHours)
                          + "&SwipeCard=" + ScriptValue(strSwipeCard) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + ScriptValue(ddlGender.SelectedValue) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                OpenreportViewer(strScrip2);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// The first rdbtnReport item hides columns 10, 11, 13, 14 and 17; the other choice shows those
    /// columns and also column 16, which the first branch leaves as it is.
    /// </summary>
    private void DisableControls()
    {
        if (rdbtnReport.Items[0].Selected)
        {
            gvData.Columns[10].Visible = false;
            gvData.Columns[11].Visible = false;
            gvData.Columns[13].Visible = false;
            gvData.Columns[14].Visible = false;
            gvData.Columns[17].Visible = false;

        }
        else
        {
            gvData.Columns[10].Visible = true;
            gvData.Columns[11].Visible = true;
            gvData.Columns[13].Visible = true;
            gvData.Columns[14].Visible = true;
            gvData.Columns[16].Visible = true;
            gvData.Columns[17].Visible = true;
        }
    }
    /// <summary>
    /// Writes the doctype, an IE=edge compatibility tag and the given script straight to the
    /// response, ahead of the page markup, so that the window.open runs as soon as the browser
    /// parses it.
    /// </summary>
    private void OpenreportViewer(string redirection)
    {
        string strMessage = "";
        strMessage += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
        strMessage += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
        strMessage += "<script language='javascript'>";
        strMessage += redirection;
        strMessage += "</script>";
        Response.Write(strMessage);
    }
    /// <summary>
    /// Converts to string (null becomes empty) and escapes quotes, backslashes and control
    /// characters so that the value cannot end the JavaScript string literal it is placed in.
    /// </summary>
    private static string ScriptValue(object value)
    {
        return HttpUtility.JavaScriptStringEncode(Convert.ToString(value));
    }
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            string strMessage = "";
            if (Page.IsValid)
            {
                // These locals shadow the page fields of the same names, so this handler does not
                // depend on commonfieldsAndValues.
                string Level = string.Empty;
                string employeeName = string.Empty;
                string empId = string.Empty;
                int shift = Convert.ToInt32(ddlShift.SelectedValue);
                if (intIndividualUser >= 1)
                {
                    Level = string.Empty;
                    empId = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    empId = Convert.ToString(txtEmployeeId.Text.Trim());

                    employeeName = txtEmployeeName.Text.Replace("'", "''");
                    Level = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                    // Commas inside values become '~' because the list itself is comma-separated;
                    // Page_Load's restore turns them back.
                    if (Level.Contains(","))
                    {
                        Level = Level.Replace(",", "~");
                    }
                    if (employeeName.Contains(","))
                    {
                        employeeName = employeeName.Replace(",", "~");
                    }
                    if (empId.Contains(","))
                    {
                        empId = empId.Replace(",", "~");
                    }
                }
                string strSwipeCard = txtSwipeCard.Text.ToString().Trim().Replace("'", "''");
                string MinWorkHours = Convert.ToString(txtMinWorkHours.Text);

                StringBuilder input = new StringBuilder();
                switch (rbReportType.SelectedValue)
                {
                    // Types "0" and "2" produce 18 pairs ending with @Export=0; type "1" produces
                    // 17 pairs without it; any other type saves an empty string.
                    case "0":
                    case "2":
                        input.Append("@MinWorkHours=" + MinWorkHours + ",");
                        // Duration_From and Duration_To are placeholder words, not dates, so a
                        // saved schedule carries no fixed date range.
                        input.Append("@fromDat= Duration_From ,");
                        input.Append("@ToDat= Duration_To ,");
                        input.Append("@EmployeeId=" + empId + ",");
                        input.Append("@shift=" + shift + ",");
                        input.Append("@EmployeeName=" + employeeName + ",");
                        input.Append("@LevelID=" + Level + ",");
                        input.Append("@employeeCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + ",");
                        input.Append("@employeeType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + ",");
                        input.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                        input.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                        input.Append("@EmpSwipeCard=" + strSwipeCard + ",");
                        input.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]) + ",");
                        input.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                        input.Append("@Gender=" + ddlGender.SelectedValue + ",");
                        input.Append("@DataLoading=" + Convert.ToInt32(ddlDataLoading.SelectedValue) + ",");
                        input.Append("@EmpAutoId=0,");
                        input.Append("@Export=0");
                        break;
                    case "1":
                        input.Append("@MinWorkHours=" + MinWorkHours + ",");
                        input.Append("@fromDat= Duration_From ,");
                        input.Append("@ToDat= Duration_To ,");
                        input.Append("@EmployeeId=" + empId + ",");
                        input.Append("@shift=" + shift + ",");
                        input.Append("@EmployeeName=" + employeeName + ",");
                        input.Append("@LevelID=" + Level + ",");
                        input.Append("@employeeCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + ",");
                        input.Append("@employeeType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + ",");
                        input.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                        input.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                        input.Append("@EmpSwipeCard=" + strSwipeCard + ",");
                        input.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]) + ",");
                        input.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                        input.Append("@Gender=" + ddlGender.SelectedValue + ",");
                        input.Append("@DataLoading=" + Convert.ToInt32(ddlDataLoading.SelectedValue) + ",");
                        input.Append("@EmpAutoId=0");
                        break;
                    default:
                        break;
                }

                this.Session["hdnReportFilters"] = string.Empty;
                // A StringBuilder is stored; Page_Load reads it back with Convert.ToString, which
                // returns its text.
                this.Session["hdnReportFilters"] = input;
                this.Session["ReportType"] = rbReportType.SelectedValue;
                strMessage = "<script language=\"javascript\">";
                // The parent window's hidden fields are found by their generated client ids, so
                // renaming the parent controls or their containers breaks this hand-off.
                strMessage += "{window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='";
                strMessage += ScriptValue(input);
                strMessage += "'; window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnReportType').value='";
                strMessage += ScriptValue(rbReportType.SelectedValue);
                strMessage += "'; window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnCompanyId').value='";
                strMessage += Convert.ToInt32(Session["parentLevelId"]).ToString();
                strMessage += "';}";
                strMessage += "parent.$('#myModalReport').modal('hide');";
                strMessage += "</script>";
                Response.Write(strMessage);
            }
        }
        catch (Exception ex)
        {

        }
    }


    /// <summary>
    /// Creates the header font and the five cell styles on the given workbook and stores them in
    /// the shared fields; the styles must come from the same workbook they are used in.
    /// </summary>
    protected void getStyles(HSSFWorkbook workbook)
    {
        pageheaderFont = (HSSFFont)workbook.CreateFont();
        empDetailStyle = (HSSFCellStyle)workbook.CreateCellStyle();
        DetailStyle = (HSSFCellStyle)workbook.CreateCellStyle();
        MainStyle = (HSSFCellStyle)workbook.CreateCellStyle();
        fieldHeaderStyle = (HSSFCellStyle)workbook.CreateCellStyle();
        totalStyle = (HSSFCellStyle)workbook.CreateCellStyle();

        //page header style  
        pageheaderFont.Boldweight = ((Int16)700);
        // The colour and point values are NPOI palette indexes and sizes, used as given.
        pageheaderFont.Color = ((Int16)25);
        pageheaderFont.FontHeightInPoints = ((Int16)16);
        MainStyle.SetFont(pageheaderFont);
        MainStyle.Alignment = HorizontalAlignment.Center;


        //context header style  

        empDetailStyle.BorderTop = BorderStyle.Thin;
        empDetailStyle.BorderBottom = BorderStyle.Thin;
        empDetailStyle.BorderLeft = BorderStyle.Thin;
        empDetailStyle.BorderRight = BorderStyle.Thin;
        empDetailStyle.Alignment = HorizontalAlignment.Center;
        empDetailStyle.VerticalAlignment = VerticalAlignment.Center;
        empDetailStyle.WrapText = true;
        empDetailStyle.FillPattern = FillPattern.SolidForeground;

        HSSFFont fontTemp = (HSSFFont)workbook.CreateFont();
        fontTemp.Boldweight = ((Int16)700);
        fontTemp.Color = ((Int16)8);
        fontTemp.FontHeightInPoints = ((Int16)12);
        empDetailStyle.SetFont(fontTemp);

        //Filed header style  

        fieldHeaderStyle.BorderTop = BorderStyle.Thin;
        fieldHeaderStyle.BorderBottom = BorderStyle.Thin;
        fieldHeaderStyle.BorderLeft = BorderStyle.Thin;
        fieldHeaderStyle.BorderRight = BorderStyle.Thin;
        fieldHeaderStyle.Alignment = HorizontalAlignment.Center;
        fieldHeaderStyle.VerticalAlignment = VerticalAlignment.Center;

        fieldHeaderStyle.FillForegroundColor = ((Int16)49);
        fieldHeaderStyle.WrapText = true;
        fieldHeaderStyle.FillPattern = FillPattern.SolidForeground;

        HSSFFont ffontTemp = (HSSFFont)workbook.CreateFont();
        ffontTemp.Boldweight = ((Int16)700);
        ffontTemp.Color = ((Int16)9);
        ffontTemp.FontHeightInPoints = ((Int16)10);
        fieldHeaderStyle.SetFont(ffontTemp);

        //Deatil style          

        DetailStyle.BorderTop = BorderStyle.Thin;
        DetailStyle.BorderBottom = BorderStyle.Thin;
        DetailStyle.BorderLeft = BorderStyle.Thin;
        DetailStyle.BorderRight = BorderStyle.Thin;
        DetailStyle.VerticalAlignment = VerticalAlignment.Center;
        DetailStyle.Alignment = HorizontalAlignment.Center;
        //total style
        totalStyle.BorderTop = BorderStyle.Thin;
        totalStyle.BorderBottom = BorderStyle.Thin;
        totalStyle.BorderLeft = BorderStyle.Thin;
        totalStyle.BorderRight = BorderStyle.Thin;
        totalStyle.FillPattern = FillPattern.SolidForeground;
        totalStyle.VerticalAlignment = VerticalAlignment.Center;
        totalStyle.FillForegroundColor = ((Int16)22);

        HSSFFont tfontTemp = (HSSFFont)workbook.CreateFont();
        tfontTemp.Boldweight = ((Int16)700);
        tfontTemp.FontHeightInPoints = ((Int16)12);
        totalStyle.SetFont(tfontTemp);
    }

    /// <summary>
    /// Closes the scheduler modal in the parent window through a startup script, without saving
    /// anything.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        string strMessage = "<script language='javascript'>";
        strMessage += "parent.$('#myModalReport').modal('hide');";
        strMessage += "</script>";
        this.Page.RegisterStartupScript("close report window", strMessage);
    }

    /// <summary>
    /// Export takes the same validation and data path as View; the report type then decides between
    /// the shared export page and the NPOI workbook.
    /// </summary>
    protected void btn_Export_Click(object sender, EventArgs e)
    {
        BindDataToReport("Export", 0);
    }

    /// <summary>
    /// Writes one block per data row to a new workbook: a title area, then for each employee a
    /// detail row and seven day-by-day rows covering 31 days, and finally streams the file to the
    /// browser.
    /// </summary>
    private void ExportToExcelHorizontal(DataSet dsEmp)
    {
        DataTable dt = new System.Data.DataTable();
        HSSFWorkbook workbook;

        workbook = new HSSFWorkbook();
        ISheet sheet = workbook.CreateSheet("Monthly Attendance Report");
        pageheaderFont = (HSSFFont)workbook.CreateFont();
        // A local style with the same name as the field, so the field keeps whatever getStyles
        // last gave it.
        HSSFCellStyle empDetailStyle = (HSSFCellStyle)workbook.CreateCellStyle();
        DetailStyle = (HSSFCellStyle)workbook.CreateCellStyle();
        MainStyle = (HSSFCellStyle)workbook.CreateCellStyle();
        fieldHeaderStyle = (HSSFCellStyle)workbook.CreateCellStyle();
        totalStyle = (HSSFCellStyle)workbook.CreateCellStyle();

        //page header style  
        pageheaderFont.Boldweight = ((Int16)700);
        pageheaderFont.Color = ((Int16)25);
        pageheaderFont.FontHeightInPoints = ((Int16)16);
        MainStyle.SetFont(pageheaderFont);
        MainStyle.Alignment = HorizontalAlignment.Center;


        //context header style

        empDetailStyle.BorderTop = BorderStyle.Thin;
        empDetailStyle.BorderBottom = BorderStyle.Thin;
        empDetailStyle.BorderLeft = BorderStyle.Thin;
        empDetailStyle.BorderRight = BorderStyle.Thin;
        empDetailStyle.Alignment = HorizontalAlignment.Center;
        empDetailStyle.VerticalAlignment = VerticalAlignment.Center;
        empDetailStyle.WrapText = true;
        empDetailStyle.FillPattern = FillPattern.SolidForeground;

        HSSFFont fontTemp = (HSSFFont)workbook.CreateFont();
        fontTemp.Boldweight = ((Int16)700);
        fontTemp.Color = ((Int16)8);
        fontTemp.FontHeightInPoints = ((Int16)12);
        empDetailStyle.SetFont(fontTemp);

        //Filed header style  

        fieldHeaderStyle.BorderTop = BorderStyle.Thin;
        fieldHeaderStyle.BorderBottom = BorderStyle.Thin;
        fieldHeaderStyle.BorderLeft = BorderStyle.Thin;
        fieldHeaderStyle.BorderRight = BorderStyle.Thin;
        fieldHeaderStyle.Alignment = HorizontalAlignment.Center;
        fieldHeaderStyle.VerticalAlignment = VerticalAlignment.Center;

        fieldHeaderStyle.FillForegroundColor = ((Int16)49);
        fieldHeaderStyle.WrapText = true;
        fieldHeaderStyle.FillPattern = FillPattern.SolidForeground;

        HSSFFont ffontTemp = (HSSFFont)workbook.CreateFont();
        ffontTemp.Boldweight = ((Int16)700);
        ffontTemp.Color = ((Int16)9);
        ffontTemp.FontHeightInPoints = ((Int16)10);
        fieldHeaderStyle.SetFont(ffontTemp);

        //Deatil style          

        DetailStyle.BorderTop = BorderStyle.Thin;
        DetailStyle.BorderBottom = BorderStyle.Thin;
        DetailStyle.BorderLeft = BorderStyle.Thin;
        DetailStyle.BorderRight = BorderStyle.Thin;
        DetailStyle.VerticalAlignment = VerticalAlignment.Center;
        DetailStyle.Alignment = HorizontalAlignment.Center;
        //total style
        totalStyle.BorderTop = BorderStyle.Thin;
        totalStyle.BorderBottom = BorderStyle.Thin;
        totalStyle.BorderLeft = BorderStyle.Thin;
        totalStyle.BorderRight = BorderStyle.Thin;
        totalStyle.FillPattern = FillPattern.SolidForeground;
        totalStyle.VerticalAlignment = VerticalAlignment.Center;
        totalStyle.FillForegroundColor = ((Int16)22);

        HSSFFont tfontTemp = (HSSFFont)workbook.CreateFont();
        tfontTemp.Boldweight = ((Int16)700);
        tfontTemp.FontHeightInPoints = ((Int16)12);
        totalStyle.SetFont(tfontTemp);


        // Printing gridlines and centring vertically affect only the printed sheet.
        sheet.IsPrintGridlines = true;
        sheet.VerticallyCenter = true;
        int rownum = 0;
        IRow excelRow = sheet.CreateRow(rownum);

        // A company header row is added only when a hierarchy level is selected and getHeader
        // returns a row; it is merged over columns 0 to 21.
        if (Convert.ToInt16(Session["parentLevelId"]) != 0)
        {
            dt = rptEmp.getHeader(Convert.ToInt16(Session["parentLevelId"]));
            if (dt.Rows.Count > 0)
            {
                excelRow.CreateCell(0).SetCellValue(Convert.ToString(dt.Rows[0][0]));
                sheet.AddMergedRegion(new CellRangeAddress(rownum, rownum, 0, 21));
                excelRow.GetCell(0).CellStyle = MainStyle;
                rownum += 1;
                excelRow = sheet.CreateRow(rownum);
            }
        }

        excelRow.CreateCell(0).SetCellValue("Monthly Attendance report From - " + System.Convert.ToString(this.txtFromDate.Text) + " To - " + System.Convert.ToString(this.txtToDate.Text));
        excelRow.GetCell(0).CellStyle = MainStyle;
        sheet.AddMergedRegion(new CellRangeAddress(rownum, rownum, 0, 21));
        // After the title, one empty row is left: with a header, rows 0 and 1 hold header and
        // title, row 2 is blank and the first employee block starts at row 3; without a header it
        // starts at row 2.
        rownum += 1;
        excelRow = sheet.CreateRow(rownum);
        rownum += 1;
        strFromdate = txtFromDate.Text;
        strTodate = txtToDate.Text;
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        // Start of the 31-day date strip that fillCells writes in the Date row of every block.
        DateTime startDate1 = DateTime.Parse(strFromdate);
        int i = 0;
        try
        {
            string empId = string.Empty;
            foreach (DataRow DR in dsEmp.Tables[0].Rows)
            {
                if ((empId == string.Empty) || (empId != Convert.ToString(DR["EMPLOYEEID"])))
                {
                    // Detail row: the serial number i + 1 in column 0, the name merged over
                    // columns 1 to 4, the id over 5 to 7 and the designation over 8 to 10.
                    excelRow = sheet.CreateRow(rownum);
                    excelRow.CreateCell(0).SetCellValue(Convert.ToDouble(i + 1));
                    sheet.AddMergedRegion(new CellRangeAddress(rownum, rownum, 0, 0));
                    excelRow.CreateCell(1).SetCellValue(Convert.ToString(DR["EMPLOYEEName"]));
                    sheet.AddMergedRegion(new CellRangeAddress(rownum, rownum, 1, 4));
                    excelRow.CreateCell(5).SetCellValue(Convert.ToString(DR["EMPLOYEEID"]));
                    sheet.AddMergedRegion(new CellRangeAddress(rownum, rownum, 5, 7));
                    excelRow.CreateCell(8).SetCellValue(Convert.ToString(DR["Designation"]));
                    sheet.AddMergedRegion(new CellRangeAddress(rownum, rownum, 8, 10));
                    rownum += 1;
                    // Each fillCells call gets the current rownum and then moves it on, so a block
                    // takes 9 rows: starting at row 3, the detail row is 3, the seven rows are 4
                    // to 10, row 11 is blank and the next block starts at row 12.
                    fillCells(excelRow, DR, " ", "Date", sheet, rownum++, DetailStyle, startDate1);
                    fillCells(excelRow, DR, "Attn_Day", "Attendance", sheet, rownum++, DetailStyle, null);
                    fillCells(excelRow, DR, "Shift_Day", "Shift", sheet, rownum++, DetailStyle, null);
                    fillCells(excelRow, DR, "In_Day", "In Time", sheet, rownum++, DetailStyle, null);
                    fillCells(excelRow, DR, "Out_Day", "Out Time", sheet, rownum++, DetailStyle, null);
                    fillCells(excelRow, DR, "TWH_Day", "THW", sheet, rownum++, DetailStyle, null);
                    fillCells(excelRow, DR, "LateIn_Day", "*P Hrs", sheet, rownum++, DetailStyle, null);
                    rownum++;
                }
                else
                {
                    excelRow = sheet.CreateRow(rownum);
                    excelRow.CreateCell(0).SetCellValue(string.Empty);
                }
                i++;
            }
            // Only reached when every row was written; any exception is shown to the user through
            // base.Message instead.
            ExportToExcel(workbook, "MonthlyAttendanceReport");
        }
        catch (Exception ex)
        {
            base.Message(ex.ToString());
        }
    }
    /// <summary>
    /// Writes the workbook into memory, then replaces the whole response with it as an .xls
    /// attachment whose length is known.
    /// </summary>
    public void ExportToExcel(HSSFWorkbook workbook, string fileName)
    {
        using (var exportData = new MemoryStream())
        {
            // {0:d} uses the current culture's short date pattern; slashes become hyphens so that
            // the result stays a valid file name.
            fileName = string.Format(fileName + "-{0:d}.xls", DateTime.Now).Replace("/", "-");
            workbook.Write(exportData);
            exportData.Flush();
            try
            {
                HttpResponse Response = HttpContext.Current.Response;
                Response.ClearContent();
                Response.ClearHeaders();
                Response.Buffer = true;
                Response.ContentType = "application/vnd.ms-excel";
                // The Content-Length is taken from the stream after the workbook has been fully
                // written to it.
                Response.AddHeader("Content-Length", exportData.Length.ToString());
                Response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}", fileName));
                Response.BinaryWrite(exportData.ToArray());
                Response.Flush();
                Response.End();
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Creates row rowIndex with 32 cells: cell 0 holds the label and cells 1 to 31 hold one value
    /// per day; the row parameter is replaced here, so the caller's variable still points at its
    /// own row.
    /// </summary>
    private static void fillCells(IRow row, DataRow DR, string fieldName, string firstcellValue, ISheet sheet, int rowIndex, HSSFCellStyle DetailStyle, DateTime? dt)
    {
        row = sheet.CreateRow(rowIndex);
        for (int j = 0; j <= 31; j++)
        {
            if (j == 0)
            {
                row.CreateCell(j).SetCellValue(firstcellValue);
            }
            else
            {
                if (firstcellValue == "Date")
                {
                    // Date row: day j shows the start date plus j - 1 days in dd/MM/yyyy, so a
                    // start on the 1st fills the 1st to the 31st; a null date leaves cells 1 to 31
                    // uncreated.
                    if (dt != null)
                        row.CreateCell(j).SetCellValue(Convert.ToDateTime(dt).AddDays(j - 1).ToString("dd/MM/yyyy"));
                }
                else
                {
                    // Other rows read columns named by the field prefix plus the day number, for
                    // example In_Day5 for day 5, so the data row must contain all 31 columns of
                    // each prefix.
                    string strDate = fieldName + j;

                    if ((firstcellValue == "In Time") || (firstcellValue == "Out Time"))
                    {
                        // A time of "00:00" is written as an empty cell, so missing punches appear
                        // blank.
                        if (Convert.ToString(DR[strDate]) != "00:00")
                        {
                            row.CreateCell(j).SetCellValue(Convert.ToString(DR[strDate]));
                        }
                        else
                        {
                            row.CreateCell(j).SetCellValue("");
                        }
                    }
                    else
                    {
                        row.CreateCell(j).SetCellValue(Convert.ToString(DR[strDate]));
                    }
                }
            }
        }
    }


    /// <summary>
    /// Exports the on-page grid through the DevExpress exporter, with the format chosen by the
    /// link's CommandName; DisableControls runs first so that the exported columns match the
    /// rdbtnReport choice.
    /// </summary>
    protected void btnExport_Click(object sender, EventArgs e)
    {
        LinkButton btn = (LinkButton)sender;
        DisableControls();
        ASPxGridViewExporter1.Landscape = true;
        ASPxGridViewExporter1.LeftMargin = 10;
        ASPxGridViewExporter1.RightMargin = 10;
        ASPxGridViewExporter1.ExportedRowType = DevExpress.Web.GridViewExportedRowType.All;
        ASPxGridViewExporter1.MaxColumnWidth = 400;
        // Spaces are removed and slashes turned into hyphens, so the date part follows the current
        // culture but the file name has no separators that break it.
        string fileName = string.Format("Monthly Attendance Report -{0:d}", DateTime.Now).Replace("/", "-").Replace(" ", "");
        ASPxGridViewExporter1.FileName = fileName;
        ASPxGridViewExporter1.PaperKind = System.Drawing.Printing.PaperKind.A3;
        switch (btn.CommandName)
        {
            case "excel":
                ASPxGridViewExporter1.WriteXlsxToResponse();
                break;
            case "pdf":
                ASPxGridViewExporter1.WritePdfToResponse();
                break;
            case "csv":
                ASPxGridViewExporter1.WriteCsvToResponse();
                break;
            default: break;
        }
    }

    /// <summary>
    /// Same path as View, but isgrid 1 binds the on-page grid instead of opening the viewer.
    /// </summary>
    protected void lnkbtnGrid_Click(object sender, EventArgs e)
    {
        BindDataToReport("View", 1);
    }

    /// <summary>
    /// Removes the session cache as well as the grid data, so that Page_Load does not reattach the
    /// old dataset on the next request.
    /// </summary>
    protected void lnbtnClear_Click(object sender, EventArgs e)
    {
        gvData.DataSource = null;
        gvData.DataBind();
        Session.Remove("MonthlyAttendanceVerticalGrid");
        gvData.Visible = false;
        lnkbtnCollapse.Visible = false;
        lnkbtnExpand.Visible = false;
        lnkbtnpdf.Visible = false;
        lnktbnexcel.Visible = false;
        lblmanual.Visible = false;
        lnkbtnCSV.Visible = false;
        lnbtnClear.Visible = false;
        gvData.FilterExpression = "";
        btnCustWindow.Visible = false;
    }

    protected void gvData_HtmlDataCellPrepared(object sender, DevExpress.Web.ASPxGridViewTableDataCellEventArgs e)
    {
    }
    /// <summary>
    /// Regroups the grid inside BeginUpdate and EndUpdate so that the grid is rebuilt only once; 0
    /// groups by Month, 1 and 2 by Employee Id, 3 and 4 by Employee Id then Shift Name, and any
    /// other index only clears sorting.
    /// </summary>
    private void ApplyLayout(int layoutIndex)
    {
        gvData.BeginUpdate();
        try
        {
            gvData.ClearSort();
            switch (layoutIndex)
            {
                case 0:
                    gvData.GroupBy(gvData.Columns["Month"]);
                    break;
                case 1:
                    gvData.GroupBy(gvData.Columns["Employee Id"]);
                    break;
                case 2:
                    gvData.GroupBy(gvData.Columns["Employee Id"]);
                    break;
                case 3:
                    gvData.GroupBy(gvData.Columns["Employee Id"]);
                    gvData.GroupBy(gvData.Columns["Shift Name"]);
                    break;
                case 4:
                    gvData.GroupBy(gvData.Columns["Employee Id"]);
                    gvData.GroupBy(gvData.Columns["Shift Name"]);
                    break;
            }

        }
        finally
        {
            gvData.EndUpdate();
        }
        // Expands every group after the layout change so that all rows stay visible.
        gvData.ExpandAll();
    }
    /// <summary>
    /// The client sends the layout index as the callback parameter; text that is not a number makes
    /// int.Parse throw.
    /// </summary>
    protected void gvData_CustomCallback(object sender, DevExpress.Web.ASPxGridViewCustomCallbackEventArgs e)
    {
        ApplyLayout(int.Parse(e.Parameters));
    }
    /// <summary>
    /// Toggles whether grid groups open automatically; it does not expand or collapse groups that
    /// are already shown.
    /// </summary>
    protected void lnkbtnExpandCollapse_Click(object sender, EventArgs e)
    {
        if (gvData.SettingsBehavior.AutoExpandAllGroups == true)
        {
            gvData.SettingsBehavior.AutoExpandAllGroups = false;
        }
        else
        {
            gvData.SettingsBehavior.AutoExpandAllGroups = true;
        }
    }
    /// <summary>
    /// "0" enables the grid link, "4" runs the client setConfirmation function, and every other
    /// type disables the grid link; Page_Load also sets the button visibility for the type on each
    /// request.
    /// </summary>
    protected void rbReportType_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (rbReportType.SelectedValue == "0")
        {
            lnkbtnGrid.Enabled = true;
        }
        else if (rbReportType.SelectedValue == "4")
        {
            String strMessage = "";
            strMessage = "<script language='javascript'>";
            strMessage = strMessage + "setConfirmation();";
            strMessage = strMessage + "</script>";
            this.Page.RegisterStartupScript("SetAlertMessages", strMessage);
        }
        else
        {
            lnkbtnGrid.Enabled = false;
        }
    }
}
