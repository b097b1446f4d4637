/*
 * Drives the filter form for the late-exit report. On first load it fills the shift, category,
 * type and designation lists and sets the date range from the start of the current month to today.
 * When opened with Source=Email, it pre-fills the filters from a saved schedule row or from the
 * filter string kept in Session["hdnReportFilters"]. Every request converts the two date boxes
 * with the session's date format into strFromdate and strTodate, which the validators and click
 * handlers read. View opens the report viewer in a new window with the filters in its query
 * string. Save instead serializes the filters into the parent page's hidden fields and closes the
 * modal.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.Text;


public partial class Reports_TA_UI_Report_LateExit : Base.BasePage
{
    #region Declarations

    /// <summary>
    /// Used both for the view-rights query in UserRights and for the individual-user check at the
    /// end of Page_Load.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Supplies the saved email-schedule filters read in Page_Load.
    /// </summary>
    GetReports rptEmp = new GetReports();
    /// <summary>
    /// getNodes on this object turns the session's parent level and level rights into the Level
    /// value sent to the viewer and saved with the filters.
    /// </summary>
    Rpt_Common rptcommon = new Rpt_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    cls_Common objCommon = new cls_Common();
    /// <summary>
    /// Created anew on every Page_Load from the active language. LoadStrings, fillShift and the
    /// validators all depend on it, so it must be assigned before any of them run.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// From-date after DateConvertion with the session format. Page_Load recomputes it on every
    /// request, so click handlers see the posted text box value and not a stale one.
    /// </summary>
    String strFromdate;
    string gstrDateFormat;
    String strTodate;
    /// <summary>
    /// Values of 1 or more mark a user limited to their own records. The handlers then send
    /// Session["EmployeeCodeId"] instead of the typed employee filters.
    /// </summary>
    int intIndividualUser;

    #endregion

    /// <summary>
    /// The order matters: the base load runs first, then the resource manager is created, then the
    /// texts and alert script are set, then rights are checked, and only on first load are the
    /// lists bound and filters restored.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!Page.IsPostBack)
        {
            // The page check runs only on the first GET, not on postbacks.
            base.CheckPages(0);
            ddlShift.Focus();
        }

        String strRsManager;
        strRsManager = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource set name is the session's active language, loaded from the
        // App_GlobalResources assembly. If that session value is missing, every later GetString
        // call depends on a resource set with an empty name.
        rm = new ResourceManager(strRsManager, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        // Getting tags from SitemapPath
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // Runs on every request because label, validator and first-item texts are reassigned each
        // time.
        LoadStrings(ci);

        //Alert Messages:
        string sScript1 = "";
        // Passes the localized alert texts to the client functions MaxLengthh, SetAlertMessages
        // and SetAlertCheckDate. The order of the quoted arguments must match those functions'
        // parameter order, which is why some texts appear twice.
        sScript1 += "<script language='javascript'>";
        sScript1 += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        sScript1 += "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "');";
        sScript1 += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','";
        sScript1 += rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','";
        sScript1 += rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','";
        sScript1 += rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','";
        sScript1 += rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','";
        sScript1 += rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        sScript1 += "</script>";

        Page.RegisterStartupScript("SetAlertMessages", sScript1);
        // Runs on every request. When the rights query returns no row, it redirects away before
        // any binding happens.
        UserRights();
        if (!IsPostBack)
        {
            // Exposes the session's input date format to client-side date checks through a hidden
            // field.
            Hidden1.Value = Session["IDateFormat"].ToString();
            // The lists must be bound before the email branch below assigns SelectedValue. A value
            // missing from a list's items cannot be selected.
            BindingEmployeeCategoryandType();
            fillShift();
            FillDesignation();
            // Re-adds the designation tooltips just before render, after any selection change made
            // later in the request.
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);
            // The from-date defaults to the first day of the current month and the to-date to
            // today. Both are formatted with Session["MDateFormat"], so that format must also be
            // the one DateConvertion expects.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());            

            // Any Source value also makes Page_PreInit switch to the popup master. Only "Email"
            // selects the schedule-editing layout here.
            if (Request.QueryString["Source"] != null)
            {
                if (Request.QueryString["Source"].ToString() == "Email")
                {
                    // In schedule mode, the date row and View are hidden and Save is shown. The
                    // saved filter uses the placeholders Duration_From and Duration_To instead of
                    // real dates.
                    divdateTime.Visible = false;
                    trView.Visible = false;
                    trSave.Visible = true;
                    // Editing an existing schedule loads its stored filters from the database, but
                    // only when no filter string is already in the session. A string in the
                    // session wins, because it holds the user's latest unsaved choices.
                    if (Request.QueryString["ScheduleId"] != null && Convert.ToString(Session["hdnReportFilters"]) == string.Empty)
                    {
                        DataSet ds = new DataSet();
                        ds = rptEmp.GetEmailSchedulerFilterDetails(Convert.ToInt32(Request.QueryString["ScheduleId"]));
                        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                        {
                            // The schedule's parent id is kept under two session keys: one for
                            // level editing and one read as the email's company.
                            Session["parentLevelId_modify"] = Convert.ToString(ds.Tables[0].Rows[0]["ParentId"]);
                            txtEmployeeId.Text = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeId"]);
                            txtEmployeeName.Text = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeName"]);
                            ddlDesignation.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["DesignationID"]);
                            ddlGender.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["Gender"]);
                            ddlShift.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["shift"]);
                            ddlEmpCatagory.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeCategory"]);
                            ddlEmpType.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeType"]);
                            Session["EMailParentId"] = Convert.ToString(ds.Tables[0].Rows[0]["ParentID"]);
                        }
                    }
                    else if (Convert.ToString(Session["hdnReportFilters"]) != string.Empty)
                    {

                        // Restores the form from the string btnSave_Click built. Pairs are
                        // separated by ',' and each pair is "@Name=value". Values are read by
                        // position, so indexes follow the append order there: 2 EmployeeId, 3
                        // shift, 4 EmployeeName, 6 category, 7 type, 11 ParentId, 12
                        // DesignationID, 13 Gender.
                        string Filters = Convert.ToString(Session["hdnReportFilters"]);
                        // The target array holds at most 50 values. More pairs than that would
                        // overflow it.
                        string[] strsplitvalues1 = new string[50];
                        string[] strsplitvalues = new string[50];
                        strsplitvalues1 = Filters.Split(',');
                        for (int i = 0; i < strsplitvalues1.Length; i++)
                        {
                            string[] strsplitvalues2 = new string[5];
                            // Each pair must contain '=', or index 1 does not exist. A value that
                            // itself contains '=' keeps only the text up to the next '='.
                            strsplitvalues2 = strsplitvalues1[i].Split('=');
                            strsplitvalues[i] = strsplitvalues2[1];
                        }
                        // Save replaced commas inside values with '~' so they would not split
                        // pairs. Here that is reversed, so "E1~E2" is shown again as "E1,E2".
                        this.txtEmployeeId.Text = strsplitvalues[2].ToString().Replace("~", ",");
                        this.txtEmployeeName.Text = strsplitvalues[4].ToString().Replace("~", ",");
                        this.ddlShift.SelectedValue = strsplitvalues[3].ToString();
                        ddlEmpCatagory.SelectedValue = strsplitvalues[6].ToString();
                        ddlEmpType.SelectedValue = strsplitvalues[7].ToString();
                        ddlDesignation.SelectedValue = Convert.ToString(strsplitvalues[12]);
                        ddlGender.SelectedValue = Convert.ToString(strsplitvalues[13]);
                        // The stored parent id must fit in a 16-bit integer for this conversion.
                        Session["EMailParentId"] = Convert.ToInt16(strsplitvalues[11]);
                    }

                }
            }
            else
            {
                divdateTime.Visible = true;
                trView.Visible = true;
                trSave.Visible = false;
                IDTest1.Visible = false;
            }

            // With a schedule id present, the client function GethiddenValue runs at startup and
            // the test button is hidden.
            if (Request.QueryString["ScheduleId"] != null)
            {
                string reportfilters = this.hdnReportFilters.Value;
                string script = "<script language='javascript' type='text/javascript'>";
                script += "GethiddenValue();";
                script += " </script>";

                this.RegisterStartupScript("setScript", script);
                IDTest1.Visible = false;
            }

            // Clears any parent level left in the session by earlier pages. Later Convert.ToInt16
            // reads of it then give 0 until something stores a new value.
            if (Session["parentLevelId"] != null || (Convert.ToInt16(Session["parentLevelId"]) != 0))
            {
                Session["parentLevelId"] = null;
            }

        }
        else
        {
            // Postbacks reapply the same mode-dependent visibility as the first load.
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

        // Users limited to their own records lose the level picker, the employee filter block and
        // the swipe-card field.
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(this.Session["UserGroupName"]));
        if (intIndividualUser >= 1)
        {
            PlaceHolderLateExit.Controls.Clear();
            divEmployeeDetails.Visible = false;
            lblEmpSwipe.Visible = false;
            txtSwipeCard.Visible = false;
        }
        // The converted dates are derived here on every request. Because server validators run
        // after Page_Load, they and btn_View_Click can rely on these strings.
        this.gstrDateFormat = Convert.ToString(this.Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(this.gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(this.gstrDateFormat, strTodate);

        // The popup master chosen in Page_PreInit has no use for the page's content header, so it
        // is hidden.
        if (Page.MasterPageFile.ToString() == "TA_Popup_Report_MasterPage.master")
        {
            conHeader.Visible = false;
        }
    }
    /// <summary>
    /// Master pages can only be switched in PreInit. Any Source query value selects the popup
    /// master.
    /// </summary>
    protected void Page_PreInit(object sender, EventArgs e)
    {
        if (Request.QueryString["Source"] != null)
        {
            Page.MasterPageFile = "TA_Popup_Report_MasterPage.master";
        }
    }
    #region User Defined Functions
    /// <summary>
    /// Binds designations by TitleName/TitleId when the query returns rows; otherwise the markup
    /// items stay. Then gives every item a title tooltip equal to its text. A non-null result is
    /// assumed to contain at least one table.
    /// </summary>
    private void FillDesignation()
    {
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
            foreach (ListItem li in ddlDesignation.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }

    }
    /// <summary>
    /// Binds the category list and then the type list in the same way: text and value columns from
    /// the query, a title tooltip per item, and the markup items left as they are when no rows come
    /// back.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        {
            DataSet ds = new DataSet();
            ds = objEmployee.SelectCategoryDetailsEmployee("");
            if (ds != null)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ddlEmpCatagory.DataSource = ds;
                    ddlEmpCatagory.DataTextField = "CategoryName";
                    ddlEmpCatagory.DataValueField = "CategoryId";
                    ddlEmpCatagory.DataBind();

                }
                ds.Dispose();
                foreach (ListItem li in ddlEmpCatagory.Items)
                {
                    li.Attributes.Add("title", li.Text);
                }
            }
        }

        {
            DataSet ds1 = new DataSet();
            ds1 = objEmployee.SelectTypeDetailsEmployee("");
            if (ds1 != null)
            {
                if (ds1.Tables[0].Rows.Count > 0)
                {
                    ddlEmpType.DataSource = ds1;
                    ddlEmpType.DataTextField = "TypeName";
                    ddlEmpType.DataValueField = "TypeId";
                    ddlEmpType.DataBind();
                }
                ds1.Dispose();

                foreach (ListItem li in ddlEmpType.Items)
                {
                    li.Attributes.Add("title", li.Text);
                }
            }
        }


    }

    /// <summary>
    /// Binds shifts visible to the user's group and level rights, then always inserts an "All" item
    /// with value 0 at the top. The list therefore has at least one item even when the query
    /// returns none, and btn_View_Click can always convert the selection to a number.
    /// </summary>
    public void fillShift()
    {
        ShiftEvenData objED = new ShiftEvenData();
        DataSet ds_Shift = new DataSet();
        string SqlCom = string.Empty;

        ds_Shift = objED.SelectShift(System.Convert.ToString(Session["UserGroupName"]), System.Convert.ToString(Session["LevelRights"]), 0);

        // The literal name "No Shift" from the query is replaced by its localized caption before
        // binding, so the user sees translated text while the Shift_Id value stays unchanged.
        foreach (DataRow dr in ds_Shift.Tables[0].Rows)
        {
            string strSSO = dr["Shift_Name"].ToString();
            string ssoValue = strSSO.ToString();
            switch (ssoValue)
            {
                case "No Shift":
                    {
                        dr["Shift_Name"] = rm.GetString("Caption_NoShift", ci);
                        break;
                    }
            }
        }

        if (ds_Shift.Tables[0].Rows.Count > 0)
        {
            ddlShift.DataSource = ds_Shift;
            ddlShift.DataTextField = "Shift_Name";
            ddlShift.DataValueField = "Shift_Id";
            ddlShift.DataBind();
        }
        ListItem lst;

        lst = new ListItem();
        lst.Value = "0";
        lst.Text = rm.GetString("ExportData_All", ci);
        ddlShift.Items.Insert(0, lst);
        foreach (ListItem li in ddlShift.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }

    /// <summary>
    /// Compares the from-date with today in whole days. Both are midnight values, so TimeSpan.Days
    /// is exact: today gives 0 and is valid; tomorrow gives 1 and fails with a localized alert.
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            this.gstrDateFormat = Convert.ToString(this.Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(this.gstrDateFormat, strFromdate);
            DateTime dt1 = Convert.ToDateTime(DateTime.Today.Date);
            DateTime dt = DateTime.Parse(strFromdate);
            TimeSpan ts = dt.Subtract(dt1);
            int ivalue = ts.Days;
            if (ivalue <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Alert_EnterValidFromDate", ci));
                e.IsValid = false;
            }
        } catch { }
    }

    /// <summary>
    /// Same rule as the from-date check, applied to the to-date box: today or any earlier day
    /// passes, any later day fails.
    /// </summary>
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            this.gstrDateFormat = Convert.ToString(this.Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(this.gstrDateFormat, strTodate);
            DateTime dt1 = Convert.ToDateTime(DateTime.Today.Date);
            DateTime dt = DateTime.Parse(strTodate);
            TimeSpan ts = dt.Subtract(dt1);
            int ivalue = ts.Days;
            if (ivalue <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Alert_EnterValidToDate", ci));
                e.IsValid = false;
            }
        } catch { }
    }

    /// <summary>
    /// Passes when the to-date is on or after the from-date. For example, from the 10th to the 9th
    /// gives Days = -1 and fails, while equal dates give 0 and pass.
    /// </summary>
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        try 
        {   
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;

            this.gstrDateFormat = Convert.ToString(this.Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(this.gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(this.gstrDateFormat, strFromdate);
            DateTime dtTo = DateTime.Parse(strTodate);
            DateTime dtFrom = DateTime.Parse(strFromdate);
            TimeSpan ts = dtTo.Subtract(dtFrom);
            int ivalue = ts.Days;
            if (ivalue >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message("Select valid date compare with Fromdate");
                e.IsValid = false;
            }
        } catch { }
    }

    #endregion

    #region Load Culture String
    /// <summary>
    /// Items[0] of the category, type and designation lists and Items[0..2] of the gender list must
    /// already exist when this runs, or the indexing throws. The button texts get two non-breaking
    /// spaces in front of the localized caption.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblLateExitReport.Text = rm.GetString("Reports_LateExit_LateExitReport", ci);
        lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);

        reqToDate.ErrorMessage = rm.GetString("Alert_PleaseselectToDate",ci);
        reqFromDate.ErrorMessage = rm.GetString("Alert_PleaseselectFromDate",ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("Alert_SelectShift", ci);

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
    }
    #endregion
    #region View Rights
    private void UserRights()
    {
        // Asks for the view privilege of page 65 for the user's group. A null or 1 shows View; any
        // other value hides it. No row at all sends the user to the reports landing page.
        ds_Checkuser = objCheckUser.checkRights(65, Convert.ToInt32(this.Session["userGroup_Id"]), "viewPrv");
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

   

    #region Events

    /// <summary>
    /// This Event for ward item tool tip
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void LB_PreRender(object sender, EventArgs e)
    {

        // Item attributes are set again just before render, so every designation entry carries a
        // tooltip with its own text.
        foreach (ListItem li in ddlDesignation.Items)
        {
            li.Attributes.Add("title", li.Text);

        }
    }


    /// <summary>
    /// Does nothing unless all validators passed. Every conversion below sits inside the try, so a
    /// non-numeric list value ends in the generic failure message instead of an unhandled error.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        try
        {
            if (this.Page.IsValid == true)
            {
                string strFromDate = "";
                string strToDate = "";
                // An empty date box sends an empty date. Otherwise the value converted in
                // Page_Load is used.
                if (txtFromDate.Text != "")
                { strFromDate = strFromdate; }
                if (txtToDate.Text != "")
                { strToDate = strTodate; }
                DataSet ds = new DataSet();

                string Lvl = string.Empty;
                string strEmpName = string.Empty;
                string shft = String.Empty;
                string strEmpId = string.Empty;

                // Individual users send only their own employee code, with empty level and name.
                if (intIndividualUser >= 1)
                {
                    shft = string.Empty;
                    Lvl = string.Empty;
                    strEmpId = System.Convert.ToString(this.Session["EmployeeCodeId"]);
                }
                else
                {
                    shft = this.txtEmployeeName.Text.ToString();
                    strEmpId = this.txtEmployeeId.Text.Trim().ToString();
                    // Single quotes are doubled and spaces become '%', so "Ann Lee" is sent as
                    // "Ann%Lee".
                    strEmpName = this.txtEmployeeName.Text.Replace("'", "''");
                    strEmpName = strEmpName.Replace(' ', '%');
                    // The level list comes from the session's parent level, which is 0 after the
                    // first-load reset unless something set it again, and the user's level rights.
                    Lvl = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), System.Convert.ToString(this.Session["LevelRights"]));
                   
                }

                // Opens the report viewer with ReportName=LateExit in a new window. Text values go
                // through UrlEncode and then JavaScriptStringEncode so they survive both the query
                // string and the single-quoted script literal. List values are converted to
                // numbers before being added.
                string sScript = "";
                sScript += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                sScript += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
                sScript += "<script language='javascript'>";
                sScript += "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=LateExit";
                sScript += "&dtFrom=" + strFromDate + "";
                sScript += "&dtTo=" + strToDate + "";
                sScript += "&empid=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(strEmpId)) + "";
                sScript += "&shft=" + Convert.ToInt16(ddlShift.SelectedValue) + "";
                sScript += "&EmpName=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(strEmpName)) + "";
                sScript += "&Level=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Lvl)) + "";
                sScript += "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "";
                sScript += "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "";
                sScript += "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]).ToString() + "";
                sScript += "&UserGroupName=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Convert.ToString(this.Session["UserGroupName"]))) + "";
                sScript += "&GradeLevel=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Convert.ToString(this.Session["GradeLevel"]))) + "";
                sScript += "&SwipeCard=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(this.txtSwipeCard.Text.ToString().Trim().Replace("'", "''"))) + "";
                sScript += "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "";
                sScript += "&Gender=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(ddlGender.SelectedValue)) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                sScript += "</script>";
                // The script is written straight into the response, ahead of the page's own
                // rendered markup.
                Response.Write(sScript);
            }
        }
        catch (Exception ex)
        {
            System.Diagnostics.Trace.TraceError(ex.ToString());
            Message("Unable to open the report.");
        }
    }

    /// <summary>
    /// Used in schedule mode. It stores the current filters as text instead of running the report.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            if (this.Page.IsValid == true)
            {
                string sName = string.Empty;
                string sId = "";
                string level = string.Empty;

                // Individual users save only their own employee code, with no name or level.
                if (intIndividualUser >= 1)
                {
                    sName = string.Empty;
                    level = string.Empty;
                    sId = System.Convert.ToString(this.Session["EmployeeCodeId"]);

                }
                else
                {
                    sName = this.txtEmployeeName.Text.ToString();
                    sId = this.txtEmployeeId.Text.Trim().ToString();
                    // The name is reassigned with single quotes doubled, replacing the plain copy
                    // taken just above.
                    sName = this.txtEmployeeName.Text.Replace("'", "''");
                    level = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), System.Convert.ToString(this.Session["LevelRights"]));;

                    // Commas inside values become '~' because ',' separates the pairs. Page_Load
                    // reverses this for the employee id and name when it reloads the string.
                    if (level.Contains(","))
                    {
                        level = level.Replace(",", "~");
                    }
                    if (sName.Contains(","))
                    {
                        sName = sName.Replace(",", "~");
                    }
                    if (sId.Contains(","))
                    {
                        sId = sId.Replace(",", "~");
                    }
                }

                // The append order sets the index of each value when Page_Load splits the string.
                // Inserting or moving a pair shifts every later index that is read there.
                StringBuilder sb = new StringBuilder();
                sb.Append("@fromDat= Duration_From ,");
                sb.Append("@ToDat= Duration_To ,");
                sb.Append("@EmployeeId=" + sId + ",");
                sb.Append("@shift=" + ddlShift.SelectedValue + ",");
                sb.Append("@EmployeeName=" + sName + ",");
                sb.Append("@LevelID= " + level + ",");
                sb.Append("@EmployeeCategory=" + ddlEmpCatagory.SelectedValue + ",");
                sb.Append("@EmployeeType=" + ddlEmpType.SelectedValue + ",");
                sb.Append("@UserGroupName=" + Convert.ToString(this.Session["UserGroupName"]) + ",");
                sb.Append("@GradeLevel=" + Convert.ToString(this.Session["GradeLevel"]) + ",");
                sb.Append("@EmpSwipeCard=" + this.txtSwipeCard.Text.ToString().Trim().Replace("'", "''") + ",");
                sb.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + ",");
                sb.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                sb.Append("@Gender=" + ddlGender.SelectedValue + "");


                string sScript;
                sScript = "<script language=\"javascript\">";
                // Fills the parent page's hidden fields for filters and company id, then closes
                // the modal. The filter text is JavaScript-encoded so quotes inside it do not end
                // the literal.
                sScript += "{window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='" + HttpUtility.JavaScriptStringEncode(sb.ToString()) + "'; window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnCompanyId').value='" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "';}";
                sScript += "parent.$('#myModalReport').modal('hide');";
                sScript += "</script>";

                // The StringBuilder itself is stored. Page_Load reads it back through
                // Convert.ToString, which yields its text.
                Session["hdnReportFilters"] = sb;
                Response.Write(sScript);
            }
        }
        catch { }
    }

    /// <summary>
    /// Closes the modal without saving anything.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        string sScript;
        sScript = "<script language='javascript'>";
        sScript +="parent.$('#myModalReport').modal('hide');";
        sScript += "</script>";
        this.Page.RegisterStartupScript("close report window", sScript);
    }

    #endregion
}
