/*
 * Serves a permission report page. It gathers employee, level, category, type, designation,
 * gender, status and date filters, then opens a report viewer window, streams an Excel workbook of
 * the same query, or saves the filters as a comma-separated string for an email schedule.
 * Page_PreInit picks a popup master page when a Source query value is present. Page_Load then
 * localizes the controls, checks view rights, restores filters from a schedule or the session on
 * first load, and converts the date boxes into strFromdate and strTodate. The click handlers and
 * date validators read those fields, so they rely on Page_Load having run earlier in the same
 * request.
 */
#region Namespaces
using DevExpress.Web;
using System.Data;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using System.Text;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using System.Globalization;
using System.IO;
#endregion


public partial class Reports_TA_UI_Report_Permission : Base.BasePage
{
    #region  Defind object
    /// <summary>
    /// Supplies both the rights lookup used by UserRights and the individual-user count read in
    /// Page_Load.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Data source for the schedule filters, the export query and the level header row.
    /// </summary>
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    cls_Common objCommon = new cls_Common();
    /// <summary>
    /// Holds the from date after DateConvertion has turned it from the session display format.
    /// Page_Load fills it on every request, and the validators refill it from the same text box.
    /// </summary>
    private string strFromdate = null;
    string gstrDateFormat = null;
    private string strTodate = null;
    /// <summary>
    /// Supplies the designation, category and type lists that are bound on first load.
    /// </summary>
    EmployeeEventData objEmployee = new EmployeeEventData();
    #endregion

    #region Private Variables
    /// <summary>
    /// Built in Page_Load from the session language before anything reads it. LoadStrings, the
    /// validators and the export alert all look up their texts through it together with ci.
    /// </summary>
    System.Resources.ResourceManager rm;
    System.Globalization.CultureInfo ci;
    /// <summary>
    /// Count returned for the session user group. A value of 1 or more puts the page in individual
    /// mode: the employee filters are hidden, and the view and export queries use only the
    /// session's own employee code.
    /// </summary>
    int intIndividualUser;
    #endregion

    #region Page Events

