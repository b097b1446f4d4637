/*
 * Builds the filter page for the detailed attendance report and turns the chosen filters into
 * output in one of several ways. It can open a report viewer window with the filters in its query
 * string, or, when opened with a Source parameter, save them as a comma-separated filter string
 * into hidden fields of the parent window. It can also hand a data set to an Excel export page,
 * stream an XML voucher file, or bind a DevExpress grid grouped by month. Page_Load runs on every
 * request before any click handler: it converts the two date boxes into strFromdate and strTodate,
 * sets intIndividualUser, and rebinds the grid from Session["DetailedAttendanceData"]. The
 * handlers then read those fields rather than converting again. Individual users are confined to
 * their own session employee code in every query path.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.IO;
using DevExpress.Web;
using Base;

public partial class Reports_TA_UI_Report_DetailAttendance : BasePage
{
    #region "Global"
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    /// <summary>
    /// Casts the running HTTP application to the typed global_asax class; the cast throws if the
    /// application is of any other type.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)(this.Context.ApplicationInstance); }
    }

    /// <summary>
    /// Created on each request in Page_Load from the session's active language name, and read with
    /// ci for every label, alert and message on the page.
    /// </summary>
    System.Resources.ResourceManager rm;
    System.Globalization.CultureInfo ci;
    /// <summary>
    /// Holds the From date after conversion from the session date format; refreshed in Page_Load on
    /// each request, so click handlers, which run later, see the converted value of the text
    /// currently in the box.
    /// </summary>
    private string strFromdate;
    private string gstrDateFormat;
    private string strTodate;
    /// <summary>
    /// Set in Page_Load from the user group; 1 or more means the user may only report on their own
    /// employee code, so employee filters are hidden and ignored.
    /// </summary>
    int intIndividualUser = 0;
    private TimeSpan result;
    /// <summary>
    /// Mirrors rbtNormalReport at click time; the viewer receives it as "Normal=True" or
    /// "Normal=False".
    /// </summary>
    bool blnNormal;
    /// <summary>
    /// Running voucher number for the XML export, reset to 1 at the start of each export and raised
    /// once per data row.
    /// </summary>
    int intXML = 1;
    cls_Common objCommon = new cls_Common();
    #endregion

    #region "Protected Methods"
    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)(this.Context.Profile); }
    }
    /// <summary>
    /// Does first-request setup (menu, rights, localised text, client alert script, dropdown data,
    /// restored filters, default dates) and per-request work (master page header, individual-user
    /// restrictions, date conversion, grid data source). The order matters: dropdowns are bound
    /// before saved filters set their SelectedValue, and dates are converted after their defaults
    /// are filled.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!Page.IsPostBack)
        {
            CheckPages(0);
            objCommon.menu("Attendance Reports", "30");
        }
        // Hidden on first load and on every postback alike, whatever happens later in the request.
        btn_EporttoXML.Visible = false;
        string strCurrentLanguage = System.Convert.ToString(Session["Session_ActiveLanguage"]);

        // The resource base name is the session language string itself, loaded from the
        // App_GlobalResources assembly.
        rm = new System.Resources.ResourceManager(strCurrentLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = System.Convert.ToString(Session["SiteMapProvider"]);
        gvData.Styles.CssFilePath = System.Convert.ToString(Session["GridCSS"]);
        if (!IsPostBack)
        {
            this.UserRights();
            LoadStrings(ci);
            string CS;
            // Passes localised alert texts to client functions MaxLengthh, SetAlertMessages and
            // SetAlertCheckDate; the argument order here must match the parameter order those
            // functions expect.
            CS = "<script language='javascript'>";
            CS += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            CS += "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "'," +
                "'" + rm.GetString("Alert_EnterToDate", ci) + "');";
            CS += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "'," +
            "'" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "'," +
            "'" + rm.GetString("Alert_Invalidyearentry", ci) + "'," +
            "'" + rm.GetString("Alert_Invalidmonthentry", ci) + "'," +
            "'" + rm.GetString("Alert_Invaliddateentry", ci) + "'," +
            "'" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "'," +
            "'" + rm.GetString("Alert_Entertime", ci) + "'," +
            "'" + rm.GetString("Alert_Invalidvalueforhours", ci) + "'," +
            "'" + rm.GetString("Alert_Invalidvalueforminites", ci) + "'," +
            "'" + rm.GetString("Alert_Invalidtimeformat1", ci) + "'," +
            "'" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "'," +
            "'" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "'," +
            "'" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "'," +
            "'" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "'," +
            "'" + rm.GetString("Alert_Invalidvalueforhours", ci) + "'," +
            "'" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";

            CS += "</script>";

            Page.RegisterStartupScript("SetAlertMessages", CS);
            // Drops grid rows cached by an earlier visit so the data source restored at the end of
            // Page_Load does not show them.
            Session.Remove("DetailedAttendanceData");
            //Employee Category
            BindingEmployeeCategoryandType();

            // Both designation and the category/type dropdowns are bound before the saved-filter
            // branches below, because assigning a SelectedValue that is not in a list throws.
            FillDesignation();

            // A Source value of "Email" means the page is shown as the scheduler popup: the date
            // range and View row are hidden and the Save row shown. Any other Source value leaves
            // the markup's visibility unchanged here, though Page_PreInit still switches to the
            // popup master.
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

            // A schedule being edited for the first time (no saved filter string yet) loads its
            // stored filter values from the scheduler table and registers GethiddenValue to run on
            // the client.
            if (Request.QueryString["ScheduleId"] != null && Convert.ToString(Session["hdnReportFilters"]) == string.Empty)
            {
                String strval = hdnReportFilters.Value;
                CS = "<script language='javascript' type='text/javascript'>";
                CS += "GethiddenValue();";
                CS += " </script>";
                this.RegisterStartupScript("setScript", CS);

                if (Request.QueryString["ScheduleId"] != null)
                {
                    DataSet ds = new DataSet();
                    ds = rptEmp.GetEmailSchedulerFilterDetails(Convert.ToInt32(Request.QueryString["ScheduleId"]));
                    // Only the first row is used; with no rows the controls keep their first-load
                    // defaults.
                    if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        txtEmpId.Text = Convert.ToString(ds.Tables[0].Rows[0]["empid"]);
                        txtEmployeeName.Text = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeName"]);
                        ddlEmpCatagory.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeCategory"]);
                        ddlEmpType.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeType"]);
                        txtSwipeCard.Text = Convert.ToString(ds.Tables[0].Rows[0]["EmpSwipeCard"]);
                        ddlDesignation.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["DesignationID"]);
                        ddlGender.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["Gender"]);
                        Session["EMailParentId"] = Convert.ToString(ds.Tables[0].Rows[0]["ParentID"]);
                    }
                }
            }
            else if (Convert.ToString(Session["hdnReportFilters"]) != string.Empty)
            {
                String ReportFilter = Convert.ToString(Session["hdnReportFilters"]);
                String[] arr1 = new String[50];
                String[] arr2 = new String[50];
                arr1 = ReportFilter.Split(',');
                int i1 = 0;
                // Keeps only the text after "=" in each pair; a pair without "=" makes arr5[1]
                // throw, and more than 50 pairs overflow arr2.
                for (i1 = 0; i1 < arr1.Length; i1++)
                {
                    String[] arr5 = new String[5];
                    arr5 = arr1[i1].Split('=');
                    arr2[i1] = arr5[1];
                }
                // Commas in names and ids were stored as "~" so they would not split the filter
                // string; they are turned back here.
                txtEmployeeName.Text = Convert.ToString(arr2[3]).Replace("~", ",");
                txtEmpId.Text = Convert.ToString(arr2[2]).Replace("~", ",");
                ddlEmpCatagory.SelectedValue = Convert.ToString(arr2[8]);
                ddlEmpType.SelectedValue = Convert.ToString(arr2[9]);
                ddlDesignation.SelectedValue = Convert.ToString(arr2[11]);
                ddlGender.SelectedValue = Convert.ToString(arr2[13]);
                Session["EMailParentId"] = Convert.ToString(arr2[10]);
            }
            // Convert.ToInt16 of a missing entry gives 0, so this clears parentLevelId whenever
            // the entry exists; later reads then see 0.
            if (Session["parentLevelId"] != null || Convert.ToInt16(Session["parentLevelId"]) != 0)
                Session["parentLevelId"] = null;

            // Attached only on the first request, as this block does not run on postbacks.
            // ListItem attributes are not kept in view state, so the titles are re-added just
            // before that render.
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);
            // Gives client script the session's date format code.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            // Default range runs from the start of the current month to today, both written in the
            // session's display format.
            txtFromDate.Text = (Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Convert.ToString(Session["MDateFormat"])));
            txtToDate.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
        }
        else
        {

            // Postbacks apply the same Source-based visibility as the first request, since those
            // settings are not carried over here.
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

        // Checked on every request so the click handlers, which run after Page_Load, know whether
        // to ignore the employee filters.
        intIndividualUser = objCheckUser.CheckIndividualUser(System.Convert.ToString(Session["UserGroupName"]));

        if (intIndividualUser >= 1)
        {
            // Individual users lose the employee filters and the swipe card box; every query path
            // then uses Session["EmployeeCodeId"] instead.
            PlaceHolderDetailedAttendance.Controls.Clear();
            divEmployeeDetails.Visible = false;
            lblEmpSwipe.Visible = false;
            txtSwipeCard.Visible = false;
        }


        // Runs on every request after the first-load defaults are set, so the click handlers and
        // the viewer URL always receive the converted form of whatever the boxes hold now.
        gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);

        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

        // When Page_PreInit has chosen the popup master, the page header is hidden.
        if (System.Convert.ToString(Page.MasterPageFile) == "TA_Popup_Report_MasterPage.master")
        {
            conHeader.Visible = false;
        }

        // Restores the last bound result so grid callbacks (grouping, paging, export) have data;
        // only the source is set here, and no DataBind is called.
        if (Session["DetailedAttendanceData"] != null)
        {
            gvData.DataSource = (DataSet)Session["DetailedAttendanceData"];
        }
    }


    /// <summary>
    /// The master page can only be changed this early in the life cycle; any Source value, not only
    /// "Email", selects the popup master.
    /// </summary>
    protected void Page_PreInit(Object sender, EventArgs e)
    {
        if (Request.QueryString["Source"] != null)
        {
            this.Page.MasterPageFile = "TA_Popup_Report_MasterPage.master";
        }
    }
    #endregion

    #region "Private Method"
    /// <summary>
    /// Binds category and type lists from the employee data layer, binding only when the first
    /// table has rows. It then sets each item's title so long names show as a tooltip. A returned
    /// data set with no tables would throw at Tables[0].
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {

        DataSet ds_emp = new DataSet();
        ds_emp = objEmployee.SelectCategoryDetailsEmployee("");
        if (ds_emp != null)
        {
            if (ds_emp.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = ds_emp;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            ds_emp.Dispose();
            // Runs even when nothing was bound, so markup items such as the "Select" entry also
            // get a title.
            foreach (ListItem li in ddlEmpCatagory.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }

        DataSet ds_rep = new DataSet();
        ds_rep = objEmployee.SelectTypeDetailsEmployee("");
        if (ds_rep != null)
        {
            if (ds_rep.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = ds_rep;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            ds_rep.Dispose();
            foreach (ListItem li1 in ddlEmpType.Items)
            {
                li1.Attributes.Add("title", li1.Text);
            }
        }

    }
    /// <summary>
    /// Server validator that rejects a From date later than today. For example, a From date two
    /// days ahead gives t.Days = 2 and fails, while today gives 0 and passes. Any exception, such
    /// as an unparseable date, is swallowed and leaves IsValid at its default of true.
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        try
        {

            strFromdate = txtFromDate.Text;

            gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime b = Convert.ToDateTime(DateTime.Today.Date);
            DateTime objHireDate = DateTime.Parse(strFromdate);
            TimeSpan t = objHireDate.Subtract(b);
            int intDaysLeft = t.Days;

            if (intDaysLeft <= 0)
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
    /// Same rule as ValidateFromDate applied to the To date: a To date after today is rejected and
    /// shows Alert_EnterValidToDate.
    /// </summary>
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {

        try
        {
            gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            DateTime b = Convert.ToDateTime(DateTime.Today.Date);
            DateTime objHireDate = DateTime.Parse(strTodate);
            TimeSpan t = objHireDate.Subtract(b);
            int intDaysLeft = t.Days;
            if (intDaysLeft <= 0)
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

    /// <summary>
    /// Computes To minus From in whole days and passes when the result is 0 or more. For example,
    /// From on the 5th and To on the 3rd gives -2 and fails, while equal dates pass. Parse failures
    /// are swallowed, leaving the validator valid.
    /// </summary>
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        try
        {

            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;
            gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime FromDate = DateTime.Parse(strTodate);
            DateTime ToDate = DateTime.Parse(strFromdate);
            TimeSpan t = FromDate.Subtract(ToDate);
            int intDaysLeft = t.Days;
            if (intDaysLeft >= 0) { e.IsValid = true; }
            else { Message(rm.GetString("Msg_SelectvaliddatecomparewithFromdate", ci)); e.IsValid = false; }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Called in Page_Load before the dropdowns are data-bound, so Items[0] and the three ddlGender
    /// items refer to entries declared in markup. ddlGender must hold exactly "both", "male" and
    /// "female" in that order, or the index lookups fail or relabel the wrong item.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        this.lblFilter.Text = rm.GetString("lblFilter", ci);
        // Button captions get two non-breaking spaces in front of the localised text.
        this.btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);

        this.lblDetailedAttendanceReport.Text = rm.GetString("Reports_DetailedAttendance_DetailedAttendanceReport", ci);
        this.lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        this.lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        this.lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        this.lblFrom.Text = rm.GetString("email_FromDate", ci);
        this.lblTo.Text = rm.GetString("email_ToDate", ci);

        this.lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);

        this.reqFromDate.ErrorMessage = rm.GetString("Alert_PleaseselectFromDate", ci);
        this.reqToDate.ErrorMessage = rm.GetString("Alert_PleaseselectToDate", ci);

        this.lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);

        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);

        btnSave.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci);

        lblDateFilter.Text = rm.GetString("lbl_DateFilter", ci);
        btn_Export.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ExporttoExcel", ci);

        rbCustom.Text = rm.GetString("rb_Custom", ci);
        rbpreviousMonth.Text = rm.GetString("rb_PreviousMonth", ci);
        rbpreviousweek.Text = rm.GetString("rb_PreviousWeek", ci);
        rbThisMonth.Text = rm.GetString("rb_ThisMonth", ci);
        rbThisweek.Text = rm.GetString("rb_ThisWeek", ci);
        btn_EporttoXML.Text = "&nbsp;&nbsp;" + rm.GetString("Caption_ExportToXML", ci);

        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);

        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);
    }

    /// <summary>
    /// Reads view rights for page id 30 for the session's user group. A null or 1 viewPrv shows
    /// View; any other value hides both View and Export. No rights row at all sends the user back
    /// to the reports landing page.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(30, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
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
            Response.Redirect("ReportsLandingPage.aspx");
    }

    /// <summary>
    /// Binds designations when rows exist and adds tooltips; the markup's first item is relabelled
    /// "All" by LoadStrings.
    /// </summary>
    private void FillDesignation()
    {
        DataSet ds_rep = new DataSet();
        ds_rep = objEmployee.select_CommonDesignation();
        if (ds_rep != null)
        {
            if (ds_rep.Tables[0].Rows.Count > 0)
            {
                ddlDesignation.DataSource = ds_rep;
                ddlDesignation.DataTextField = "TitleName";
                ddlDesignation.DataValueField = "TitleId";
                ddlDesignation.DataBind();
            }
            ds_rep.Dispose();
            foreach (ListItem li in ddlDesignation.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }
    }


    /// <summary>
    /// Re-applies the designation tooltips just before rendering on the request where it is
    /// attached.
    /// </summary>
    private void LB_PreRender(object sender, EventArgs e)
    {
        foreach (ListItem li1 in ddlDesignation.Items)
        {
            li1.Attributes.Add("title", li1.Text);
        }
    }
    #endregion

    #region "Events Controls"

    /// <summary>
    /// Opens the report viewer in a new window, passing every filter in the query string. Empty
    /// date boxes send empty dates. Individual users send their session employee code with no name
    /// or level. Other users send the typed id and name plus a level list that getNodes builds from
    /// parentLevelId and LevelRights. Conversion errors, such as a non-numeric dropdown value, are
    /// caught and shown through Message.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        try
        {
            if (this.Page.IsValid == true)
            {
                string strFromDate = "";
                string strToDate = "";
                if (txtFromDate.Text != "")
                {
                    strFromDate = strFromdate;
                }
                if (txtToDate.Text != "")
                {
                    strToDate = strTodate;
                }

                string strEmpId = "";
                string strEmpName = string.Empty;
                string strLevel = string.Empty;
                if (intIndividualUser >= 1)
                {
                    strEmpName = string.Empty;
                    strLevel = string.Empty;
                    strEmpId = System.Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    string empName = System.Convert.ToString(txtEmployeeName.Text);
                    strEmpId = System.Convert.ToString(txtEmpId.Text).Trim();
                    // Single quotes are doubled before URL encoding, so the viewer receives a name
                    // such as O'Neil as O''Neil.
                    strEmpName = txtEmployeeName.Text.Replace("'", "''");
                    strLevel = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), System.Convert.ToString(Session["LevelRights"]));
                }

                if (rbtNormalReport.Checked)
                {
                    blnNormal = true;
                }
                else
                {
                    blnNormal = false;
                }

                // Response.Write output comes before the page's own markup, which is why this
                // fragment starts with its own doctype and compatibility meta tag.
                string strScript = "";
                strScript += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                strScript += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
                strScript += "<script language='javascript'>";
                // shft is always sent as 0; category, type and designation must be numeric or
                // Convert.ToInt32 throws.
                strScript += "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=DetailedAttendance&dtFrom=" + HttpUtility.UrlEncode(strFromDate) +
                                "&dtTo=" + HttpUtility.UrlEncode(strToDate) + "&empid=" + HttpUtility.UrlEncode(strEmpId) + "&shft=0&EmpName=" + HttpUtility.UrlEncode(strEmpName) + "&Level=" + HttpUtility.UrlEncode(strLevel) + "&EmpCategory=" + System.Convert.ToInt32(ddlEmpCatagory.SelectedValue) +
                                "&EmpType=" + System.Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]) + "&UserGroupName=" + HttpUtility.UrlEncode(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + HttpUtility.UrlEncode(Convert.ToString(Session["GradeLevel"])) + "&Normal=" + blnNormal +
                                "&SwipeCard=" + HttpUtility.UrlEncode(txtSwipeCard.Text.Trim()) + "&Designation=" + System.Convert.ToInt32(ddlDesignation.SelectedValue) +
                                "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                strScript += "</script>";
                Response.Write(strScript);
            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            if (this.Page.IsValid == true)
            {
                string strEmployee;
                string strEmpName = string.Empty;
                string strLevel = string.Empty;

                if (intIndividualUser >= 1)
                {
                    strEmpName = string.Empty;
                    strLevel = string.Empty;
                    strEmployee = System.Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    string empName = System.Convert.ToString(txtEmployeeName.Text);
                    strEmployee = System.Convert.ToString(txtEmpId.Text).Trim();
                    strEmpName = txtEmployeeName.Text.Replace("'", "''");
                    strLevel = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), System.Convert.ToString(Session["LevelRights"]));
                    // The filter string uses commas as separators, so commas inside level, name
                    // and id values become "~"; Page_Load turns name and id back.
                    if (strLevel.Contains(","))
                    {
                        strLevel = strLevel.Replace(",", "~");
                    }

                    if (strEmpName.Contains(","))
                    {
                        strEmpName = strEmpName.Replace(",", "~");
                    }

                    if (strEmployee.Contains(","))
                    {
                        strEmployee = strEmployee.Replace(",", "~");
                    }

                }
                StringBuilder strSqlWhere = new StringBuilder();

                // Pair order is relied on by index when Page_Load parses this string (2 empId, 3
                // name, 8 category, 9 type, 10 ParentId, 11 designation, 13 gender), so new pairs
                // must be appended without shifting these.
                strSqlWhere.Append("@fromDat= Duration_From ,");
                strSqlWhere.Append("@ToDat= Duration_To ,");
                strSqlWhere.Append("@empId=" + strEmployee + ",");
                strSqlWhere.Append("@EmployeeName=" + strEmpName + ",");
                strSqlWhere.Append("@LevelID=" + strLevel + ",");
                strSqlWhere.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                strSqlWhere.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                strSqlWhere.Append("@EmpSwipeCard=" + Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''") + ",");
                strSqlWhere.Append("@EmployeeCategory=" + ddlEmpCatagory.SelectedValue + ",");
                strSqlWhere.Append("@EmployeeType=" + ddlEmpType.SelectedValue + ",");
                strSqlWhere.Append("@ParentId=" + System.Convert.ToInt32(Session["parentLevelId"]) + ",");
                strSqlWhere.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                strSqlWhere.Append("@EmpAutoId=0,");
                strSqlWhere.Append("@Gender=" + ddlGender.SelectedValue + "");
                Session["hdnReportFilters"] = string.Empty;
                // The StringBuilder object itself is stored, not a string; readers use
                // Convert.ToString to get its text.
                Session["hdnReportFilters"] = strSqlWhere;

                string strScript = "<script language=\"javascript\">";
                // Writes the encoded filter string and the numeric parent level into the parent
                // page's hidden fields by their rendered client ids, then closes the parent's
                // report modal.
                strScript += "{window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='" + HttpUtility.JavaScriptStringEncode(strSqlWhere.ToString()) +
                "'; window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnCompanyId').value='" + Convert.ToInt32(Session["parentLevelId"]) + "';}";
                strScript += "parent.$('#myModalReport').modal('hide');";
                strScript += "</script>";
                Response.Write(strScript);

            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// Closes the parent page's report modal through a startup script without saving anything.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        string script = "<script language='javascript'>";
        script += "parent.$('#myModalReport').modal('hide');";
        script += "</script>";
        Page.RegisterStartupScript("close report window", script);
    }

    /// <summary>
    /// Fetches the report data and redirects to Excel_Export.aspx, which reads it from
    /// Session["Export_ExcelData"]. Dates are passed as typed, not converted, for the export title.
    /// An empty result shows Alert_Thereisnorecord and stays on the page.
    /// </summary>
    protected void btn_Export_Click(object sender, EventArgs e)
    {
        try
        {
            DataSet dsDetailedAttendanceData = new DataSet();
            if (this.Page.IsValid == true)
            {

                dsDetailedAttendanceData = GetDataFromDatabase();
                DataTable dt_head = new DataTable();
                if (System.Convert.ToInt16(Session["parentLevelId"]) != 0)
                {
                    dt_head = rptEmp.getHeader((int)Convert.ToInt16(Session["parentLevelId"]));
                }

                // "Table" is the name a DataSet gives the first result table when filled without a
                // table name; the null check covers a result with no such table.
                if (dsDetailedAttendanceData.Tables["Table"] == null || dsDetailedAttendanceData.Tables["Table"].Rows.Count == 0)  //---DB ErrChk---//
                {
                    Message(rm.GetString("Alert_Thereisnorecord", ci));
                    return;
                }
                // Drops internal columns before the data leaves this page, so the export never
                // shows them.
                ToRemoveUnknownColumns(dsDetailedAttendanceData);
                Session["Export_ExcelData"] = dsDetailedAttendanceData;
                Response.Redirect("Excel_Export.aspx?ReportName=Detailed Attendance&FrmDate=" + System.Convert.ToString(txtFromDate.Text) + "&toDate=" + System.Convert.ToString(txtToDate.Text));
            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    /// <summary>
    /// Collects the same filters as btn_View_Click and queries by licence. When page 185 is not in
    /// the licence (0), it calls SelectDetailAttend with category, type and EmpAutoID. Otherwise it
    /// calls SelectDetailAttend_Old with the swipe-based value and a fixed 1.
    /// </summary>
    private DataSet GetDataFromDatabase()
    {
        DataSet dsDetailedAttendanceData = new DataSet();

        int intLicenseKey = 0;

        string strSwipeNoBased = "";
        // ReportsBasedOn "False" gives "0", any other value gives the session EmpAutoID. A missing
        // entry leaves an empty string, which Convert.ToInt64 rejects with a FormatException in
        // the second query branch.
        if (Session["ReportsBasedOn"] != null)
        {
            if (Convert.ToString(Session["ReportsBasedOn"]) == "False")
                strSwipeNoBased = "0";
            else
                strSwipeNoBased = Convert.ToString(Session["EmpAutoID"]);
        }


        string strFromDate = "";
        string strToDate = "";
        if (txtFromDate.Text != "")
        {
            strFromDate = strFromdate;
        }
        if (txtToDate.Text != "")
        {
            strToDate = strTodate;
        }
        string strEmpId = "";
        string strEmpName = string.Empty;
        string strLevel = string.Empty;

        if (intIndividualUser >= 1)
        {
            strEmpName = string.Empty;
            strLevel = string.Empty;
            strEmpId = System.Convert.ToString(Session["EmployeeCodeId"]);
        }
        else
        {
            string empName = System.Convert.ToString(txtEmployeeName.Text);
            strEmpId = System.Convert.ToString(txtEmpId.Text).Trim();
            strEmpName = txtEmployeeName.Text.Replace("'", "''");
            strLevel = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), System.Convert.ToString(Session["LevelRights"]));
        }

        if (rbtNormalReport.Checked == true)
        {
            blnNormal = true;
        }
        else
        {
            blnNormal = false;
        }

        intLicenseKey = objCommon.CheckPageExistsInLicense(185);

        if (intLicenseKey == 0)
        {
            dsDetailedAttendanceData = rptEmp.SelectDetailAttend(strFromDate, strToDate, strEmpId, strEmpName, strLevel, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), txtSwipeCard.Text, (int)Convert.ToInt16(Session["parentLevelId"]), System.Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, (int)Convert.ToInt16(ddlEmpCatagory.SelectedValue), System.Convert.ToInt32(ddlEmpType.SelectedValue), System.Convert.ToInt32(Session["EmpAutoID"]));
        }
        else
        {
            dsDetailedAttendanceData = rptEmp.SelectDetailAttend_Old(strFromDate, strToDate, strEmpId, strEmpName, strLevel, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), txtSwipeCard.Text, System.Convert.ToInt64(strSwipeNoBased), System.Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, (int)Convert.ToInt16(Session["parentLevelId"]), 1);
        }

        return dsDetailedAttendanceData;
    }

    /// <summary>
    /// Builds an XML import envelope with one Attendance voucher per result row, writes it to
    /// Uploads/DayBook.xml, and streams that file back as an attachment. The query uses the same
    /// filters as GetDataFromDatabase, but through Select_DetailAttendanceforExportTally. An empty
    /// result registers a script that alerts and closes the window.
    /// </summary>
    protected void btn_XMl_Click(object sender, EventArgs e)
    {
        try
        {
            DataSet dsDetailedAttendanceData = new DataSet();
            if (this.Page.IsValid == true)
            {
                if (Session["ReportsBasedOn"] != null && Convert.ToString(Session["ReportsBasedOn"]) != "False")
                {
                    Convert.ToString(Session["EmpAutoID"]);
                }

                string strFromDate = "";
                string strToDate = "";
                if (txtFromDate.Text != "")
                {
                    strFromDate = strFromdate;
                }
                if (txtToDate.Text != "")
                {
                    strToDate = strTodate;
                }
                string strEmpId = "";
                string strEmpName = string.Empty;
                string strLevel = string.Empty;
                if (intIndividualUser >= 1)
                {
                    strEmpName = string.Empty;
                    strLevel = string.Empty;
                    strEmpId = System.Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    string empName = System.Convert.ToString(txtEmployeeName.Text);
                    strEmpId = System.Convert.ToString(txtEmpId.Text).Trim();
                    strEmpName = txtEmployeeName.Text.Replace("'", "''");
                    strLevel = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), System.Convert.ToString(Session["LevelRights"]));
                }

                if (rbtNormalReport.Checked == true)
                {
                    blnNormal = true;
                }
                else
                {
                    blnNormal = false;
                }

                dsDetailedAttendanceData = rptEmp.Select_DetailAttendanceforExportTally(strFromDate, strToDate, strEmpId, strEmpName, strLevel, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), txtSwipeCard.Text, (int)Convert.ToInt16(Session["parentLevelId"]), System.Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, (int)Convert.ToInt16(ddlEmpCatagory.SelectedValue), System.Convert.ToInt32(ddlEmpType.SelectedValue), System.Convert.ToInt32(Session["EmpAutoID"]));


                DataTable dt_head = new DataTable();
                if (System.Convert.ToInt16(Session["parentLevelId"]) != 0)
                {
                    dt_head = rptEmp.getHeader((int)Convert.ToInt16(Session["parentLevelId"]));
                }

                if (dsDetailedAttendanceData.Tables["Table"] == null || dsDetailedAttendanceData.Tables["Table"].Rows.Count == 0)  //---DB ErrChk---//
                {
                    string CS;
                    CS = "<script language='javascript'>";
                    CS = CS + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');window.close();";
                    CS += "</script>";
                    Page.RegisterStartupScript("Display Message", CS);
                    return;
                }

                string strXMl = string.Empty;
                strXMl = @"<ENVELOPE><HEADER><TALLYREQUEST>Import Data</TALLYREQUEST></HEADER><BODY><IMPORTDATA><REQUESTDATA>";

                intXML = 1;
                foreach (DataRow rw in dsDetailedAttendanceData.Tables[0].Rows)
                {
                    // Each voucher is dated by From and To as yyyyMMdd and carries seven entries
                    // for the row's employee: Absent, WeeklyOff, Holiday, Leave, LOP, OverTime
                    // (which uses ATTDTYPEVALUE from "Total OT Hours") and Present. The result
                    // table must contain all these column names or the row lookup throws. The
                    // first row is voucher 1, the second voucher 2, and so on.
                    strXMl = strXMl + @"<TALLYMESSAGE xmlns:UDF=""TallyUDF""><VOUCHER><DATE>" +
                    Convert.ToDateTime(strFromDate).ToString("yyyyMMdd") + @"</DATE><EFFECTIVEDATE>" + Convert.ToDateTime(strToDate).ToString("yyyyMMdd") + @"</EFFECTIVEDATE>" +
                    "<VOUCHERTYPENAME>Attendance</VOUCHERTYPENAME><VOUCHERNUMBER>" + System.Convert.ToString(intXML) + "</VOUCHERNUMBER>" +
                    "<ATTENDANCEENTRIES.LIST><NAME>" + System.Convert.ToString(rw["Employee Name"]) + "</NAME><ATTENDANCETYPE>Absent" +
                    "</ATTENDANCETYPE><ATTDTYPETIMEVALUE>" + System.Convert.ToString((rw["Absent"])) + "</ATTDTYPETIMEVALUE>" +
                    "</ATTENDANCEENTRIES.LIST><ATTENDANCEENTRIES.LIST><NAME>" + System.Convert.ToString(rw["Employee Name"]) + "</NAME>" +
                    "<ATTENDANCETYPE>WeeklyOff</ATTENDANCETYPE><ATTDTYPETIMEVALUE>" + System.Convert.ToString(rw["WeeklyOff"]) + "</ATTDTYPETIMEVALUE>" +
                    "</ATTENDANCEENTRIES.LIST><ATTENDANCEENTRIES.LIST><NAME>" + System.Convert.ToString(rw["Employee Name"]) + "</NAME><ATTENDANCETYPE>Holiday" +
                    "</ATTENDANCETYPE><ATTDTYPETIMEVALUE>" + System.Convert.ToString(rw["Holiday"]) + "</ATTDTYPETIMEVALUE></ATTENDANCEENTRIES.LIST>" +
                    "<ATTENDANCEENTRIES.LIST><NAME>" + System.Convert.ToString(rw["Employee Name"]) + "</NAME><ATTENDANCETYPE>Leave</ATTENDANCETYPE>" +
                    "<ATTDTYPETIMEVALUE>" + System.Convert.ToString(rw["Leave"]) + "</ATTDTYPETIMEVALUE></ATTENDANCEENTRIES.LIST><ATTENDANCEENTRIES.LIST><NAME>" +
                    System.Convert.ToString(rw["Employee Name"]) + "</NAME><ATTENDANCETYPE>LOP</ATTENDANCETYPE><ATTDTYPETIMEVALUE>" + System.Convert.ToString(rw["LOP"]) + "</ATTDTYPETIMEVALUE>" +
                    "</ATTENDANCEENTRIES.LIST><ATTENDANCEENTRIES.LIST><NAME>" + System.Convert.ToString(rw["Employee Name"]) + "</NAME>" +
                    "<ATTENDANCETYPE>OverTime</ATTENDANCETYPE><ATTDTYPEVALUE>" + System.Convert.ToString(rw["Total OT Hours"]) + "</ATTDTYPEVALUE>" +
                    "</ATTENDANCEENTRIES.LIST><ATTENDANCEENTRIES.LIST><NAME>" + System.Convert.ToString(rw["Employee Name"]) + "</NAME><ATTENDANCETYPE>Present" +
                    "</ATTENDANCETYPE><ATTDTYPETIMEVALUE>" + System.Convert.ToString(rw["Present"]) + "</ATTDTYPETIMEVALUE></ATTENDANCEENTRIES.LIST></VOUCHER></TALLYMESSAGE>";

                    intXML = intXML + 1;
                }

                strXMl = strXMl + "</REQUESTDATA></IMPORTDATA></BODY></ENVELOPE>";


                // MapPath of a relative name resolves against the current page's folder; every
                // export writes the same DayBook.xml file, replacing the previous one.
                String strPath = Server.MapPath("Uploads").ToString();

                File.WriteAllText(strPath + "/DayBook.xml", strXMl);
                String ReportPath = strPath + "/DayBook.xml";

                String sFile = null;

                StreamReader sr = null;
                sr = new StreamReader(ReportPath);
                sFile = sr.ReadToEnd();
                sr.Close();

                string filename = "attachment; filename=DayBook.xml";

                // Clears buffered page output so only the XML is sent. Response.End then stops the
                // page from rendering after it.
                Response.ClearContent();
                Response.ContentType = "application/xml";
                Response.AddHeader("content-disposition", filename);

                Response.Write(sFile);
                Response.End();
            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    /// <summary>
    /// Shows the result in the on-page grid. The data set is cached in
    /// Session["DetailedAttendanceData"] so Page_Load can restore it for later grid callbacks and
    /// exports. The toolbar links and layout buttons are then shown, and the grid title carries the
    /// typed date range.
    /// </summary>
    protected void lnkbtnGrid_Click(object sender, EventArgs e)
    {
        try
        {
            DataSet dsEmp = new DataSet();
            if (this.Page.IsValid == true)
            {
                dsEmp = GetDataFromDatabase();
                if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)  //---DB ErrChk---//
                {
                    Message(rm.GetString("Alert_Thereisnorecord", ci));
                    return;
                }

                // Must run before BindCaption, because the column positions it relies on (23
                // onward, 33 in total) are counted after these columns are gone.
                ToRemoveUnknownColumns(dsEmp);
                Session["DetailedAttendanceData"] = dsEmp;

                gvData.Visible = true;
                lnkbtnExpand.Visible = true;
                lnkbtnCollapse.Visible = true;
                BindCaption(dsEmp);
                btnCustWindow.Visible = true;

                lnktbnexcel.Visible = true;
                lnkbtnpdf.Visible = true;
                lnbtnClear.Visible = true;

                gvData.SettingsText.Title = "Detailed Attendance Report : " + txtFromDate.Text + " - " + txtToDate.Text;


            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    /// <summary>
    /// Normalises the table to at least 33 columns and keeps each column's original name as a
    /// caption. It renames columns from index 23 onward to Field1, Field2 and so on before binding.
    /// For example, 30 columns gives MissingCaptions = 3: iField0 to iField2 are added at 30 to 32,
    /// indexes 23 to 32 become Field1 to Field10, and grid columns 30 to 32 are hidden. Tables
    /// already at 33 or more columns hide nothing.
    /// </summary>
    private void BindCaption(DataSet dsEmp)
    {
        int i = 1;
        int j = 0;

        DataTable DtCaptions = new DataTable();
        DtCaptions.TableName = "HeaderLabels";
        int MissingCaptions = 0;
        if (dsEmp.Tables[0].Columns.Count < 33)
        {
            MissingCaptions = 33 - dsEmp.Tables[0].Columns.Count;
            for (int ii = 0; ii < MissingCaptions; ii++)
            {
                dsEmp.Tables[0].Columns.Add(new DataColumn("iField" + j, System.Type.GetType("System.String")));
                j = j + 1;
            }
        }
        DataRow dr = DtCaptions.NewRow();
        int n = 1;
        for (int k = 0; k < dsEmp.Tables[0].Columns.Count; k++)
        {
            DtCaptions.Columns.Add(new DataColumn("Header" + n, System.Type.GetType("System.String")));
            // An "Others" column gets a localised caption; every other column keeps its own name
            // as its caption.
            if (dsEmp.Tables[0].Columns[k].ColumnName != "Others")
            {
                dr[k] = dsEmp.Tables[0].Columns[k].ColumnName;
            }
            else if (dsEmp.Tables[0].Columns[k].ColumnName == "Others")
            {
                dr[k] = rm.GetString("Employee_Others", ci);
            }
            n = n + 1;
        }
        DtCaptions.Rows.InsertAt(dr, 0);

        for (int m = 23; m < dsEmp.Tables[0].Columns.Count; m++)
        {
            dsEmp.Tables[0].Columns[m].ColumnName = "Field" + i;
            i = i + 1;
        }

        // Caption assignment below looks up grid columns by position, so it relies on the grid's
        // columns being in the same order as the table's.
        gvData.DataSource = dsEmp;
        gvData.DataBind();
        // Groups by Month, which must keep its name and therefore sit before index 23, or the
        // renaming above would hide it from this lookup.
        ApplyLayout(0);
        for (int m = 23; m < DtCaptions.Columns.Count; m++)
        {
            gvData.Columns[m].Caption = DtCaptions.Rows[0][m].ToString();

        }
        for (int p = 33 - MissingCaptions; p < 33; p++)
        {
            gvData.Columns[p].Visible = false;
        }

    }

    /// <summary>
    /// Removes a fixed list of internal columns from the first table when present; names that are
    /// absent are skipped, so any result shape is accepted.
    /// </summary>
    private static void ToRemoveUnknownColumns(DataSet dsDetailedAttendanceData)
    {
        if (dsDetailedAttendanceData.Tables[0].Columns.Contains("SwipeCardNo"))
        {
            dsDetailedAttendanceData.Tables[0].Columns.Remove("SwipeCardNo");
        }
        if (dsDetailedAttendanceData.Tables[0].Columns.Contains("Gender"))
        {
            dsDetailedAttendanceData.Tables[0].Columns.Remove("Gender");
        }
        if (dsDetailedAttendanceData.Tables[0].Columns.Contains("WD Spec.OT1"))
        {
            dsDetailedAttendanceData.Tables[0].Columns.Remove("WD Spec.OT1");
        }
        if (dsDetailedAttendanceData.Tables[0].Columns.Contains("WD Spec.OT2"))
        {
            dsDetailedAttendanceData.Tables[0].Columns.Remove("WD Spec.OT2");
        }
        if (dsDetailedAttendanceData.Tables[0].Columns.Contains("WO Spec.OT1"))
        {
            dsDetailedAttendanceData.Tables[0].Columns.Remove("WO Spec.OT1");
        }
        if (dsDetailedAttendanceData.Tables[0].Columns.Contains("WO Spec.OT2"))
        {
            dsDetailedAttendanceData.Tables[0].Columns.Remove("WO Spec.OT2");
        }
        if (dsDetailedAttendanceData.Tables[0].Columns.Contains("H Spec.OT1"))
        {
            dsDetailedAttendanceData.Tables[0].Columns.Remove("H Spec.OT1");
        }
        if (dsDetailedAttendanceData.Tables[0].Columns.Contains("H Spec.OT2"))
        {
            dsDetailedAttendanceData.Tables[0].Columns.Remove("H Spec.OT2");
        }
        if (dsDetailedAttendanceData.Tables[0].Columns.Contains("Level1Name"))
        {
            dsDetailedAttendanceData.Tables[0].Columns.Remove("Level1Name");
        }
        if (dsDetailedAttendanceData.Tables[0].Columns.Contains("Level2Name"))
        {
            dsDetailedAttendanceData.Tables[0].Columns.Remove("Level2Name");
        }
        if (dsDetailedAttendanceData.Tables[0].Columns.Contains("Level3Name"))
        {
            dsDetailedAttendanceData.Tables[0].Columns.Remove("Level3Name");
        }
        if (dsDetailedAttendanceData.Tables[0].Columns.Contains("Level4Name"))
        {
            dsDetailedAttendanceData.Tables[0].Columns.Remove("Level4Name");
        }
        if (dsDetailedAttendanceData.Tables[0].Columns.Contains("Level5Name"))
        {
            dsDetailedAttendanceData.Tables[0].Columns.Remove("Level5Name");
        }
        if (dsDetailedAttendanceData.Tables[0].Columns.Contains("Level4Details"))
        {
            dsDetailedAttendanceData.Tables[0].Columns.Remove("Level4Details");
        }
        if (dsDetailedAttendanceData.Tables[0].Columns.Contains("Level5Details"))
        {
            dsDetailedAttendanceData.Tables[0].Columns.Remove("Level5Details");
        }
    }

    /// <summary>
    /// Exports the grid as A3 landscape with all rows, to XLSX or PDF depending on the clicked
    /// link's CommandName; any other command writes nothing. The sender must be a LinkButton or the
    /// cast throws.
    /// </summary>
    protected void btnExport_Click(object sender, EventArgs e)
    {
        LinkButton button = (LinkButton)sender;
        ASPxGridViewExporter1.Landscape = true;
        ASPxGridViewExporter1.LeftMargin = 10;
        ASPxGridViewExporter1.RightMargin = 10;
        ASPxGridViewExporter1.ExportedRowType = GridViewExportedRowType.All;
        ASPxGridViewExporter1.MaxColumnWidth = 400;
        // The file name is built from the current short date; slashes become dashes and spaces are
        // removed, so the name reads "DetailedAttendanceReport-" followed by the dash-separated
        // date.
        string Name = string.Format("Detailed Attendance Report -{0:d}", DateTime.Now);
        Name = Name.Replace("/", "-");
        Name = Name.Replace(" ", "");
        ASPxGridViewExporter1.FileName = Name;
        ASPxGridViewExporter1.PaperKind = System.Drawing.Printing.PaperKind.A3;
        switch (button.CommandName)
        {
            case "excel":
                ASPxGridViewExporter1.WriteXlsxToResponse();
                break;
            case "pdf":
                ASPxGridViewExporter1.WritePdfToResponse(); break;
        }
    }

    /// <summary>
    /// Empties the grid, drops the cached data so Page_Load stops restoring it, hides the grid
    /// toolbar, and clears any grid filter.
    /// </summary>
    protected void lnbtnClear_Click(object sender, EventArgs e)
    {
        gvData.DataSource = null;
        gvData.DataBind();
        Session.Remove("DetailedAttendanceData");
        gvData.Visible = false;
        lnkbtnpdf.Visible = false;
        lnktbnexcel.Visible = false;
        lblmanual.Visible = false;
        lnbtnClear.Visible = false;
        lnkbtnExpand.Visible = false;
        lnkbtnCollapse.Visible = false;
        btnCustWindow.Visible = false;
        gvData.FilterExpression = "";
    }

    /// <summary>
    /// Groups the grid by a preset index: 0 Month; 1 Employee Id then Month; 2 Month then Employee
    /// Id; 3 and 4 add Shift Name as the innermost level. The first GroupBy call is the outermost
    /// group. Any other index only clears the sort. Changes are batched between BeginUpdate and
    /// EndUpdate, and all groups are expanded afterwards.
    /// </summary>
    void ApplyLayout(int layoutIndex)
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
                    gvData.GroupBy(gvData.Columns["Month"]);
                    break;
                case 2:
                    gvData.GroupBy(gvData.Columns["Month"]);
                    gvData.GroupBy(gvData.Columns["Employee Id"]);
                    break;
                case 3:
                    gvData.GroupBy(gvData.Columns["Employee Id"]);
                    gvData.GroupBy(gvData.Columns["Month"]);
                    gvData.GroupBy(gvData.Columns["Shift Name"]);
                    break;
                case 4:
                    gvData.GroupBy(gvData.Columns["Month"]);
                    gvData.GroupBy(gvData.Columns["Employee Id"]);
                    gvData.GroupBy(gvData.Columns["Shift Name"]);
                    break;
            }
        }
        finally
        {
            gvData.EndUpdate();
        }

        gvData.ExpandAll();
    }

    /// <summary>
    /// The client sends the layout index as the callback parameter; a non-integer makes int.Parse
    /// throw. The grid's data comes from the session copy restored in Page_Load.
    /// </summary>
    protected void gvData_CustomCallback(object sender, ASPxGridViewCustomCallbackEventArgs e)
    {
        ApplyLayout(int.Parse(e.Parameters));
    }
    #endregion
}
