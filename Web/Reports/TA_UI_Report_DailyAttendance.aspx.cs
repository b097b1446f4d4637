/*
 * Runs a daily attendance report filter page: it gates access by view rights, fills the filter
 * lists, localizes labels and sends localized alert texts to client script. When View or Export is
 * clicked, the validators run first. Then commonfieldsAndValues resolves employee, level, shift
 * and employee-key filters from the controls and the session, and getAttendanceData runs the
 * report query. LoadReport puts the result set in session and writes script that opens a viewer
 * window, with the filters in its URL. A Source query string switches the page to a popup master
 * page, and getStyles prepares NPOI workbook styles.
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
using System.Reflection;
using System.Threading;
using System.Globalization;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using BorderStyle = NPOI.SS.UserModel.BorderStyle;
using System.Data.SqlClient;
using System.Data.Common;

public partial class Reports_TA_UI_Report_DailyAttendance : Base.BasePage
{
    #region Declarations

    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    /// <summary>
    /// rm and ci are rebuilt in Page_Load on every request, so BindShift, LoadStrings and any alert
    /// text lookup must run after that point.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
   
    string strSwipeCard = "", dtFrom = "", dtTo = "";
    string Level = string.Empty;
    string employeeName = string.Empty;
    string empName = string.Empty;
    string empId = string.Empty;
    /// <summary>
    /// Stays "0" unless the session ReportsBasedOn value is present and is anything other than
    /// "False"; it is parsed with Convert.ToInt64 when the report is queried.
    /// </summary>
    string strEmpAutoId = "0";
    /// <summary>
    /// Holds the from-date text after conversion from the session display format. Page_Load and
    /// ValidateFromDate both set it, and it feeds the query and the viewer URL.
    /// </summary>
    string strFromdate;
    string gstrDateFormat;
    string strTodate;
    int payrollConfig;
    /// <summary>
    /// Values of 1 or more restrict the report to the logged-in employee. It is cached in ViewState
    /// so the group check runs once per page instance.
    /// </summary>
    int intIndividualUser;
    /// <summary>
    /// Selected shift id; 0 is the "All" item inserted by BindShift.
    /// </summary>
    int shift;
    /// <summary>
    /// These font and style fields are empty until getStyles creates them on a workbook.
    /// </summary>
    HSSFFont pageheaderFont;
    HSSFCellStyle empDetailStyle;
    HSSFCellStyle DetailStyle;
    HSSFCellStyle MainStyle;
    HSSFCellStyle fieldHeaderStyle;
    HSSFCellStyle totalStyle;
    string MinWorkHours = "";
    #endregion 

    protected override void Page_Load(object sender, EventArgs e)
    {
        // First-load setup happens here: license-driven hiding of divProduct, then menu and page
        // checks.
        base.Page_Load(sender, e);

        if (!Page.IsPostBack)
        {
            CheckPages(0);
            objCommon.menu("Attendance Reports", "266");
            payrollConfig = objCommon.CheckPageExistsInLicense(185);
            if (payrollConfig == 1)
            {
                divProduct.Style.Add("display", "none");
            }
        }
        string strActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // Loads the resource set named by the session language from App_GlobalResources, using the
        // thread's current culture for lookups.
        rm = new ResourceManager(strActiveLanguage, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        string strscript = "";
        strscript += "<script language='javascript'>";
        // The localized alert texts are passed as JavaScript arguments inside single quotes, in
        // the order the client functions take them.
        strscript += "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "','" + rm.GetString("Alert_EntervalidMinimumWorkHours", ci) + "');";
        strscript += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strscript += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        strscript += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", strscript);

        // Runs before the dropdown binding, so a user without rights is redirected before any list
        // data is loaded.
        UserRights();
        if (!IsPostBack)
        {

            // LoadStrings has already run by this point and has indexed Items[0] of these lists
            // (and Items[0..2] of ddlGender). Those items must therefore exist before binding, and
            // rm must be set for BindShift's captions.
            BindingEmployeeCategoryandType();
            BindShift();
            BindDesignation();
            BindLocation();

            if (Request.QueryString["Source"] != null)
            {
                // On a popup launch, a stored parent level is cleared, so the level filter falls
                // back to 0 through Convert.ToInt16 on null.
                if (Session["parentLevelId"] != null || Convert.ToInt16(Session["parentLevelId"]) != 0)
                {
                    Session["parentLevelId"] = null;
                }
            }

            // The hidden field hands the session input date format to client script.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);
            // Defaults the from date to the first day of the current month, formatted with the
            // session display format.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Session["MDateFormat"].ToString());
        }

        if (ViewState["vsintIndividualUser"] != null)
        {
            intIndividualUser = Convert.ToInt16(ViewState["vsintIndividualUser"]);
        }
        else
        {
            intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
            ViewState["vsintIndividualUser"] = intIndividualUser;


        }

        // Individual users get no employee filters, so that panel is hidden and the placeholder is
        // emptied on every request.
        if (intIndividualUser >= 1)
        {
            PlaceHolderMonthlyAttendance.Controls.Clear();
            divEmployeeDetails.Visible = false;
        }

        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        // Runs on every request, including postbacks, before click handlers, so BindDataToReport
        // sees the converted date of the posted text.
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);


        // Matches the master page chosen in Page_PreInit, so the header is hidden only in popup
        // mode.
        if (Page.MasterPageFile.ToString() == "TA_Popup_Report_MasterPage.master")
        {
            conHeader.Visible = false;
        }
    }

    /// <summary>
    /// The master page can only be swapped in PreInit, which is before Page_Load and its header
    /// check.
    /// </summary>
    protected void Page_PreInit(object sender, EventArgs e)
    {
        if (Request.QueryString["Source"]!= null)
        {
            this.Page.MasterPageFile = "TA_Popup_Report_MasterPage.master";
        }
    }
    /// <summary>
    /// Binds shifts visible to the session user group and level rights. It renames the "No Shift"
    /// row to its localized caption and always puts an "All" item with value 0 on top, even when no
    /// rows come back.
    /// </summary>
    public void BindShift()
    {
        ShiftEvenData objShiftobj = new ShiftEvenData();
        DataSet ds = new DataSet();
        string shiftFilter = string.Empty;
        ds = objShiftobj.SelectShift(Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]),0);
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            // Rows are renamed in the DataSet before DataBind, so the dropdown shows the localized
            // text while the value stays Shift_Id.
            switch (dr["Shift_Name"].ToString())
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

        ListItem li = new ListItem();
        li.Value = "0";
        li.Text = rm.GetString("ExportData_All", ci);
        ddlShift.Items.Insert(0, li);
        BindTitle(ddlShift);
    }
    /// <summary>
    /// Adds a title attribute equal to each item's text, so long names show in full as tooltips.
    /// </summary>
    void BindTitle(DropDownList ddl)
    {
        foreach (ListItem item in ddl.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }
    /// <summary>
    /// Binds designations only when rows exist. If the call returns null, neither binding nor
    /// titles happen, and the list keeps only its first item, which LoadStrings labels "All".
    /// </summary>
    private void BindDesignation()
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
        BindTitle(ddlDesignation);
        }
    }
    private void BindLocation()
    {
        DataSet ds = new DataSet();
        ds = objEmployee.select_Location();
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlLocation.DataSource = ds;
                ddlLocation.DataTextField = "LocationName";
                ddlLocation.DataValueField = "LocationId";
                ddlLocation.DataBind();
            }
        ds.Dispose();
        BindTitle(ddlLocation);
        }
    }
    /// <summary>
    /// Fills category and type lists the same way as designations, each independently; the
    /// empty-string argument is passed through unchanged.
    /// </summary>
    private void BindingEmployeeCategoryandType()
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
        BindTitle(ddlEmpCatagory);
        }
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
        BindTitle(ddlEmpType);
        }
    }
    /// <summary>
    /// Rejects from dates after today. For example, with today the 10th and a from date of the
    /// 12th, ts.Days is 2, so the validator fails and a message is shown. The 10th itself gives 0
    /// and passes.
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            
            DateTime dtToday = Convert.ToDateTime(DateTime.Today.Date);
            DateTime dtNextDate = DateTime.Parse(strFromdate);
            TimeSpan ts = dtNextDate.Subtract(dtToday);
            int DateDifference = ts.Days;            
            if (DateDifference <= 0)
            {
                e.IsValid = true;
            }
            else if (DateDifference > 0)
            {
                Message("Future Dates Not Valid ! Please select Current date or passed date !!!");
                e.IsValid = false;
            }

        }
        catch (Exception p)
        {
            throw p;
        }

    }

    /// <summary>
    /// Sets every caption from the resource set. It overwrites fixed-position items, so reordering
    /// the gender or first list items in markup changes which text lands where.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lblFilter.Text = rm.GetString("lblFilter", ci);
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblDailyAttendanceReport.Text = rm.GetString("DailyAttendanceReport", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);
        lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);
        lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);
        btn_Export.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ExporttoExcel", ci);
    }

   
    /// <summary>
    /// Reads the view right for menu 266 once, then reuses the DataSet cached in ViewState on
    /// postbacks.
    /// </summary>
    private void UserRights()
    {
        if (ViewState["vsUserRights"] != null)//ViewState will be null only at the time of 1st display
            ds_Checkuser = (DataSet)ViewState["vsUserRights"];
        else
            ds_Checkuser = objCheckUser.checkRights(266, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");

        // A rights query with no rows sends the user to the landing page. In that case the
        // ViewState cache is never written.
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            ViewState.Add("vsUserRights", ds_Checkuser);

            // Only an explicit value other than 1 hides the View and Export buttons.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1)
            {
                btn_View.Visible = false;
                btn_Export.Visible = false;
            }
            else
            {
                // When the value is 1 or null, only View is shown; Export keeps whatever
                // visibility the markup gave it.
                btn_View.Visible = true;
            }




        }
        else
        {
            // Response.Redirect with one argument ends the current response, so the rest of
            // Page_Load does not run.
            Response.Redirect("ReportsLandingPage.aspx");
        }

    }

    void LB_PreRender(object sender, EventArgs e)
    {
        foreach (ListItem chklitem in ddlDesignation.Items)
        {
            chklitem.Attributes.Add("title", chklitem.Text);
        }
    }

    /// <summary>
    /// Fills the shared filter fields that getAttendanceData and LoadReport read, so it must run
    /// first. It depends on strFromdate already being set by Page_Load.
    /// </summary>
    private void commonfieldsAndValues()
    {
       
            txtFromDate.Text.Trim();
            if (txtFromDate.Text != "")
                dtFrom = strFromdate;

            shift = Convert.ToInt32(ddlShift.SelectedValue);

            // Individual users are pinned to their session employee code with no name or level
            // filter, whatever the text boxes contain.
            if (intIndividualUser >= 1)  //individualuser
            {
                empName = string.Empty;
                Level = string.Empty;
                empId = Convert.ToString(Session["EmployeeCodeId"]);

               
            }
            else 
            {
                empName = Convert.ToString(txtEmployeeName.Text);
                empId = Convert.ToString(txtEmployeeId.Text.Trim());
                // Only the copy placed in the URL has quotes doubled; for example, O'Neil becomes
                // O''Neil. The query itself uses empName unchanged.
                employeeName = (txtEmployeeName.Text).Replace("'","''");
                // Builds the organization node list from the session parent level (0 when absent)
                // and the user's level rights.
                Level = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                
            }

            // "False" forces an employee key of 0; any other value takes EmpAutoID from session.
            // When the session value is absent, the field initializer "0" remains.
            if (Session["ReportsBasedOn"] != null)
            {
                switch (Convert.ToString(Session["ReportsBasedOn"]))
                {
                    case "False":
                        strEmpAutoId="0";
                        break;
                    default:
                        strEmpAutoId = Convert.ToString(Session["EmpAutoID"]);
                        break;
                }
            }
        
    }


    /// <summary>
    /// Passes every filter positionally to the named stored procedure, so the argument order must
    /// match that procedure's parameter order. Dropdown values are parsed as integers, so each list
    /// needs numeric values.
    /// </summary>
    private DataSet getAttendanceData()
    {
        DataSet dsEmpDet = new DataSet();
        
        
            dsEmpDet = rptEmp.SelectDailyAttendanceReport("Proc_TA_RptDailyAttendance", "",
                strFromdate, empName, empId, Convert.ToInt32(ddlEmpCatagory.SelectedValue),
                Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]),
                Convert.ToString(Session["GradeLevel"]), Convert.ToInt16(Session["parentLevelId"]), 
                Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue,
                shift, Convert.ToInt64(strEmpAutoId), Convert.ToInt32(ddlLocation.SelectedValue));

        return dsEmpDet;
    }

    protected void btn_View_Click(object sender, EventArgs e)
    {
        BindDataToReport("View",0);
    }


    /// <summary>
    /// Page.IsValid is only meaningful after validation, which the clicked button triggers before
    /// this handler. When the from-date validator fails, nothing is queried.
    /// </summary>
    private void BindDataToReport(string whichBtn,int isgrid)
    {
        if (this.Page.IsValid)
        {
            DataSet dsEmp = new DataSet();

            commonfieldsAndValues();

            dsEmp = getAttendanceData();


            // Checks the first result table by its default name "Table". A missing or empty table
            // shows the no-record alert and skips the viewer.
            if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
            {
                Message(rm.GetString("Alert_Thereisnorecord", ci));
                return;
            }
            LoadReport(dsEmp, isgrid);
        }
    }

    private void LoadReport(DataSet dsEmp,int grid)
    {
        // The full result set goes through session under this key. The URL below carries only the
        // filter values, with text values URL-encoded and numeric ones appended as is.
        Session.Add("DailyAttendanceHorizontal", dsEmp);
          string reportUrl = "TA_UI_Report_ReportViewer.aspx?ReportName=DailyAttendanceReport&dtFrom="
               + HttpUtility.UrlEncode(strFromdate) + "&empid=" + HttpUtility.UrlEncode(empId) + "&shft=" 
               + shift + "&EmpName=" + HttpUtility.UrlEncode(employeeName) + "&Level=" 
               + HttpUtility.UrlEncode(Level) + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) 
               + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" 
               + Convert.ToInt16(Session["parentLevelId"]) + "&GradeLevel=" + HttpUtility.UrlEncode(Convert.ToString(Session["GradeLevel"])) 
               +"&Designation="+ Convert.ToInt32(ddlDesignation.SelectedValue)
               +"&Gender="+HttpUtility.UrlEncode(ddlGender.SelectedValue);
          // JavaScriptStringEncode escapes quotes and backslashes, so filter text such as a
          // doubled quote in a name cannot end the single-quoted window.open argument.
          string redirection = "window.open('" + HttpUtility.JavaScriptStringEncode(reportUrl)
               + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
         OpenreportViewer(redirection);
    }

    private void DisableControls()
    {
    }

    /// <summary>
    /// Response.Write emits this markup ahead of the page's normal render output, so the
    /// window.open script runs as soon as the response loads.
    /// </summary>
    private void OpenreportViewer(string redirection)
    {
            string strScript = "";
            strScript += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
            strScript += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
            strScript += "<script language='javascript'>";
            strScript += redirection;
            strScript += "</script>";

            Response.Write(strScript);

    }

    protected void btnSave_Click(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Creates one page-title font and five cell styles on the given workbook. Each style except
    /// the title gets thin borders on all sides. Headers use an aqua fill with white bold 10-point
    /// text, totals use a 25% grey fill with bold 12-point text, and the title is centered maroon
    /// bold at 16 points.
    /// </summary>
    protected void getStyles(HSSFWorkbook workbook)
    {
        ////Header Fonts
        pageheaderFont = (HSSFFont)workbook.CreateFont();
        empDetailStyle = (HSSFCellStyle)workbook.CreateCellStyle();
        DetailStyle = (HSSFCellStyle)workbook.CreateCellStyle();
        MainStyle = (HSSFCellStyle)workbook.CreateCellStyle();
        fieldHeaderStyle = (HSSFCellStyle)workbook.CreateCellStyle();
        totalStyle = (HSSFCellStyle)workbook.CreateCellStyle();
        pageheaderFont.Boldweight = (short)FontBoldWeight.Bold;
        pageheaderFont.Color = HSSFColor.Maroon.Index;
        pageheaderFont.FontHeightInPoints = (short)16;
        MainStyle.SetFont(pageheaderFont);

        MainStyle.Alignment = HorizontalAlignment.Center;




        empDetailStyle.BorderTop = BorderStyle.Thin;
        empDetailStyle.BorderBottom = BorderStyle.Thin;
        empDetailStyle.BorderLeft = BorderStyle.Thin;
        empDetailStyle.BorderRight = BorderStyle.Thin;

        empDetailStyle.Alignment = HorizontalAlignment.Center;
        empDetailStyle.VerticalAlignment = VerticalAlignment.Center;
        empDetailStyle.WrapText = true;
        empDetailStyle.FillPattern = FillPattern.SolidForeground;
        HSSFFont empDetailfont = (HSSFFont)workbook.CreateFont();
        empDetailfont.Boldweight = (short)FontBoldWeight.Bold;
        empDetailfont.Color = HSSFColor.Black.Index;
        empDetailfont.FontHeightInPoints = (short)12;
        empDetailStyle.SetFont(empDetailfont);

        fieldHeaderStyle.BorderTop = BorderStyle.Thin;
        fieldHeaderStyle.BorderBottom = BorderStyle.Thin;
        fieldHeaderStyle.BorderLeft = BorderStyle.Thin;
        fieldHeaderStyle.BorderRight = BorderStyle.Thin;
        fieldHeaderStyle.Alignment = HorizontalAlignment.Center;
        fieldHeaderStyle.VerticalAlignment = VerticalAlignment.Center;
        fieldHeaderStyle.FillForegroundColor = HSSFColor.Aqua.Index;
        fieldHeaderStyle.WrapText = true;
        fieldHeaderStyle.FillPattern = FillPattern.SolidForeground;
        HSSFFont fieldHeaderfont = (HSSFFont)workbook.CreateFont();
        fieldHeaderfont.Boldweight = (short)FontBoldWeight.Bold;
        fieldHeaderfont.Color = HSSFColor.White.Index;
        fieldHeaderfont.FontHeightInPoints = (short)10;
        fieldHeaderStyle.SetFont(fieldHeaderfont);

        DetailStyle.BorderTop = BorderStyle.Thin;
        DetailStyle.BorderBottom = BorderStyle.Thin;
        DetailStyle.BorderLeft = BorderStyle.Thin;
        DetailStyle.BorderRight = BorderStyle.Thin;

        DetailStyle.VerticalAlignment = VerticalAlignment.Center;
        DetailStyle.Alignment = HorizontalAlignment.Center;

        totalStyle.BorderTop = BorderStyle.Thin;
        totalStyle.BorderBottom = BorderStyle.Thin;
        totalStyle.BorderLeft = BorderStyle.Thin;
        totalStyle.BorderRight = BorderStyle.Thin;
        totalStyle.FillPattern = FillPattern.SolidForeground;
        totalStyle.VerticalAlignment = VerticalAlignment.Center;
        totalStyle.FillForegroundColor = HSSFColor.Grey25Percent.Index;
        HSSFFont totalHeaderfont = (HSSFFont)workbook.CreateFont();
        totalHeaderfont.Boldweight = (short)FontBoldWeight.Bold;
        totalHeaderfont.FontHeightInPoints = (short)12;
        totalStyle.SetFont(totalHeaderfont);
    }

    /// <summary>
    /// Hides the modal with id myModalReport in the parent window, the frame that hosts this page
    /// when it is shown as a popup.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        string strScript = "";
        strScript += "<script language='javascript'>";
        strScript += "parent.$('#myModalReport').modal('hide');";
        strScript += "</script>";
        Page.RegisterStartupScript("close report window", strScript);
    }
    protected void btn_Export_Click(object sender, EventArgs e)
    {
        BindDataToReport("Export",0);
    }


    #region Excel

    private void ExportToExcelHorizontal(DataSet dsEmp)
    {
        
    }

    #endregion

    protected void btnExport_Click(object sender, EventArgs e)
    {
        
    }

}