    /// <summary>
    /// Handles the Load event of the Page control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected override void Page_Load(object sender, EventArgs e)
    {
        // IDTest1 starts hidden on every request, and nothing later in Page_Load shows it.
        IDTest1.Visible = false;
        // Base page processing runs before any control here is localized or filled.
        base.Page_Load(sender, e);
        if (!this.Page.IsPostBack)
        {
            // Menu setup runs only on first load; 89 is the same page id that UserRights passes to
            // checkRights.
            CheckPages(0);
            objCommon.menu("PermissionReports", "89");
        }

        // The session language string is used as the resource base name, so each language maps to
        // its own resource set in App_GlobalResources. ci is whatever culture the request thread
        // already carries.
        string strLang = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(strLang, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        //Assigning Site Map Provider
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // Localizes labels and list items on every request, postbacks included. It indexes fixed
        // list positions, so the status list needs five items, gender three, and category, type
        // and designation at least one. Otherwise an ArgumentOutOfRangeException ends the load.
        LoadStrings(ci);

        // Hands the localized alert texts to the client-side date and length checks through calls
        // to MaxLengthh, SetAlertMessages and SetAlertCheckDate at page start. The argument order
        // here must match those functions' parameters.
        string script = "";
        script = script + "<script language='javascript'>";
        script = script + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        script = script + "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "');";
        script = script + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "'";
        script = script + ",'" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "'";
        script = script + ",'" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "'";
        script = script + ",'" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "'";
        script = script + ",'" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "'";
        script = script + ",'" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "',";
        script = script + "'" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "',";
        script = script + "'" + rm.GetString("Alert_Invalidvalueforhours", ci) + "',";
        script = script + "'" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        script = script + "</script>";

        // Registered under a fixed key, so a second registration with the same key in one request
        // is ignored.
        this.Page.RegisterStartupScript("SetAlertMessages", script);

        // Runs on every request, so a user group without a rights row is redirected even on
        // postback.
        UserRights();

        if (!IsPostBack)
        {
            // Source=Email switches to the email filter mode: the date inputs and View row are
            // hidden and the Save row is shown. Any other Source value leaves these rows as the
            // markup defines them.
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
                IDTest1.Visible = false;
            }
            // When editing an existing schedule, the saved filters are read back from the database
            // row for ScheduleId. A non-numeric ScheduleId makes Convert.ToInt32 throw here.
            if (Request.QueryString["ScheduleId"] != null)
            {
                string strFilter = hdnReportFilters.Value;

                // Asks the client to run GethiddenValue at start-up.
                string script1 = "<script language='javascript' type='text/javascript'>";
                script1 += "GethiddenValue();";
                script1 += " </script>";
                this.RegisterStartupScript("setScript", script1);

                DataSet ds = new DataSet();
                ds = rptEmp.GetEmailSchedulerFilterDetails(Convert.ToInt32(Request.QueryString["ScheduleId"]));

                // Only the first row of the first table is used; an empty result leaves every
                // control at its default.
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The parent level is copied into parentLevelId_modify and EMailParentId
                        // from ParentId and ParentID. DataRow lookup by name ignores case when
                        // only one column matches, so both read the same column.
                        Session["parentLevelId_modify"] = Convert.ToString(ds.Tables[0].Rows[0]["ParentId"]);

                        txtEmployeeId.Text = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeID"]);
                        txtEmployeeName.Text = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeName"]);

                        ddlDesignation.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["DesignationID"]);
                        ddlGender.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["Gender"]);
                        ddlEmpCatagory.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeCategory"]);
                        ddlEmpType.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeType"]);
                        ddlStatus.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["LeaveStatus"]);
                        Session["EMailParentId"] = Convert.ToString(ds.Tables[0].Rows[0]["ParentID"]);
                    }
                }
            }
            else
            {
                // Without a schedule id, the filters come from the string btnSave_Click stored in
                // the session. Convert.ToString turns the stored StringBuilder back into text.
                if (Convert.ToString(Session["hdnReportFilters"]) != string.Empty)
                {

                    string strFilter = Convert.ToString(Session["hdnReportFilters"]);

                    string[] str1 = new string[50];
                    string[] str11 = new string[50];

                    // Each comma segment is name=value, and only the value is kept, by position.
                    // For example, '@EmployeeId=E1~E2' yields 'E1~E2' at index 2. A segment
                    // without '=' throws IndexOutOfRangeException, and more than 50 segments
                    // overflow str11.
                    str1 = strFilter.Split(',');

                    for (int i = 0; i < str1.Length; i++)
                    {
                        string[] str2 = new string[5];
                        str2 = str1[i].Split('=');
                        str11[i] = str2[1];
                    }

                    // btnSave_Click turned commas inside names and ids into '~' so they would not
                    // split the string. Here they are turned back, so 'E1~E2' becomes 'E1,E2'.
                    txtEmployeeName.Text = str11[3].ToString().Replace("~", ",");
                    txtEmployeeId.Text = str11[2].ToString().Replace("~", ",");

                    ddlEmpCatagory.SelectedValue = str11[5].ToString();
                    ddlEmpType.SelectedValue = str11[6].ToString();

                    // Indexes 10 to 13 are ParentId, DesignationID, Gender and LeaveStatus, in the
                    // order btnSave_Click appends them.
                    ddlDesignation.SelectedValue = Convert.ToString(str11[11]);
                    ddlGender.SelectedValue = Convert.ToString(str11[12]);
                    ddlStatus.SelectedValue = str11[13].ToString();
                    Session["EMailParentId"] = Convert.ToString(str11[10]);

                }

            }
            // Exposes the session's input date format to client script through Hidden1.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);

            // Defaults the range to the start of the current month through today, both shown in
            // the session display format. Round-tripping DateTime.Now through its short date
            // string drops the time of day. A missing MDateFormat makes ToString on the session
            // value throw.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
            // The lists are bound only on first load and rely on view state after that.
            BindingEmployeeCategoryandType();
            FillDesignation();
            // LB_PreRender puts the title attributes back just before render, after any later
            // change to the designation items.
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);
            if (Session["parentLevelId"] != null || Convert.ToInt16(Session["parentLevelId"]) != 0)
            {
                Session["parentLevelId"] = null;

            }
        }
        // Checked on every request, postbacks included, so the employee section stays hidden for
        // individual users.
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
        if (intIndividualUser >= 1)
        {
            PlaceHolderPermission.Controls.Clear();
            divEmployeeDetails.Visible = false;
            lblEmpSwipe.Visible = false;
            txtSwipeCard.Visible = false;
        }

        // Recomputed on each request from the text boxes so that btn_View_Click and
        // btn_Export_Click can use the converted dates.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

        int Num = 0;
        // A zero result hides the status label with CSS, which keeps it in the page markup but not
        // shown.
        Num = objCommon.CheckPageExistsInLicense(248);
        if (Num == 0)
        {
            strlblStatus.Style.Add("display", "none");
        }
        // The name matches the master page that Page_PreInit selects, so the header is hidden in
        // that popup layout.
        if (this.Page.MasterPageFile.ToString() == "TA_Popup_Report_MasterPage.master")
        {
            conHeader.Visible = false;
        }
    }

    /// <summary>
    /// Handles the PreInit event of the Page control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void Page_PreInit(object sender, EventArgs e)
    {
        // The master page can only be changed in PreInit; assigning it later throws
        // InvalidOperationException. That is why the Source check happens here and not in
        // Page_Load.
        if (Request.QueryString["Source"] != null)
        {
            this.Page.MasterPageFile = "TA_Popup_Report_MasterPage.master";
        }
    }

    #endregion
    #region All Functions
    /// <summary>
    /// To fill the Designation along with "All" in the dropdown box
    /// </summary>
    private void FillDesignation()
    {
        // A null result skips everything. A DataSet with no tables would throw on Tables[0]. The
        // title attribute on each item gives a hover tooltip with the full designation text.
        DataSet ds = new DataSet();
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
            foreach (ListItem lst in ddlDesignation.Items)
            {
                lst.Attributes.Add("title", lst.Text);
            }
        }
    }
    /// <summary>
    /// This method to bind the data to Employee Category and Type dropdowns
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        // Both lists follow the same pattern: bind only when the first table has rows, then give
        // every item, whether bound or from markup, a title attribute equal to its text.
        DataSet ddlBinds = new DataSet();
        ddlBinds = objEmployee.SelectCategoryDetailsEmployee("");
        if (ddlBinds != null)
        {
            if (ddlBinds.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = ddlBinds;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();



            }
            ddlBinds.Dispose();
            foreach (ListItem lst in ddlEmpCatagory.Items)
            {
                lst.Attributes.Add("title", lst.Text);
            }
        }
        ddlBinds = objEmployee.SelectTypeDetailsEmployee("");
        if (ddlBinds != null)
        {
            if (ddlBinds.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = ddlBinds;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            ddlBinds.Dispose();
            foreach (ListItem lst in ddlEmpType.Items)
            {
                lst.Attributes.Add("title", lst.Text);
            }
        }
    }

    /// <summary>
    /// To Load the Attendance Statuses like Approval,Forwarded,Pending and Reject.
    /// </summary>
    public void LoadLeaveStatus()
    {
        // The insertion order fixes the positions LoadStrings relabels, from 0 for All through 4
        // for Rejected. Insert with a string makes text and value equal, so the values stay these
        // English words while the texts get localized.
        ddlStatus.Items.Insert(0, "All");
        ddlStatus.Items.Insert(1, "Approved");
        ddlStatus.Items.Insert(2, "Forwarded");
        ddlStatus.Items.Insert(3, "Pending");
        ddlStatus.Items.Insert(4, "Rejected");

    }


    /// <summary>
    /// To validate the From Date.
    /// </summary>
    /// <param name="s"></param>
    /// <param name="e">The <see cref="System.Web.UI.WebControls.ServerValidateEventArgs"/> instance containing the event data.</param>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        // A date that DateTime.Parse cannot read lands in the empty catch, which leaves e.IsValid
        // as it was passed in.
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime d1 = Convert.ToDateTime(System.DateTime.Today.Date);
            DateTime d2 = DateTime.Parse(strFromdate);
            TimeSpan dt = d2.Subtract(d1);
            // i is the whole number of days from today to the converted from date. If today is the
            // 10th and the from date is the 12th, i is 2 and validation fails. Today or any past
            // day gives 0 or less and passes.
            int i = dt.Days;

            if (i <= 0)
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

    /// <summary>
    /// To validate the Date.
    /// </summary>
    /// <param name="s"></param>
    /// <param name="e">The <see cref="System.Web.UI.WebControls.ServerValidateEventArgs"/> instance containing the event data.</param>
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
        try
        {

            // Refreshes strTodate from the text box in the session format, the same conversion
            // Page_Load performs.
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

            DateTime d1 = Convert.ToDateTime(System.DateTime.Today.Date);
            DateTime d2 = DateTime.Parse(strTodate);
            TimeSpan dt = d2.Subtract(d1);
            int i = dt.Days;

        }
        catch
        {
        }
    }

    /// <summary>
    /// This method to check compare the FromDate and To Date.
    /// </summary>
    /// <param name="s"></param>
    /// <param name="e">The <see cref="System.Web.UI.WebControls.ServerValidateEventArgs"/> instance containing the event data.</param>
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        try
        {


            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;

            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime d1 = DateTime.Parse(strTodate);
            DateTime d2 = DateTime.Parse(strFromdate);

            // i is the to date minus the from date in whole days. A from date of the 5th and a to
            // date of the 3rd give -2 and fail; the same day gives 0 and passes. Parse failures
            // fall into the empty catch and leave e.IsValid unchanged.
            TimeSpan dt = d1.Subtract(d2);

            int i = dt.Days;
            if (i >= 0)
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

    #endregion

    #region MultiLanguage
    /// <summary>
    /// Every caption is looked up through rm with ci. A key missing from the resource set returns
    /// null, so that label shows no text.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        // The button captions get two &nbsp; entities in front of the localized word.
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblPermissionReport.Text = rm.GetString("Report_Permission", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        lblStatus.Text = rm.GetString("email_Status", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        // Relabels by position only, so the five status items must already be in the order All,
        // Approved, Forwarded, Pending, Rejected. Their values are not touched.
        ddlStatus.Items[0].Text = rm.GetString("ExportData_All", ci);
        ddlStatus.Items[1].Text = rm.GetString("btn_Approved", ci);
        ddlStatus.Items[2].Text = rm.GetString("btn_Forwarded", ci);
        ddlStatus.Items[3].Text = rm.GetString("btn_Pending", ci);
        ddlStatus.Items[4].Text = rm.GetString("btn_Reject", ci);
        reqFromDate.ErrorMessage = rm.GetString("Alert_PleaseselectFromDate", ci);
        reqToDate.ErrorMessage = rm.GetString("Alert_PleaseselectToDate", ci);
        // Index 0 of the category, type and designation lists is treated as the leading
        // placeholder item.
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);
        btnSave.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci);
        lblDateFilter.Text = rm.GetString("lbl_DateFilter", ci);
        btn_Export.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ExporttoExcel", ci);

        rbCustom.Text = rm.GetString("rb_Custom", ci);
        rbpreviousMonth.Text = rm.GetString("rb_PreviousMonth", ci);
        rbpreviousweek.Text = rm.GetString("rb_PreviousWeek", ci);
        rbThisMonth.Text = rm.GetString("rb_ThisMonth", ci);
        rbThisweek.Text = rm.GetString("rb_ThisWeek", ci);
        lbl_Filters.Text = rm.GetString("lblFilter", ci);

    }
    #endregion

    #region User Rights
    /// <summary>
    /// To check ther user Rights.
    /// </summary>
    private void UserRights()
    {
        // Asks for the viewPrv right of page 89 for the session user group; a missing userGroup_Id
        // converts to 0.
        ds_Checkuser = objCheckUser.checkRights(89, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");

        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // A null viewPrv counts as permission granted, and only an explicit value other than 1
            // hides View and Export. When no rights row exists at all, the user is redirected away.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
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
            // Response.Redirect with one argument ends the response, so nothing after UserRights
            // in Page_Load runs for this user.
            Response.Redirect("ReportsLandingPage.aspx");
        }
    }
    #endregion

    #region other

    /// <summary>
    /// Re-adds the title tooltip to every designation item, because ListItem attributes are not
    /// kept in view state and would be missing when a postback renders.
    /// </summary>
    private void LB_PreRender(object sender, EventArgs e)
    {
        foreach (ListItem lst in ddlDesignation.Items)
        {
            lst.Attributes.Add("title", lst.Text);
        }
    }
    /// <summary>
    /// TO export the reports to EXCEL
    /// </summary>
    /// <param name="dsEmp"></param>
    /// <param name="dtLevelName"></param>
    protected void ExportExcel(DataSet dsEmp, DataTable dtLevelName)
    {
        // Builds a one-sheet .xls workbook with NPOI. Row order is an optional level title, a date
        // range title, a blank row, the header, then one row per data row, with a Total Hours row
        // after each employee group. j is always the index of the next sheet row to create.
        HSSFWorkbook hssfworkbook = new HSSFWorkbook();

        ISheet ws1 = hssfworkbook.CreateSheet("Permission Report");
        int j = 0;

        IRow row = ws1.CreateRow(j);

        // Shared by the header, centered title and total styles; a weight of 700 is bold, and the
        // size is 10 points.
        HSSFFont font = (HSSFFont)hssfworkbook.CreateFont();
        font.Boldweight = 700;
        font.Color = 25;
        font.FontHeightInPoints = 10;

        // style1 is bold, white-filled and boxed with thin borders for header and total cells.
        // styleCenter is bold and centered for the merged titles. style2 only draws borders, for
        // data cells.
        HSSFCellStyle style1 = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
        style1.SetFont(font);
        style1.FillForegroundColor = IndexedColors.White.Index;
        style1.FillPattern = FillPattern.SolidForeground;
        style1.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
        style1.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
        style1.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
        style1.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;

        HSSFCellStyle styleCenter = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
        styleCenter.SetFont(font);
        styleCenter.Alignment = HorizontalAlignment.Center;


        HSSFCellStyle stylebold = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
        stylebold.SetFont(font);

        HSSFCellStyle style2 = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
        style2.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
        style2.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
        style2.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
        style2.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;

        string timeformatval = string.Empty;
        // Only the exact session value HH:mm gives 24-hour times. Anything else, including empty,
        // gives 12-hour times with a designator, so 14:05 prints as 02:05 PM in an English
        // culture.
        string chktimeformat = Convert.ToString(Session["ITimeFormat"]);
        if (chktimeformat == "HH:mm")
        {
            timeformatval = "HH:mm";
        }
        else
        {
            timeformatval = "hh:mm tt";
        }

        // The level title appears only when the caller found a header row. The merge runs from
        // column 0 to the column whose index equals the dataset's column count.
        if (dtLevelName.Rows.Count > 0)
        {
            row.CreateCell(0).SetCellValue(Convert.ToString(dtLevelName.Rows[0][0]));
            ws1.AddMergedRegion(new CellRangeAddress(j, j, 0, dsEmp.Tables[0].Columns.Count));
            row.GetCell(0).CellStyle = styleCenter;
            j = j + 1;
            row = ws1.CreateRow(j);
        }

        // The title uses the text boxes as typed, in the session display format, not the converted
        // dates.
        row.CreateCell(0).SetCellValue("Permission Report From - " + Convert.ToString(txtFromDate.Text) + " To - " + Convert.ToString(txtToDate.Text));
        row.GetCell(0).CellStyle = styleCenter;
        ws1.AddMergedRegion(new CellRangeAddress(j, j, 0, dsEmp.Tables[0].Columns.Count));
        j++;

        // Creating row j and moving on leaves it empty as a spacer. Without a level title the
        // header lands on row 2 and data starts on row 3.
        row = ws1.CreateRow(j);
        j++;
        row = ws1.CreateRow(j);

        double TotalColWork = 0;
        row.CreateCell(0).SetCellValue("Sl.No");
        row.CreateCell(1).SetCellValue("Employee Id");
        row.CreateCell(2).SetCellValue("Employee Name");
        row.CreateCell(3).SetCellValue("Level");
        row.CreateCell(4).SetCellValue("Gender");

        row.CreateCell(5).SetCellValue("Date");
        row.CreateCell(6).SetCellValue("Start Time");
        row.CreateCell(7).SetCellValue("End Time");
        row.CreateCell(8).SetCellValue("Total Hours");
        row.CreateCell(9).SetCellValue("Status");
        row.CreateCell(10).SetCellValue("Reason");


        // Styles exactly the eleven header cells 0 to 10 created above.
        for (int i = 0; i <= 10; i++)
        {
            row.GetCell(i).CellStyle = style1;
        }
        j = j + 1;

        // Rows are grouped by runs of equal Employee_Id, so the data must arrive sorted by
        // employee. An employee whose rows are not adjacent gets a second group, serial number and
        // subtotal. countval is the next serial number, and TotalGroupWork is the current group's
        // minutes.
        string previousType = string.Empty;
        int countval = 1;
        double TotalGroupWork = 0;
        TimeSpan t;
        foreach (DataRow drItem in dsEmp.Tables[0].Rows)
        {
            row = ws1.CreateRow(j);
            // A new employee starts here. When countval is above 1 a group has already been
            // written, so its subtotal row is emitted first and the data row moves one row down.
            if (previousType == string.Empty || previousType != Convert.ToString(drItem["Employee_Id"]))
            {
                if (countval > 1)
                {
                    row = ws1.CreateRow(j);
                    row.CreateCell(7).SetCellValue("Total Hours :");
                    row.GetCell(7).CellStyle = style1;

                    // Minutes become hh:mm using TotalHours rather than Hours, so totals past a
                    // day keep counting: 135 minutes prints 02:15, and 1500 prints 25:00.
                    t = TimeSpan.FromMinutes(TotalGroupWork);

                    row.CreateCell(8).SetCellValue(string.Format("{0:00}:{1:00}", (int)t.TotalHours, t.Minutes));
                    row.GetCell(8).CellStyle = style1;

                    TotalGroupWork = 0;
                    j++;
                }

                row = ws1.CreateRow(j);
                row.CreateCell(0).SetCellValue(Convert.ToString(countval));
                countval++;

            }
            else
            {
                // Later rows of the same employee leave the serial number cell empty.
                row.CreateCell(0).SetCellValue(string.Empty);
            }
            row.CreateCell(1).SetCellValue(Convert.ToString(drItem["Employee_Id"]));
            row.CreateCell(2).SetCellValue(Convert.ToString(drItem["empName"]));
            row.CreateCell(3).SetCellValue(Convert.ToString(drItem["BranchName"]));
            row.CreateCell(4).SetCellValue(Convert.ToString(drItem["Gender"]));

            row.CreateCell(5).SetCellValue(Convert.ToString(drItem["Permission_Date"]));
            // An empty time, which includes DBNull, is written as empty. Any other value is parsed
            // with the current culture and reformatted, and an unparseable value throws out to
            // btn_Export_Click.
            if (Convert.ToString(drItem["Permission_FromTime"]) == string.Empty)
            {
                row.CreateCell(6).SetCellValue(Convert.ToString(drItem["Permission_FromTime"]));
            }
            else
            {
                row.CreateCell(6).SetCellValue(Convert.ToDateTime(Convert.ToString(drItem["Permission_FromTime"])).ToString(timeformatval));
            }
            if (Convert.ToString(drItem["Permission_ToTime"]) == string.Empty)
            {
                row.CreateCell(7).SetCellValue(Convert.ToString(drItem["Permission_ToTime"]));
            }
            else
            {
                row.CreateCell(7).SetCellValue(Convert.ToDateTime(Convert.ToString(drItem["Permission_ToTime"])).ToString(timeformatval));
            }
            string ColIPaddressFrom = Convert.ToString(drItem["Permission_FromTime"]);
            string ColIPaddressTo = Convert.ToString(drItem["Permission_ToTime"]);

            // Only this minute column feeds the subtotal; Permission_Hours below is copied as text
            // and never added up.
            if (Convert.ToString(drItem["TOTALPERMISSIONMINS"]) != "")
            {
                TotalGroupWork = TotalGroupWork + Convert.ToDouble(drItem["TOTALPERMISSIONMINS"]);
            }

            row.CreateCell(8).SetCellValue(Convert.ToString(drItem["Permission_Hours"]));
            row.CreateCell(9).SetCellValue(Convert.ToString(drItem["Permission_Status"]));
            row.CreateCell(10).SetCellValue(Convert.ToString(drItem["Permission_Reason"]));

            TotalColWork = TotalColWork + TotalGroupWork;

            previousType = Convert.ToString(drItem["Employee_Id"]);

            // Every data cell gets the border style, and each of the eleven columns is resized to
            // its contents after every row.
            for (int s = 0; s <= 10; s++)
            {
                row.GetCell(s).CellStyle = style2;
                ws1.AutoSizeColumn(s);
            }

            j++;
        }
        // The last group has no following employee to trigger its subtotal, so that subtotal is
        // written after the loop.
        row = ws1.CreateRow(j);
        row.CreateCell(7).SetCellValue("Total Hours :");
        row.GetCell(7).CellStyle = style1;

        t = TimeSpan.FromMinutes(TotalGroupWork);

        row.CreateCell(8).SetCellValue(string.Format("{0:00}:{1:00}", (int)t.TotalHours, t.Minutes));
        row.GetCell(8).CellStyle = style1;

        TotalGroupWork = 0;

        MemoryStream ms = new MemoryStream();

        try
        {
            string fileName;
            hssfworkbook.Write(ms);
            // The file name carries the current short date in the current culture, with slashes
            // turned into dashes so the date does not put slashes into the name.
            fileName = string.Format("PermissionReport-{0:d}.xls", DateTime.Now).Replace("/", "-");
            Response.ContentType = "application/vnd.ms-excel";
            Response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}", fileName));
            // Clear drops any page markup already buffered before the workbook bytes are written.
            // ToArray returns only the bytes written to the stream.
            Response.Clear();
            Response.BinaryWrite(ms.ToArray());
            // After the workbook bytes are flushed, SuppressContent keeps the page's own markup
            // out of the response. CompleteRequest then skips the rest of the pipeline without the
            // thread abort that Response.End would raise.
            Response.Flush();
            Response.SuppressContent = true;
            HttpContext.Current.ApplicationInstance.CompleteRequest();
        }
        finally
        {
            // The stream is disposed even when writing the workbook throws.
            if (ms != null) ((IDisposable)ms).Dispose();
        }
    }
    #endregion

    #region Button Events
    protected void btn_View_Click(object sender, EventArgs e)
    {
        try
        {

            // Page.IsValid reflects the date validators. When any of them set e.IsValid to false,
            // the click does nothing beyond the alert they showed.
            if (this.Page.IsValid)
            {
                string FromDate = "";
                string ToDate = "";

                // An empty box sends an empty date; otherwise the value converted in Page_Load is
                // used.
                if (txtFromDate.Text != "")
                {
                    FromDate = strFromdate;
                }
                if (txtToDate.Text != "")
                {
                    ToDate = strTodate;
                }

                string sLevel = string.Empty;
                string empname = string.Empty;
                string shiftval = string.Empty;
                string empval = string.Empty;
                // In individual mode, only the session's employee code is sent, with no name or
                // level filter.
                if (intIndividualUser >= 1)
                {
                    shiftval = string.Empty;
                    sLevel = string.Empty;
                    empval = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    shiftval = txtEmployeeName.Text.ToString();
                    empval = txtEmployeeId.Text.Trim().ToString();
                    // The name has its quotes doubled and spaces replaced by %, so 'ab cd' is sent
                    // as 'ab%cd'.
                    empname = txtEmployeeName.Text.Replace("'", "''"); empname = empname.Replace(' ', '%');
                    // The level filter comes from rptcommon.getNodes for the chosen parent level
                    // and the session's level rights.
                    sLevel = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                }

                System.Text.StringBuilder strb = new System.Text.StringBuilder();


                strb.Append("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>");
                strb.Append("<meta http-equiv='X-UA-Compatible' content='IE=edge' />");

                // Every text value is URL-encoded. The category, type and designation values go
                // through Convert.ToInt32, so an empty or non-numeric selection throws
                // FormatException and lands in the catch. shft is always 0.
                string viewerUrl = "TA_UI_Report_ReportViewer.aspx?ReportName=" + "Permission" + "&dtFrom=" + HttpUtility.UrlEncode(FromDate) + "&dtTo=" + HttpUtility.UrlEncode(ToDate) + "&empid=" + HttpUtility.UrlEncode(empval) + "&shft=" + '0' + "&EmpName="+HttpUtility.UrlEncode(empname)+"" +
                    "&Level=" + HttpUtility.UrlEncode(sLevel) + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" +
                      Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]).ToString() + "&UserGroupName=" + HttpUtility.UrlEncode(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + HttpUtility.UrlEncode(Convert.ToString(Session["GradeLevel"])) + "&Status=" + HttpUtility.UrlEncode(ddlStatus.SelectedValue) +
                      "&SwipeCard=" + HttpUtility.UrlEncode(txtSwipeCard.Text.ToString().Trim().Replace("'", "''")) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue);

                strb.Append("<script language='javascript'>");
                // JavaScriptStringEncode escapes quotes and backslashes so the URL stays inside
                // the single-quoted window.open argument.
                strb.Append("window.open('" + HttpUtility.JavaScriptStringEncode(viewerUrl) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');");
                strb.Append("</script>");
                // Writing during the click handler puts this markup ahead of the page's own
                // rendered output, so the window opens as the response loads.
                Response.Write(strb);
            }
        }
        catch (Exception ex)
        {
            System.Diagnostics.Trace.TraceError(ex.ToString());
            Message("Unable to open the report.");
        }
    }


    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            if (this.Page.IsValid)
            {
                string empname = string.Empty;

                string tempemp = string.Empty;
                // In individual mode, only the session's employee code is saved and the name stays
                // empty.
                if (intIndividualUser >= 1)
                {
                    tempemp = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    tempemp = txtEmployeeId.Text.Trim().ToString();
                    empname = txtEmployeeName.Text.Replace("'", "''");
                    // Commas inside the name and id lists become '~' so they do not split the
                    // comma-separated string: 'E1,E2' is saved as 'E1~E2'.
                    if (empname.Contains(","))
                    {
                        empname = empname.Replace(",", "~");
                    }
                    if (tempemp.Contains(","))
                    {
                        tempemp = tempemp.Replace(",", "~");
                    }
                }

                System.Text.StringBuilder sbReportFilters = new System.Text.StringBuilder();

                // Segments are joined with commas and read back by position, so this order defines
                // index 2 for the id through index 13 for the status. The two dates are stored as
                // the words Duration_From and Duration_To, not as the chosen dates.
                sbReportFilters.Append("@fromDat= Duration_From ,");
                sbReportFilters.Append("@ToDat= Duration_To ,");
                sbReportFilters.Append("@EmployeeId=" + tempemp + ",");
                sbReportFilters.Append("@EmployeeName=" + empname + ",");
                sbReportFilters.Append("@LevelID=0,");
                sbReportFilters.Append("@EmployeeCategory=" + ddlEmpCatagory.SelectedValue + ",");
                sbReportFilters.Append("@EmployeeType=" + ddlEmpType.SelectedValue + ",");
                sbReportFilters.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                sbReportFilters.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                sbReportFilters.Append("@EmpSwipeCard=" + txtSwipeCard.Text.ToString().Trim().Replace("'", "''") + ",");
                sbReportFilters.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + ",");
                sbReportFilters.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                sbReportFilters.Append("@Gender=" + ddlGender.SelectedValue + ",");
                // The status is saved by its value, which does not follow the current language.
                sbReportFilters.Append("@LeaveStatus=" + ddlStatus.SelectedValue + ",");
                sbReportFilters.Append("@EmpAutoId=" + 0+"");
                // The session holds the StringBuilder object itself; readers turn it into text
                // with Convert.ToString.
                Session["hdnReportFilters"] = string.Empty;
                Session["hdnReportFilters"] = sbReportFilters;

                string script = "<script language=\"javascript\">";

                // Copies the filter string and the parent level id into the outer window's hidden
                // fields, found by their generated client ids, and then closes the modal.
                script = script + "{window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='" + HttpUtility.JavaScriptStringEncode(sbReportFilters.ToString()) + "'; window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnCompanyId').value='" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "';}";

                script = script + "parent.$('#myModalReport').modal('hide');";
                script = script + "</script>";

                Response.Write(script);
            }
        }
        catch (Exception ex)
        {
        }
    }

    protected void IDTest1_Click(object senser, EventArgs e)
    {

        // This reads the filter string from the hidden field with the saved layout's indexes.
        // Here the id is index 2, the name index 3, category and type 5 and 6, the
        // swipe card 9, designation 11 and gender 12. Any change to the saved layout must keep
        // both readers in step.
        if (hdnReportFilters.Value != "")
        {
            // Splits exactly as Page_Load does, keeping the value after '=' in each comma segment
            // by position.
            string strFilter = hdnReportFilters.Value;
            string[] str1 = new string[50];
            string[] str11 = new string[50];

            str1 = strFilter.Split(',');

            for (int i = 0; i < str1.Length; i++)
            {
                string[] str2 = new string[5];

                str2 = str1[i].Split('=');
                str11[i] = str2[1];
            }

            txtEmployeeId.Text = str11[2].ToString();
            // Undoes the doubled quotes from the save and turns % back into spaces.
            txtEmployeeName.Text = str11[3].ToString().Trim().Replace("''", "'");
            txtEmployeeName.Text = txtEmployeeName.Text.Replace("%", " ");

            ddlEmpCatagory.SelectedValue = str11[5].ToString();
            ddlEmpType.SelectedValue = str11[6].ToString();
            txtSwipeCard.Text = str11[9].ToString();

            // The organization level selector is hidden, and the parent level used for editing is
            // taken from hdnCompanyId1.
            ucOrganizationLevel.Visible = false;
            Session["parentLevelId_modify"] =  hdnCompanyId1.Value;


            ddlDesignation.SelectedValue = str11[11].ToString();
            ddlGender.SelectedValue = str11[12].ToString();
            string script = "";
            script = script + "<script language='javascript'>";
            // Hides four main menu blocks by their generated client ids, so only the filter form
            // shows.
            script = script + "document.getElementById('ctl00_TA_uc_MainMenu1_divMenu').style.display = 'none';";
            script = script + "document.getElementById('ctl00_TA_uc_MainMenu1_Div1').style.display = 'none';";
            script = script + "document.getElementById('ctl00_TA_uc_MainMenu1_Div2').style.display = 'none';";
            script = script + "document.getElementById('ctl00_TA_uc_MainMenu1_Div3').style.display = 'none';";
            script = script + "</script>";
            this.Page.RegisterStartupScript("Script", script);

            // Switches the form into edit mode: Save and Back are shown, View and this button are
            // hidden.
            btnSave.Visible = true;
            btn_View.Visible = false;
            btnBack.Visible = true;
            IDTest1.Visible = false;
        }
    }

    protected void btnBack_Click(object sender, EventArgs e)
    {
        // Closes the parent modal through a start-up script without saving anything.
        string script = "";
        script = script + "<script language='javascript'>";
        script = script + "parent.$('#myModalReport').modal('hide');";
        script = script + "</script>";
        Page.RegisterStartupScript("close report window", script);
    }

    protected void btn_Export_Click(object sender, EventArgs e)
    {
        try
        {
            DataSet dsEmp = new DataSet();
            // appFw is always 0 and is passed as the last, Int64, argument of the query.
            string appFw = "0";
            if (this.Page.IsValid)
            {

                string FromDate = "";
                string ToDate = "";
                if (txtFromDate.Text != "")
                {
                    FromDate = strFromdate;
                }
                if (txtToDate.Text != "")
                {
                    ToDate = strTodate;
                }
                string sLevel = string.Empty;
                string empname = string.Empty;
                string shiftval = string.Empty;
                string empval = string.Empty;
                if (intIndividualUser >= 1)
                {
                    shiftval = string.Empty;
                    sLevel = string.Empty;
                    empval = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    shiftval = txtEmployeeName.Text.ToString();
                    empval = txtEmployeeId.Text.Trim().ToString();
                    empname = txtEmployeeName.Text.Replace("'", "''");
                    sLevel = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                }

                // Same filters as the viewer URL, except that spaces in the name are not turned
                // into %. The Int16 conversions throw on an empty, non-numeric or out-of-range
                // value above 32767; the catch traces the error and no file is sent.
                dsEmp = rptEmp.SelectPermissionReport(FromDate, ToDate, empname, sLevel, empval, (int)Convert.ToInt16(ddlEmpCatagory.SelectedValue),
                    (int)Convert.ToInt16(ddlEmpType.SelectedValue),
                   Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), ddlStatus.SelectedValue,
                   txtSwipeCard.Text.ToString().Trim().Replace("'", "''"), (int)Convert.ToInt16(Session["parentLevelId"]),
                   Convert.ToInt16(ddlDesignation.SelectedValue),ddlGender.SelectedValue, Convert.ToInt64(appFw));
                DataTable dtLevelName = new DataTable();
                // Without a parent level, dtLevelName stays an empty table, so ExportExcel writes
                // no level title row.
                if (Convert.ToInt16(Session["parentLevelId"]) != 0)
                {
                    dtLevelName = rptEmp.getHeader((int)Convert.ToInt16(Session["parentLevelId"]));
                }
                // With no rows, an alert-and-close script is registered and the method returns
                // before any workbook is built.
                if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
                {
                    string message = "<script language='javascript'>";
                    message = message + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');window.close();";
                    message = message + "</script>";
                    this.Page.RegisterStartupScript("Display Message", message);
                    return;
                }
                else
                {
                    ExportExcel(dsEmp, dtLevelName);
                }
            }
        }
        catch (Exception ex)
        {
            // Failures are only traced, so the page comes back with no file and no message.
            System.Diagnostics.Trace.TraceError(ex.ToString());
        }
    }

    #endregion
}
