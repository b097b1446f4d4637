// “Reports_TA_UI_Report_EmployeeHistory.aspx.cs"

using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Globalization;
using System.Text;
using TA_UI_Report.DataAccess;
using Microsoft.VisualBasic;
using AjaxControlToolkit;

public partial class Reports_TA_UI_Report_EmployeeHistory : Base.BasePage
{
    /// <summary>
    /// Checks user group rights and whether the group is an individual user. Its result is also
    /// cached in ds_Checkuser by UserRights.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();

   

    HeaderInformation hdrTable = new HeaderInformation();

    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();

    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    /// <summary>
    /// Built from the session's active language name on every request, because LoadStrings, the
    /// validators and the startup scripts all read it.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;

    /// <summary>
    /// Filled from the date text boxes at the end of Page_Load, after conversion with the session
    /// date format, so that btn_View_Click sees converted dates. Control events run after Load.
    /// </summary>
    string strFromdate; string gstrDateFormat; string strTodate;



    /// <summary>
    /// Set on every request in Page_Load. A value of 1 or more restricts the report to the
    /// signed-in employee's own records.
    /// </summary>
    int intIndividualUser;

    protected override void Page_Load(object sender, System.EventArgs e)
    {
        // The base page load runs first, so its session setup is in place before the session
        // values below are read.
        base.Page_Load(sender, e);
        if (!(Page.IsPostBack))
        {           
            // Page-level setup and menu highlighting run only on first load. The "84" passed to
            // the menu is the same page id that UserRights checks.
            CheckPages(0);
            objCommon.menu("EmployeeReports", "84");
        }
       
        string tempLangName;
        tempLangName = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(tempLangName, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

       
        // The breadcrumb uses a provider chosen per session rather than the default site map.
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // To Maximum Length For  Text Boxs
        LoadStrings(ci);
        string strScript = "";
        strScript += "<script language='javascript'>";
        strScript += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strScript += "SetAlertMessages('" + rm.GetString("Alert_EnterToDate", ci) + "');";
        // Hands the client-side date and time validators their localized alert texts in one call,
        // in the order the script function expects. Some keys appear twice because the call passes
        // them as separate arguments.
        strScript += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        strScript += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", strScript);

        
        // Must run on every request: it sets btn_View visibility and redirects away when the group
        // has no rights row for this page.
        UserRights();
        if (!Page.IsPostBack)
        {
            
            if (Request.QueryString["Source"] != null)
            {

                //To check menu came from email or from menu button
                if (Convert.ToString(Request.QueryString["Source"]) == "Email")
                {
                    string csname = "";
                    csname += "<script language='javascript'>";
                    csname += "document.getElementById('ctl00_TA_uc_MainMenu1_divMenu').style.display = 'none';";
                    csname += "document.getElementById('ctl00_TA_uc_MainMenu1_Div1').style.display = 'none';";
                    csname += "document.getElementById('ctl00_TA_uc_MainMenu1_Div2').style.display = 'none';";
                    csname += "document.getElementById('ctl00_TA_uc_MainMenu1_Div3').style.display = 'none';";
                    csname += "</script>";
                    Page.RegisterStartupScript("Script", csname);
                    btnSave.Visible = true;
                    btn_View.Visible = false;
                    btnBack.Visible = true;
                    IDTest1.Visible = false;
                }
            }
            else
            {
                string csname = "";
                csname += "<script language='javascript'>";
                // Normal menu navigation hides the modify-level panel on the client side.
                csname += "document.getElementById('ctl00_BodyContentPH_Modifylevel').style.display = 'none';";
                csname += "</script>";
                Page.RegisterStartupScript("Script", csname);
                IDTest1.Visible = false;
            }

            // A ScheduleId in the query string makes the client call GethiddenValue and shows
            // IDTest1, which reloads saved filters into the controls.
            if (Request.QueryString["ScheduleId"] != null)
            {
                string strtest = "<script language='javascript' type='text/javascript'>";
                strtest += "GethiddenValue();";
                strtest += " </script>";
                this.RegisterStartupScript("setScript", strtest);
                IDTest1.Visible = true;
            }

            // The client scripts read the input date format from this hidden field.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);

            BindingEmployeeCategoryandType();
            FillDesignation();
            // Tooltips are refreshed again just before rendering, after any later changes to the
            // designation list.
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);
            // Defaults To Date to today, formatted with the session display format. From Date is
            // left empty.
            txtToDate.Text = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
            
            // Once a non-null session value converts to a number, this test always passes. Any
            // parent level id left from another page is therefore cleared on first load.
            if ((Session["parentLevelId"] != null) || (Convert.ToInt16(Session["parentLevelId"]) != 0))
            {
                Session["parentLevelId"] = null;
            }
        }

        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));

        // Individual users see no employee filters, because their employee id always comes from
        // the session.
        if (intIndividualUser >= 1)
        {
            this.PlaceHolderEmployees.Controls.Clear();
            divEmployeeDetails.Visible = false;
            lblEmpSwipe.Visible = false;
            txtSwipeCard.Visible = false;
        }

        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        // DateConvertion turns the display-format text into a string that DateTime.Parse can read.
        // The validators and btn_View_Click depend on this.
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
    }

    //fill the designation dropdown with the titles form the database
    private void FillDesignation()
    {
        DataSet ds = new DataSet();
        ds = objEmployee.select_CommonDesignation();
        if (ds != null)
        {
            // An empty first table leaves the items from the markup in place. They still receive
            // tooltips below.
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlDesignation.DataSource = ds;
                ddlDesignation.DataTextField = "TitleName";
                ddlDesignation.DataValueField = "TitleId";
                ddlDesignation.DataBind();
            }
            ds.Dispose();
            foreach (ListItem item in ddlDesignation.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
    }

    /// <summary>
    /// Binds the category and type dropdowns the same way as designations. The empty argument is
    /// passed as the filter to both data calls.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet dsEmployeeCategory = new DataSet();
        dsEmployeeCategory = objEmployee.SelectCategoryDetailsEmployee("");

        if (dsEmployeeCategory != null)
        {
            if (dsEmployeeCategory.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = dsEmployeeCategory;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            dsEmployeeCategory.Dispose();
            foreach (ListItem item in ddlEmpCatagory.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }


        DataSet dsEmployeeType = new DataSet();
        dsEmployeeType = objEmployee.SelectTypeDetailsEmployee("");

        if (dsEmployeeType != null)
        {
            if (dsEmployeeType.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = dsEmployeeType;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            dsEmployeeType.Dispose();
            foreach (ListItem item in ddlEmpType.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
    }

    // To Validate From Date
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {

        // A blank or unparseable date throws inside the try. The exception is caught and e.IsValid
        // keeps its default.
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime dt = System.Convert.ToDateTime(DateTime.Today.Date);
            DateTime dtLeave = DateTime.Parse(strFromdate);

            TimeSpan t = dtLeave.Subtract(dt);

            int intHoliday = t.Days;

            if (intHoliday <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Alert_SelectvalidFromDate", ci));
                e.IsValid = false;
            }

        }
        catch (Exception exp)
        {
        }
    }

    // To Validate To Date
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {

        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

            DateTime dt = System.Convert.ToDateTime(DateTime.Today.Date);
            DateTime dtLeave = DateTime.Parse(strTodate);

            TimeSpan t = dtLeave.Subtract(dt);

            int intHoliday = t.Days;

            if (intHoliday <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Alert_SelectvalidToDate", ci));
                e.IsValid = false;
            }
        }
        catch (Exception exp)
        {
        }
    }

    // To Compare FromDate With ToDate
    public void CompareDate(object s, ServerValidateEventArgs e)
    {

        try
        {
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime dtFrom = DateTime.Parse(strTodate);
            DateTime dtTo = DateTime.Parse(strFromdate);

            TimeSpan t = dtFrom.Subtract(dtTo);

            int intDays = t.Days;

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
        catch (Exception exp)
        {
        }
    }

    // To Load Text String As Per Selected Language
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lblFilter.Text = rm.GetString("lblFilter", ci);
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblEmployeeHistoryReport.Text = rm.GetString("Report_EmployeeHistory", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);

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

    /// <summary>
    /// Shows View when the group's viewPrv for page 84 is null or 1, and hides it for any other
    /// value. With no rights row at all, the user is sent to the reports landing page.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(84, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");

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

    /// <summary>
    /// Sets a title attribute on each designation item at pre-render time. ListItem attributes are
    /// not kept in view state.
    /// </summary>
    private void LB_PreRender(object sender, EventArgs e)
    {
        foreach (ListItem item in ddlDesignation.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }

    /// <summary>
    /// Opens the report viewer in a new window with all filters passed in the query string. Empty
    /// date boxes become empty parameters, not the converted values.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {

        try
        {

            if (Page.IsValid == true)
            {
                string strFdate = "";
                string strTDate = "";
                if (txtFromDate.Text != "")
                {
                    strFdate = strFromdate;
                }
                if (txtToDate.Text != "")
                {
                    strTDate = strTodate;
                }
                int intShift = 0;
                string strNodeList = string.Empty;


                string strEmpName = string.Empty;
                string strReportTo = string.Empty;
                string strEmpId = string.Empty;

                // Individual users get no name or level filter. Their own employee code from the
                // session is the only restriction.
                if (intIndividualUser >= 1)
                {
                    strReportTo = string.Empty;
                    intShift = 0;
                    strNodeList = string.Empty;
                    strEmpId = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    string strRepprtTo;
                    strRepprtTo = Convert.ToString(txtEmployeeName.Text);
                    strEmpId = Convert.ToString(txtEmployeeId.Text.Trim());
                    // Doubles apostrophes and turns spaces into '%' wildcards, so "O'Neil Ann"
                    // becomes "O''Neil%Ann".
                    strEmpName = txtEmployeeName.Text.Replace("'", "''");
                    strEmpName = strEmpName.Replace(' ', '%');

                    // The level list is built from the parent level chosen in the session and the
                    // user's level rights.
                    strNodeList = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                }


                string strScript = "";
                strScript += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                strScript += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
                strScript += "<script language='javascript'>";
                // Each text value is URL-encoded for the query string and then escaped for the
                // JavaScript string literal it sits in. The dropdown values go through
                // Convert.ToInt32, so a non-numeric value throws and reaches the catch below.
                strScript += "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=EmployeeHistory&dtFrom=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(strFdate)) + "&dtTo=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(strTDate)) + "&empid=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(strEmpId)) + "&shft=" + intShift + "&EmpName=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(strEmpName)) + "&Level=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(strNodeList)) + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue)
                     + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"])
                     + "&UserGroupName=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Convert.ToString(Session["UserGroupName"])))
                     + "&GradeLevel=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Convert.ToString(Session["GradeLevel"])))
                     + "&SwipeCard=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''")))
                     + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue)
                    + "&Gender=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(ddlGender.SelectedValue))
                     + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                strScript += "</script>";

                // The script is written straight into the response ahead of the page markup, so
                // the pop-up opens when the page loads.
                Response.Write(strScript);
            }
        }
        catch (Exception exp)
        {
            // The full exception goes to the trace, and only the HTML-encoded message is shown to
            // the user.
            System.Diagnostics.Trace.TraceError(exp.ToString());
            Response.Write(HttpUtility.HtmlEncode(exp.Message));
        }
    }

    // By This event the data is saved into the scheduler table
    protected void btnSave_Click(object sender, System.EventArgs e)
    {
        try
        {
            if (Page.IsValid == true)
            {
                string strEmpName = string.Empty;
                string strEmpId = string.Empty;

                // Individual users are fixed to their own employee code, and the name stays empty.
                if (intIndividualUser >= 1)
                {
                    strEmpId = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    strEmpId = Convert.ToString(txtEmployeeId.Text.Trim());
                    strEmpName = txtEmployeeName.Text.Replace("'", "''");
                    strEmpName = strEmpName.Replace(' ', '%');
                }

                StringBuilder sbFilter = new StringBuilder();
                // The dates are stored as the words Duration_From and Duration_To rather than as
                // actual dates, so each scheduled run can fill in its own period.
                sbFilter.Append("@fromDat= Duration_From ,");
                sbFilter.Append("@ToDat= Duration_To ,");
                // Values are joined in as they are, so a comma or '=' inside a value changes how
                // IDTest1_Click later splits the string.
                sbFilter.Append("@empId=" + strEmpId + ",");
                sbFilter.Append("@EmployeeName=" + strEmpName + ",");
                sbFilter.Append("@LevelID=0,");
                sbFilter.Append("@EmployeeCategory=" + ddlEmpCatagory.SelectedValue + ",");
                sbFilter.Append("@EmployeeType=" + ddlEmpType.SelectedValue + ",");
                sbFilter.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                sbFilter.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                sbFilter.Append("@EmpSwipeCard=" + Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''") + ",");
                sbFilter.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]) + ",");
                sbFilter.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                sbFilter.Append("@Gender=" + ddlGender.SelectedValue + ",");
                // The last pair has no value and no trailing comma.
                sbFilter.Append("@EmpAutoId=");



                string strScript;
                strScript = "<script language=\"javascript\">";
                strScript += "{window.opener.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='" + HttpUtility.JavaScriptStringEncode(sbFilter.ToString()) + "'; " +
                    "window.opener.parent.document.getElementById('ctl00_BodyContentPH_hdnCompanyId').value='" + Convert.ToInt32(Session["parentLevelId"]) + "';}";
                strScript += "self.close();";
                strScript += "</script>";

                Response.Write(strScript);
            }
        }
        catch (Exception exp)
        {
        }
    }

    /// <summary>
    /// Restores saved filters from hdnReportFilters into the controls and switches the page to
    /// schedule-edit mode. Does nothing when the field is empty.
    /// </summary>
    protected void IDTest1_Click(Object senser, EventArgs e)
    {
        if (hdnReportFilters.Value != "")
        {
            string strFilters = hdnReportFilters.Value;
            string[] strvalue = new string[50];
            string[] arrValues = new string[50];
            int intvalue;


            // Keeps the part after the first '=' of each comma-separated pair. A pair without '='
            // makes arrValue[1] throw, and more than 50 pairs overflow arrValues.
            strvalue = strFilters.Split(',');
            for (intvalue = 0; intvalue < strvalue.Length; intvalue++)
            {
                string[] arrValue = new string[5];
                string strTemp1 = strvalue[intvalue];
                arrValue = strTemp1.Split('=');
                arrValues[intvalue] = arrValue[1];
            }


            // Reads fixed positions: 2 for employee id, 4 for name, 6 and 7 for category and type,
            // 10 for swipe card, and 12 and 13 for designation and gender. Setting SelectedValue
            // to a value not in a list throws.
            txtEmployeeId.Text = Convert.ToString(arrValues[2]);
            // Reverses the name encoding: doubled apostrophes become single ones and '%' becomes
            // spaces again.
            txtEmployeeName.Text = Convert.ToString(arrValues[4]).Trim().Replace("''", "\x27");
            txtEmployeeName.Text = Convert.ToString(txtEmployeeName.Text).Trim().Replace("%", " ");
            ddlEmpCatagory.SelectedValue = Convert.ToString(arrValues[6]);
            ddlEmpType.SelectedValue = Convert.ToString(arrValues[7]);
            txtSwipeCard.Text = Convert.ToString(arrValues[10]);


            ucOrganizationLevel.Visible = false;
            // The parent level for the modified schedule is kept under its own session key. The
            // organization level control is hidden instead of being reloaded.
            Session["parentLevelId_modify"] = hdnCompanyId1.Value.ToString();
            ddlDesignation.SelectedValue = Convert.ToString(arrValues[12]);
            ddlGender.SelectedValue = Convert.ToString(arrValues[13]);

           // Gives the same pop-up layout as the Source=Email path in Page_Load: the menu is
           // hidden, Save and Back are shown, and View and IDTest1 are hidden.
           string csname = "";
            csname += "<script language='javascript'>";
            csname += "document.getElementById('ctl00_TA_uc_MainMenu1_divMenu').style.display = 'none';";
            csname += "document.getElementById('ctl00_TA_uc_MainMenu1_Div1').style.display = 'none';";
            csname += "document.getElementById('ctl00_TA_uc_MainMenu1_Div2').style.display = 'none';";
            csname += "document.getElementById('ctl00_TA_uc_MainMenu1_Div3').style.display = 'none';";
            csname += "</script>";
            Page.RegisterStartupScript("Script", csname);
            btnSave.Visible = true;
            btn_View.Visible = false;
            btnBack.Visible = true;
            IDTest1.Visible = false;
        }
    }

    /// <summary>
    /// Closes the pop-up on the client through a startup script. Nothing is saved.
    /// </summary>
    protected void btnBack_Click(Object sender, EventArgs e)
    {
        string strScript = "<script language='javascript'>";
        strScript += "window.close();";
        strScript += "</script>";

        Page.RegisterStartupScript("close report window", strScript);
    }
}
