/*
 * Collects filters for the employee in/out report. It either redirects to the grid page with the
 * filters in the query string or, when opened from a schedule, writes them back to the opening
 * window. Page_Load checks view rights, localizes labels and client alert texts, and fills the
 * category, type, designation and shift lists on the first request. It also hides the employee
 * filters for individual users. The date validators produce strFromdate and strTodate for the View
 * redirect. btnSave_Click and IDTest1_Click share one positional "name=value," filter layout, so
 * field order in one must match the indices read in the other.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Globalization;
using System.Data.SqlClient;
using System.Text;
using System.Threading;
using System.Reflection;

public partial class Reports_TA_UI_Report_InOut : Base.BasePage
{
    #region Objects

    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    GetReports rptEmp = new GetReports();
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    /// <summary>
    /// Assigned only by the three date validators in this class. The View redirect therefore uses
    /// whatever they stored during validation of the same postback.
    /// </summary>
    string strFromdate = null;
    string gstrDateFormat = null;
    string strTodate = null;
    private System.Resources.ResourceManager rm;
    private CultureInfo ci;
    /// <summary>
    /// Recomputed in every Page_Load. A value of 1 or more restricts the page to the employee code
    /// held in session.
    /// </summary>
    int intIndividualUser = 0;
    #endregion

    #region Events

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!this.Page.IsPostBack)
        {
            base.CheckPages(0);
        }
        string strCmpName = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(strCmpName, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);
        string strSetMsg = "";
        strSetMsg = strSetMsg + "<script language='javascript'>";
        // Localized alert texts are handed to client functions so client-side date and length
        // checks show them in the active language. Startup scripts must be registered again on
        // each request, so this runs on postbacks too.
        strSetMsg = strSetMsg + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strSetMsg = strSetMsg + "SetAlertMessages('" + rm.GetString("Alert_EnterValidFromDate", ci) + "','" + rm.GetString("Alert_EnterValidToDate", ci) + "');";
        strSetMsg = strSetMsg + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        strSetMsg = strSetMsg + "</script>";

        this.Page.RegisterStartupScript("SetAlertMessages", strSetMsg);

        // UserRights redirects away when no rights row exists. It runs before any list binding.
        UserRights();
        if (!base.IsPostBack)
        {
            if (Request.QueryString["Source"] != null)
            {
                // A Source=Email request hides the main menu and swaps View for Save and Back, so
                // the page only edits filters for the caller.
                if (Request.QueryString["Source"].ToString() == "Email")
                {
                    string strScript1 = "";
                    strScript1 += "<script language='javascript'>";
                    strScript1 += "document.getElementById('ctl00_TA_uc_MainMenu1_divMenu').style.display = 'none';";
                    strScript1 += "document.getElementById('ctl00_TA_uc_MainMenu1_Div1').style.display = 'none';";
                    strScript1 += "document.getElementById('ctl00_TA_uc_MainMenu1_Div2').style.display = 'none';";
                    strScript1 += "document.getElementById('ctl00_TA_uc_MainMenu1_Div3').style.display = 'none';";
                    strScript1 += "</script>";
                    this.Page.RegisterStartupScript("Script", strScript1);
                    btnSave.Visible = true;
                    btn_View.Visible = false;
                    btnBack.Visible = true;
                    IDTest1.Visible = false;
                }
            }
            else
            {
                string strScript1 = "";
                strScript1 += "<script language='javascript'>";
                strScript1 += "document.getElementById('ctl00_BodyContentPH_Modifylevel').style.display = 'none';";
                strScript1 += "</script>";
                this.Page.RegisterStartupScript("Script", strScript1);
                IDTest1.Visible = false;
            }
            // With a ScheduleId, a client function runs on load and IDTest1 is shown, giving a
            // path to load saved filters through IDTest1_Click.
            if (Request.QueryString["ScheduleId"] != null)
            {
                string sTest = hdnReportFilters.Value;
                string strtest1 = "<script language='javascript' type='text/javascript'>";
                strtest1 = strtest1 + "GethiddenValue();";
                strtest1 = strtest1 + " </script>";
                this.RegisterStartupScript("setScript", strtest1);
                IDTest1.Visible = true;
            }
            // Gives client-side script the input date format from session.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            BindingEmployeeCategoryandType();
            FillDesignation();
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);
            // The from-date default comes from Session["SearchFromDate"] and the to-date default
            // is today, both formatted in MDateFormat.
            txtFromDate.Text = Convert.ToDateTime(Session["SearchFromDate"].ToString()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
            fillShift();
        }

        // This is evaluated after first-load binding and before any click handler, so both
        // handlers see the current value.
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
        if (intIndividualUser >= 1)
        {
            // For individual users the employee filter controls are removed and hidden. Their own
            // employee code is used instead.
            PlaceHolderMovementsEntry.Controls.Clear();
            divEmployeeDetails.Visible = false;
        }
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
    }
    private void FillDesignation()
    {
        DataSet ds = new DataSet();
        ds = objEmployee.select_CommonDesignation();
        if (ds != null)
        {
            // The list is rebound only when rows come back; otherwise its markup items stay.
            // LoadStrings indexes Items[0] on every request, so these lists must hold at least one
            // item.
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlDesignation.DataSource = ds;
                ddlDesignation.DataTextField = "TitleName";
                ddlDesignation.DataValueField = "TitleId";
                ddlDesignation.DataBind();
            }
            ds.Dispose();
            // Each option gets a title tooltip equal to its text, so long names can be read when
            // the list is narrow.
            foreach (ListItem item in ddlDesignation.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
    }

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
            foreach (ListItem item in ddlEmpCatagory.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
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
            foreach (ListItem item in ddlEmpType.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
    }
    public void fillShift()
    {
        ShiftEvenData objTime = new ShiftEvenData();
        DataSet dsTime = new DataSet();
        string strCondition = string.Empty;
        // Shifts are filtered by the session user group and level rights.
        dsTime = objTime.SelectShift(Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), 0);

        foreach (DataRow row in dsTime.Tables[0].Rows)
        {
            string shiftname = row["Shift_Name"].ToString();
            switch (shiftname)
            {
                // Only the "No Shift" row is renamed, to its localized caption. Other shift names
                // are shown as stored.
                case "No Shift":
                    row["Shift_Name"] = rm.GetString("Caption_NoShift", ci);
                    break;
            }
        }
        if (dsTime.Tables[0].Rows.Count > 0)
        {
            ddlShift.DataSource = dsTime;
            ddlShift.DataTextField = "Shift_Name";
            ddlShift.DataValueField = "Shift_Id";
            ddlShift.DataBind();
        }

        // An "All" entry with value 0 is always inserted at the top, even when no shifts were
        // bound. That 0 is passed as shft to the grid page.
        ListItem lstTime = new System.Web.UI.WebControls.ListItem();
        lstTime.Value = "0";
        lstTime.Text = rm.GetString("ExportData_All", ci);

        ddlShift.Items.Insert(0, lstTime);


        foreach (ListItem item in ddlShift.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime myDate1 = Convert.ToDateTime(DateTime.Today.Date);
            DateTime myDate2 = DateTime.Parse(strFromdate);
            TimeSpan ts = myDate2.Subtract(myDate1);
            int ii = ts.Days;
            // ii is the day difference from today. A from-date one day ahead gives 1 and fails,
            // while today gives 0 and passes. Any parse exception leaves e.IsValid as passed in.
            if (ii <= 0)
            { e.IsValid = true; }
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
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            DateTime myDate1 = Convert.ToDateTime(DateTime.Today.Date);
            DateTime myDate2 = DateTime.Parse(strTodate);
            TimeSpan ts = myDate2.Subtract(myDate1);
            int ii = ts.Days;
            if (ii <= 0)
            { e.IsValid = true; }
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
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime myDate = DateTime.Parse(strTodate);
            DateTime myDate1 = DateTime.Parse(strFromdate);
            TimeSpan ts = myDate.Subtract(myDate1);
            int ii = ts.Days;
            // From and to on the same day gives 0 and passes. A to-date one day earlier gives -1
            // and fails.
            if (ii >= 0)
            { e.IsValid = true; }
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

    #region Methods

    private void LoadStrings(CultureInfo ci)
    {
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblEmployeeInOut.Text = rm.GetString("Report_EmployeeInOut", ci);
        lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("Alert_SelectShift", ci);
        reqFromDate.ErrorMessage = rm.GetString("Alert_PleaseselectFromDate", ci);
        reqToDate.ErrorMessage = rm.GetString("Alert_PleaseselectToDate", ci);
        // The first items of the category, type, gender and designation lists are relabelled by
        // position. This assumes their markup order: the first gender item is "both", followed by
        // male and female.
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);

        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);

        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);
    }

    private void UserRights()
    {
        // Rights are looked up for control id 115 and the viewPrv privilege of the session user
        // group.
        int intControlId = 115;
        ds_Checkuser = objCheckUser.checkRights(intControlId, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");        
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // A null viewPrv counts as allowed, the same as 1. Any other value hides View. With no
            // rights row at all, the user is sent to the reports landing page.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            { btn_View.Visible = true; }
            else { btn_View.Visible = false; }
        }
        else
        { Response.Redirect("ReportsLandingPage.aspx"); }
    }
    private void LB_PreRender(object sender, EventArgs e)
    {
        foreach (ListItem item in ddlDesignation.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }
    #region Click

    protected void btn_View_Click(object sender, EventArgs e)
    {
        try
        {
            if (Page.IsValid)
            {
                int intShiftId = 0;
                string strEmpName = string.Empty;
                string strEmpCat = string.Empty;
                string strEmpId = string.Empty;
                // The selected shift value must fit Int16. The inserted "All" entry gives 0.
                intShiftId = Convert.ToInt16(ddlShift.SelectedValue);
                if (intIndividualUser >= 1)
                {
                    strEmpName = string.Empty;
                    strEmpId = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    txtEmployeeName.Text.ToString();
                    strEmpId = txtEmployeeId.Text.Trim().ToString();
                    strEmpName = txtEmployeeName.Text.Replace("'", "''");
                    // Spaces become % before URL encoding. For example, "A B" becomes "A%B" and
                    // then "A%25B" in the query string.
                    strEmpName = strEmpName.Replace(' ', '%');
                    strEmpName = HttpUtility.UrlEncode(strEmpName);
                }
                // Passing false keeps Redirect from ending the response with an exception inside
                // this try block. Dates go unencoded as converted by the validators, and the
                // parent level comes from session.
                Response.Redirect("TA_UI_Report_InOut_Grid.aspx?dtFrom=" + strFromdate + "&dtTo=" + strTodate + "&empid=" + HttpUtility.UrlEncode(strEmpId) + "&shft=" + intShiftId + "&EmpName=" + strEmpName + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]).ToString() + "&UserGroupName=" + HttpUtility.UrlEncode(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + HttpUtility.UrlEncode(Convert.ToString(Session["GradeLevel"])) + "&SwipeCard=" + HttpUtility.UrlEncode(txtSwipeCard.Text.ToString().Trim().Replace("'", "''")) + "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue), false);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            if (Page.IsValid)
            {
                string strEmpName = string.Empty;
                string strEmpId = string.Empty;
                if (intIndividualUser >= 1)
                {
                    strEmpId = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    strEmpId = txtEmployeeId.Text.Trim().ToString();
                    strEmpName = txtEmployeeName.Text.Replace("'", "''");
                    strEmpName = strEmpName.Replace(' ', '%');
                }

                // Segment order fixes the indices read back in IDTest1_Click: 0 fromDate1, 1
                // ToDate1, 2 empId, 3 EmployeeName, 4 LevelID, 5 EmployeeCategory, 6 EmployeeType,
                // 7 UserGroupName, 8 GradeLevel, 9 EmpSwipeCard, 10 ParentId, 11 DesignationID, 12
                // Gender, 13 EmpAutoId.
                StringBuilder FilterInfo = new StringBuilder();
                // The date entries carry the fixed texts Duration_From and Duration_To rather than
                // the dates chosen on this page.
                FilterInfo.Append("@fromDate1= Duration_From ,");
                FilterInfo.Append("@ToDate1= Duration_To ,");
                FilterInfo.Append("@empId=" + strEmpId + ",");
                FilterInfo.Append("@EmployeeName=" + strEmpName + ",");
                FilterInfo.Append("@LevelID=0,");
                FilterInfo.Append("@EmployeeCategory=" + ddlEmpCatagory.SelectedValue + ",");
                FilterInfo.Append("@EmployeeType=" + ddlEmpType.SelectedValue + ",");
                FilterInfo.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                FilterInfo.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                FilterInfo.Append("@EmpSwipeCard=" + txtSwipeCard.Text.ToString().Trim().Replace("'", "''") + ",");
                FilterInfo.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + ",");
                FilterInfo.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                FilterInfo.Append("@Gender=" + ddlGender.SelectedValue + ",");
                FilterInfo.Append("@EmpAutoId=");

                string sTest;
                sTest = "<script language=\"javascript\">";
                // The filter string and parent level are written into hidden fields of the opener
                // window, then this window closes. JavaScriptStringEncode keeps quotes in the
                // values from ending the script string.
                sTest = sTest + "{window.opener.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='" + HttpUtility.JavaScriptStringEncode(FilterInfo.ToString()) + "'; window.opener.parent.document.getElementById('ctl00_BodyContentPH_hdnCompanyId').value='" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "';}";
                sTest = sTest + "self.close();";
                sTest = sTest + "</script>";
                Response.Write(sTest);
            }

        }
        catch
        {


        }
    }
    protected void IDTest1_Click(object senser, EventArgs e)
    {
        if (hdnReportFilters.Value != "")
        {
            string[] strFilters = new string[50];
            string[] hfValues = new string[50];

            string strtest = hdnReportFilters.Value;
            string[] ReportFilterList;

            // The split result replaces the 50-slot array. hfValues stays at 50, so a string with
            // more than 50 comma segments, or a segment without '=', throws below.
            strFilters = strtest.Split(',');

            for (int i = 0; i < strFilters.Length; i++)
            {
                ReportFilterList = new string[5];
                ReportFilterList = (strFilters[i]).Split('=');
                hfValues[i] = ReportFilterList[1];
            }


            // Values are read by the positions btnSave_Click writes: 2 employee id, 3 name, 5
            // category, 6 type, 9 swipe card, 11 designation and 12 gender. Other segments are
            // ignored.
            txtEmployeeId.Text = hfValues[2].ToString();
            // This reverses the escaping done on save: doubled apostrophes become single and %
            // becomes a space again.
            txtEmployeeName.Text = hfValues[3].ToString().Trim().Replace("''", "'");
            txtEmployeeName.Text = Convert.ToString(txtEmployeeName.Text).Trim().Replace("%", " ");
            ddlEmpCatagory.SelectedValue = hfValues[5].ToString();
            ddlEmpType.SelectedValue = hfValues[6].ToString();
            txtSwipeCard.Text = hfValues[9].ToString();
            // The saved company id is kept in its own session key, separate from parentLevelId.
            Session["parentLevelId_modify"] = hdnCompanyId1.Value;
            ddlDesignation.SelectedValue = hfValues[11].ToString();
            ddlGender.SelectedValue = hfValues[12].ToString();

            string strScript1 = "";
            strScript1 += "<script language='javascript'>";
            strScript1 += "document.getElementById('ctl00_TA_uc_MainMenu1_divMenu').style.display = 'none';";
            strScript1 += "document.getElementById('ctl00_TA_uc_MainMenu1_Div1').style.display = 'none';";
            strScript1 += "document.getElementById('ctl00_TA_uc_MainMenu1_Div2').style.display = 'none';";
            strScript1 += "document.getElementById('ctl00_TA_uc_MainMenu1_Div3').style.display = 'none';";
            strScript1 += "</script>";
            this.Page.RegisterStartupScript("Script", strScript1);

            // After loading, the page switches to the same Save/Back mode as an email-sourced
            // request.
            btnSave.Visible = true;
            btn_View.Visible = false;
            btnBack.Visible = true;
            IDTest1.Visible = false;
        }
    }
    protected void btnBack_Click(object sender, EventArgs e)
    {
        string strScript = "<script language='javascript'>";
        strScript = strScript + "window.close();";
        strScript = strScript + "</script>";
        // The close is registered as a startup script, so the window closes when this response
        // renders.
        this.Page.RegisterStartupScript("close report window", strScript);
    }
    #endregion

    #endregion
}
