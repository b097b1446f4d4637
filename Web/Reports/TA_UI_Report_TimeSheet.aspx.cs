/*
 * Drives a time-sheet report page with date, employee, category, type, designation, gender, status
 * and swipe-card filters. On the first request it checks view rights, fills the dropdowns, sets
 * localized captions, pre-fills the current month up to today, and registers client-side alert
 * texts. On every request it loads resources and, for individual users, hides the employee
 * filters. Server validators check the dates before either button acts. The View button opens a
 * report viewer window with the filters in its query string, while Export runs the report query
 * itself and hands the result to an Excel page through session.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;
using System.Data.SqlClient;
using BusinessLogicLayer;
using BusinessAccessLayer;

public partial class Reports_TA_UI_Report_TimeSheet : Base.BasePage
{
    #region Declarations...
    /// <summary>
    /// Returns the rights table read by UserRights and tells Page_Load whether the current user
    /// group is an individual user.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Built again on every request in Page_Load, because fields do not survive postbacks and
    /// validators, captions and messages all read from it.
    /// </summary>
    ResourceManager rm;
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    DataSet dsShiftAllocation = new DataSet();
    DataTable dtTempShiftAllocation = new DataTable();
    /// <summary>
    /// Fields shared by the validators and button handlers, which each set them again before use,
    /// so no value carries over between requests.
    /// </summary>
    String strFromdate;
    String gstrDateFormat;
    String strTodate;
    CultureInfo ci;
    /// <summary>
    /// Set on every request in Page_Load, and both button handlers read it to choose between the
    /// session employee and the typed filters.
    /// </summary>
    int intIndividualUser;
    #endregion

    #region Events...
   
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        if (!Page.IsPostBack)
        {
            CheckPages(0);
            this.objCommon.menu("Shift", "284");
        }
        // The session's active language names the resource set, so captions and alerts follow the
        // user's chosen language rather than the thread culture.
        string strlan = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strlan, System.Reflection.Assembly.Load("App_GlobalResources"));

        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        

        if (!IsPostBack)
        {
            UserRights();
            LoadStrings(ci);
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            this.BindingEmployeeCategoryandType();
            FillDesignation();
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);



            // Pre-fills the range from the first day of the current month to today, both in the
            // session's display format, which the validators and handlers later convert back.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Session["MDateFormat"].ToString());
            // Today is written in the thread culture's short format and parsed back under that
            // culture before it is re-formatted to the session pattern.
            txtToDate.Text = System.DateTime.Now.ToShortDateString();
            txtToDate.Text = Convert.ToDateTime(txtToDate.Text).ToString(Session["MDateFormat"].ToString());



            // When a level is stored in session, the first load clears it; a missing entry
            // converts to 0, so nothing is cleared then.
            if (Session["parentLevelId"] != null || Convert.ToInt16(Session["parentLevelId"]) != 0)
            {
                Session["parentLevelId"] = null;
            }
            string strAlertmessage = "";
            strAlertmessage += "<script language='javascript'>";
            
            // The localized texts are passed by position into client-side functions, so the order
            // of the GetString calls sets which message lands in each slot; reordering them
            // changes which alert the browser shows.
            strAlertmessage = strAlertmessage + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strAlertmessage = strAlertmessage + "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "');";

            strAlertmessage = strAlertmessage + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "'," + "'" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "'";
            strAlertmessage = strAlertmessage + ",'" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "'";
            strAlertmessage = strAlertmessage + ",'" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "'";
            strAlertmessage = strAlertmessage + ",'" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci);
            strAlertmessage = strAlertmessage + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "'";
            strAlertmessage = strAlertmessage + ",'" + rm.GetString("Alert_Invalidtimeformat1", ci) + "'";
            strAlertmessage = strAlertmessage + ",'" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "'";
            strAlertmessage = strAlertmessage + ",'" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "'";
            strAlertmessage = strAlertmessage + ",'" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "'";
            strAlertmessage = strAlertmessage + ",'" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "'";
            strAlertmessage = strAlertmessage + ",'" + rm.GetString("Alert_Invalidvalueforhours", ci) + "'";
            strAlertmessage = strAlertmessage + ",'" + rm.GetString("Alert_Invalidvalueforminites", ci) + "'";
            strAlertmessage = strAlertmessage + ");";
            strAlertmessage += "</script>";

            Page.RegisterStartupScript("SetAlertMessages", strAlertmessage.ToString());
        }
        // Runs on every request, not only the first, so the individual-user hiding below is
        // applied again on each postback.
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
        // A count of 1 or more means the user sees only their own data, so the employee detail,
        // shift allocation and swipe-card inputs are hidden.
        if (intIndividualUser >= 1)
        {
            PlaceHolderShiftAllocation.Controls.Clear();
            divEmployeeDetails.Visible = false;
            lblEmpSwipe.Visible = false;
            txtSwipeCard.Visible = false;
        }
    }
    #endregion
    #region Methods...
    /// <summary>
    /// Binds designations only when the first table has rows; otherwise the dropdown keeps the
    /// items declared in markup, which LoadStrings depends on.
    /// </summary>
    private void FillDesignation()
    {
        DataSet dsDesignation = new DataSet();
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
            // Adds a title to each item so long names show as tooltips; item attributes are not
            // kept in view state, which is why LB_PreRender adds them again.
            foreach (ListItem li in ddlDesignation.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }
    }

    /// <summary>
    /// Fills the category and type dropdowns in the same way as FillDesignation: bind only on rows,
    /// then set each item's tooltip.
    /// </summary>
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
            foreach (ListItem li in ddlEmpCatagory.Items)
            {
                li.Attributes.Add("title", li.Text);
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
            foreach (ListItem li in ddlEmpType.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }
    }

    /// <summary>
    /// Accepts a from date of today or earlier. For example, with today the 10th, a from date of
    /// the 12th gives a difference of 2 days and fails, while the 10th gives 0 and passes.
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            // The entered text is converted from the session's date pattern before DateTime.Parse,
            // so a text the conversion cannot handle ends in the catch block.
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime currentDt = Convert.ToDateTime(DateTime.Today.Date);
            DateTime dtfrom = DateTime.Parse(strFromdate);
            TimeSpan dt = dtfrom.Subtract(currentDt);
            int iDateDiff = dt.Days;
            if (iDateDiff <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Alert_EnterValidFromDate", ci));
                e.IsValid = false;
            }

        }
        catch (Exception)
        {
            Message(rm.GetString("Alert_EnterValidFromDate", ci));
            e.IsValid = false;
        }

    }

    /// <summary>
    /// Same rule as ValidateFromDate applied to the to date: it must not be after today.
    /// </summary>
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            DateTime currentDt = Convert.ToDateTime(DateTime.Today.Date);
            DateTime dtfrom = DateTime.Parse(strTodate);
            TimeSpan dt = dtfrom.Subtract(currentDt);
            int iDateDiff = dt.Days;
            if (iDateDiff <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Alert_EnterValidToDate", ci));

                e.IsValid = false;
            }

        }
        catch (Exception)
        {
            Message(rm.GetString("Alert_EnterValidToDate", ci));
            e.IsValid = false;
        }
    }
   
    /// <summary>
    /// Requires the to date to be on or after the from date; equal dates give 0 days and pass.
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

            DateTime dtTo = DateTime.Parse(strTodate);
            DateTime dtfrom = DateTime.Parse(strFromdate);
            TimeSpan dt = dtTo.Subtract(dtfrom);
            int iDateDiff = dt.Days;
            if (iDateDiff >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Msg_SelectvaliddatecomparewithFromdate", ci));
                e.IsValid = false;
            }
        }
        catch (Exception)
        {
            e.IsValid = false;
        }

    }
    /// <summary>
    /// Item indexes depend on the markup's declared items: category, type and designation need a
    /// first placeholder item, and gender needs at least three items or this throws.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        #region Label Text..
        lblStatus.Text=rm.GetString("email_Status", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        this.lblLeavePolicyNotAllocated_Header.Text = rm.GetString("Report_TimeSheetReport_Header", ci);
        this.lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        this.lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        this.lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        this.lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        reqFromDate.ErrorMessage = rm.GetString("Alert_PleaseselectFromDate", ci);
        reqToDate.ErrorMessage = rm.GetString("Alert_PleaseselectToDate", ci); ;
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
        this.lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        this.lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);
        lblDateFilter.Text = rm.GetString("lbl_DateFilter", ci);
        btn_Export.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ExporttoExcel", ci);
        rbCustom.Text = rm.GetString("rb_Custom", ci);
        rbpreviousMonth.Text = rm.GetString("rb_PreviousMonth", ci);
        rbpreviousweek.Text = rm.GetString("rb_PreviousWeek", ci);
        rbThisMonth.Text = rm.GetString("rb_ThisMonth", ci);
        rbThisweek.Text = rm.GetString("rb_ThisWeek", ci);

        #endregion

    }
    /// <summary>
    /// Reads view rights for page 284 and the session user group. No row redirects to the reports
    /// landing page; a null flag shows View; a flag of 1 shows View; any other value hides both
    /// View and Export.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(284, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value)
            {
                if (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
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
                btn_View.Visible = true;
            }
        }
        else
        {
            Response.Redirect("ReportsLandingPage.aspx");
        }
    }
    /// <summary>
    /// Percent-encodes a query value and turns null into an empty string. For example, "A&amp;B"
    /// becomes "A%26B", so an ampersand in a filter cannot split into an extra parameter.
    /// </summary>
    private static string QueryValue(string value)
    {
        return Uri.EscapeDataString(value ?? string.Empty);
    }

    /// <summary>
    /// Runs just before rendering, after the list's final items are in place, so each designation
    /// option gets a tooltip even though attributes are not saved in view state.
    /// </summary>
    void LB_PreRender(object sender, EventArgs e)
    {
        foreach (ListItem li in ddlDesignation.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }

  

    #endregion
    #region Event...
    protected void btn_View_Click(object sender, EventArgs e)
    {
        try
        {
            // Builds nothing unless all validators passed, so a future date or a reversed range
            // stops the report window from opening.
            if (Page.IsValid)
            {
                int intShiftId = 0;
                String EmplId = string.Empty, strlevels = string.Empty;

                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                // An empty text box leaves the shared field as it was, and at this point in the
                // request it is null, so QueryValue then sends an empty value.
                if (txtFromDate.Text != "")
                {
                    strFromdate = txtFromDate.Text;
                    strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
                }

                if (txtToDate.Text != "")
                {
                    strTodate = txtToDate.Text;
                    strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
                }

                String strEmpName = string.Empty;
                string strEmpName1 = string.Empty;
                // Individual users are limited to their own session employee code, with no name
                // filter and no level list, whatever the hidden inputs hold.
                if (intIndividualUser >= 1)
                {
                    strEmpName = String.Empty;
                    intShiftId = 0;
                    EmplId = string.Empty;
                    EmplId = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    strEmpName = txtEmployeeName.Text.ToString();
                    EmplId = txtEmployeeId.Text.Trim().ToString();
                    strEmpName1 = txtEmployeeName.Text;
                    strEmpName1 = strEmpName1.Replace("'", "''");
                    strEmpName1 = strEmpName1.Replace(' ', '%');
                    // Builds the list of permitted levels from the selected parent level and the
                    // user's level rights, which the viewer receives as the Level parameter.
                    strlevels = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                }

                StringBuilder stb = new StringBuilder();
                stb.Append("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>");
                stb.Append("<meta http-equiv='X-UA-Compatible' content='IE=edge' />");
                stb.Append("<script language='javascript'>");
                // Each free-text or session value goes through QueryValue, while dropdown IDs go
                // through Convert.ToInt32; a non-numeric selected value throws and is caught
                // below.
                stb.Append("window.open('TA_UI_Report_ReportViewer.aspx?ReportName=TimeSheet&dtFrom=" + QueryValue(strFromdate) + "&dtTo=" + QueryValue(strTodate));
                stb.Append("&empid=" + QueryValue(EmplId) + "&shft=" + intShiftId);
                stb.Append("&EmpName=" + QueryValue(strEmpName));
                stb.Append("&Level=" + QueryValue(strlevels));
                stb.Append("&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue));
                stb.Append("&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue));

                stb.Append("&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]).ToString());
                stb.Append("&UserGroupName=" + QueryValue(Convert.ToString(Session["UserGroupName"])));
                stb.Append("&Status=" + QueryValue(ddlManualEntryStatus.SelectedItem.Text));
                stb.Append("&GradeLevel=" + QueryValue(Convert.ToString(Session["GradeLevel"])));
                stb.Append("&Normal=Normal");
                stb.Append("&SwipeCard=" + QueryValue(txtSwipeCard.Text.ToString().Trim().Replace("'", "''")));
                 stb.Append("&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue));
                stb.Append("&Gender=" + QueryValue(ddlGender.SelectedValue));
                // The window.open features string sets the popup's position, size and scrolling;
                // the empty second argument opens a new unnamed window.
                stb.Append("','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');");
                
                stb.Append("</script>");
                // Written straight to the response, so the script comes before the page's own
                // markup and opens the viewer once the browser loads it.
                Response.Write(stb.ToString());
            }
        }
        catch (Exception ex)
        {
            // Any failure while building the script is shown to the user as the full exception
            // text.
            Message(ex.ToString());
        }
    }


    

    protected void btn_Export_Click(System.Object sender, System.EventArgs e)
    {
        DataSet dsRoster = new DataSet();
        string EmployeeCodeID = "0";
        // Sends employee ID 0 when ReportsBasedOn is missing or "False", and otherwise sends the
        // session's EmpAutoID as the last employee filter to the report query.
        if (Session["ReportsBasedOn"] != null)
        {
            if (Convert.ToString(Session["ReportsBasedOn"]) == "False")
            {
                EmployeeCodeID = "0";
            }
            else
            {
                EmployeeCodeID = Convert.ToString(Session["EmpAutoID"]);
            }
        }

        try
        {
            if (Page.IsValid)
            {
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                // Kept empty when the box is blank, so the query and the export link receive an
                // empty string instead of null.
                string fromdate = "";
                string Todate = "";
                if (txtFromDate.Text != "")
                {
                    strFromdate = txtFromDate.Text;
                    strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
                    fromdate = strFromdate;
                }
                if (txtToDate.Text != "")
                {
                    strTodate = txtToDate.Text;
                    strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
                    Todate = strTodate;
                }

                String strlevels;
                string strEmpName1 = string.Empty;
                string strEmpCodeID;
                if (intIndividualUser >= 1)
                {
                    strEmpName1 = string.Empty;
                    strlevels = "";
                    strEmpCodeID = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    String strEmpName =txtEmployeeName.Text.ToString();
                    strEmpCodeID = txtEmployeeId.Text.Trim().ToString();
                    // Single quotes are doubled and spaces become wildcards, so "O'Neil Smith"
                    // turns into "O''Neil%Smith" for a pattern match on the name.
                    strEmpName1 = txtEmployeeName.Text;
                    strEmpName1 = strEmpName1.Replace("'", "''");
                    strEmpName1 = strEmpName1.Replace(' ', '%');
                    strlevels = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                }
                // Runs the same report as the viewer, with argument order set by TimeSheetReport.
                // Category, type and designation use Convert.ToInt16 here, so a value above 32767
                // overflows.
                dsRoster = rptEmp.TimeSheetReport(fromdate, Todate, strEmpName1, strlevels, strEmpCodeID, Convert.ToInt16(ddlEmpCatagory.SelectedValue), Convert.ToInt16(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), txtSwipeCard.Text.ToString().Trim().Replace("'", "''"), Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt16(ddlDesignation.SelectedValue), ddlGender.SelectedValue, Convert.ToInt32(EmployeeCodeID),1, Convert.ToString(ddlManualEntryStatus.SelectedItem.Text));
                
                DataTable dtheader = new DataTable(); 
                // A header table is fetched only when a parent level is selected.
                if (Convert.ToInt16(Session["parentLevelId"]) != 0)
                {
                    dtheader = rptEmp.getHeader(Convert.ToInt16(Session["parentLevelId"]));
                }

                // Exports only when the first table has rows; no table or an empty one shows the
                // no-record alert.
                if (dsRoster.Tables.Count > 0)
                {
                    if (dsRoster.Tables[0].Rows.Count > 0)
                    {
                        // The dataset passes to the export page through session, and only the
                        // dates go in its query string, unencoded.
                        Session["Export_ExcelData"] = dsRoster;
                        Response.Redirect("~/Reports/Excel_Export.aspx?ReportName=TimeSheet&FrmDate=" + Convert.ToString(fromdate) + "&toDate=" + Convert.ToString(Todate));
                    }
                    else
                        Message(rm.GetString("Alert_Thereisnorecord", ci));
                }
                else
                    Message(rm.GetString("Alert_Thereisnorecord", ci));
            }
        }
        catch (Exception ex)
        {
            // Failures are passed up to the page's error handling, not shown through Message as in
            // the View handler.
            throw ex;
        }
    }
    #endregion
}
