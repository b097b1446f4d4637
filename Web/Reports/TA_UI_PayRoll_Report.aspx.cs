/*
 * Serves a payroll report page that gathers employee, date and category filters, fetches the
 * report data and either sets grid column captions or streams the data out as an .xls download.
 * Page_Load loads the per-user resource strings, registers the client alert texts and applies the
 * user's view rights through UserRights. The click handlers call GetAndSetFieldValues first, which
 * copies the filter inputs into page fields. GetDataset then reads those fields to query
 * GetReports and stores the result in both ViewState and Session. Because GetDataset only reads
 * fields, it returns nothing useful unless GetAndSetFieldValues has run earlier in the same
 * request.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Common;
using ESS;
using Base;
using System.Data;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;
using NPOI.SS.Util; 
using NPOI.SS.UserModel;
using NPOI.HSSF.Util;
using NPOI.XSSF.UserModel;
using NPOI.XSSF.Util; 
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.Util;
using System.Drawing;

public partial class Reports_TA_UI_PayRoll_Report : BasePage
{
    /// <summary>
    /// Used only by UserRights, which stores its result in ds_Checkuser.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Supplies both the report data (SelectInOutEmployeeNew) and the level header table
    /// (getHeader) used by the export.
    /// </summary>
    GetReports rptEmp = new GetReports();
    int rowIndex1 = 0;

    Rpt_Common rptcommon = new Rpt_Common();

    cls_Common objCommon = new cls_Common();

    EmployeeEventData objEmployee = new EmployeeEventData();
    DataSet dsEmp = new DataSet();

    /// <summary>
    /// These fields are set only by GetAndSetFieldValues and read by GetDataset. btn_View_Click and
    /// btn_Export_Click declare locals with the same names, which shadow these fields.
    /// </summary>
    string empName = "", empId = "", Level = "", strScript = "";
    string strReportType = string.Empty;
    /// <summary>
    /// Holds the inclusive day count of the chosen range. Page fields are recreated on each
    /// request, so it starts at 0 every time.
    /// </summary>
    int day = 0;
    /// <summary>
    /// Filled from Session["parentLevelId"]; GetDataset turns an empty value into "0" before
    /// converting it to Int16.
    /// </summary>
    string ParenetLevelid = string.Empty;
    string strSwipeCard = "";
    string SelectedMonth = "", SelectedYear = ""; 
    /// <summary>
    /// When this stays empty, GetDataset falls back to Session["EmpAutoID"].
    /// </summary>
    string strEmpAutoId = string.Empty; 

    /// <summary>
    /// rm and ci are set in Page_Load before any click handler runs, so the handlers can rely on
    /// them for localized messages.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    string strFromdate;
    string gstrDateFormat;
    string strTodate;
    int intIndividualUser;
    int employeeCategory;
    int employeeType;
    /// <summary>
    /// These hold the range as strings after DateConvertion, and that is the form in which they
    /// reach the query.
    /// </summary>
    string strdtFromDate;
    string strdtToDate;
    DateTime dtFromDate1;
    DateTime dtToDate1;
    TimeSpan diff;

    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page load runs first, before any of this page's own setup.
        base.Page_Load(sender, e);
        //New code added for the CSS
        gvData.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        // Access checking and menu selection happen only on the first GET, not on postbacks.
        if (!Page.IsPostBack)
        {
            CheckPages(0);
            // Get the current menu selected
            objCommon.menu("Payroll Report", "320");
        }

        // The resource base name comes from the session language, so each user gets their own
        // language. The resources are loaded from the App_GlobalResources assembly.
        string SessionLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(SessionLanguage, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // LoadStrings reads rm and ci, so it has to run after both are assigned.
        LoadStrings(ci);
        strScript = "";
        // Passes the localized alert texts to the client functions SetAlertMessages and
        // SetAlertCheckDate, each text inside single quotes. This script is rebuilt and registered
        // on every request, postbacks included.
        strScript += "<script language='javascript'>";
        strScript += "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "');";
        strScript += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) +
            "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" +
            rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" +
            rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" +
            rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        strScript += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", strScript);
        // A separate key is needed so this block is registered alongside the alert script rather
        // than in its place.
        Page.RegisterStartupScript("GethiddenValue", "<script language='javascript'>GethiddenValue();</script>");

        // Runs on every request, so button visibility always follows the current rights.
        UserRights();
    }

    private void UserRights()
    {
        // Uses the same menu id, 320, as the menu call, together with the user's group id from the
        // session.
        ds_Checkuser = objCheckUser.checkRights(320, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // A null viewPrv counts as allowed, the same as 1. Any other value hides both View and
            // Export.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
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
            // When no rights row exists for the group, the user is sent back to the reports
            // landing page.
            Response.Redirect("ReportsLandingPage.aspx");
        }
    }

    private void LoadStrings(CultureInfo ci)
    {
        // Two non-breaking spaces come before each button caption.
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        btn_Export.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ExporttoExcel", ci);
        lblPayrollData.Text = rm.GetString("Payroll_Report", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);

        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
    }

    #region Export


    /// <summary>
    /// Builds an HSSF (binary .xls) workbook in memory and sends it as an attachment, then ends the
    /// request. It sets up bold, bordered heading styles. When dtLevelName has rows, it writes a
    /// styled empty first cell in row 0.
    /// </summary>
    protected void ExportExcel(DataSet dsEmp, DataTable dtLevelName)
    {
        string Heading = "";
        string SubHeading = string.Empty;

        string timeformat = Convert.ToString(Session["ITimeFormat"]);
        // True only when the session time format is exactly "HH:mm".
        Boolean blnTimeFormat = timeformat == "HH:mm";

        HSSFWorkbook workbook = new HSSFWorkbook();
        ISheet sheet = workbook.CreateSheet();

        int i = 0;
        IRow r = sheet.CreateRow(i);

        HSSFFont fontheading = (HSSFFont)workbook.CreateFont();
        fontheading.Boldweight = (short)FontBoldWeight.Bold;
        fontheading.Color = (short)25;
        fontheading.FontHeightInPoints = 10;

        HSSFCellStyle styleheading = (HSSFCellStyle)workbook.CreateCellStyle();
        styleheading.SetFont(fontheading);
        styleheading.FillForegroundColor = HSSFColor.White.Index;
        styleheading.FillPattern = FillPattern.SolidForeground;
        styleheading.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
        styleheading.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
        styleheading.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
        styleheading.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;

        HSSFCellStyle styleSubheading = (HSSFCellStyle)workbook.CreateCellStyle();
        styleSubheading.SetFont(fontheading);
        styleSubheading.Alignment = HorizontalAlignment.Center;

        HSSFCellStyle aligncenter = (HSSFCellStyle)workbook.CreateCellStyle();
        aligncenter.SetFont(fontheading);

        HSSFCellStyle styleheadingcoloumn = (HSSFCellStyle)workbook.CreateCellStyle();
        styleheadingcoloumn.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
        styleheadingcoloumn.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
        styleheadingcoloumn.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
        styleheadingcoloumn.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
        // Trace: with a header, i moves to 1 here and then to 2 below. Without a header, i ends at
        // 1.
        if (dtLevelName.Rows.Count > 0)
        {
            r.CreateCell(0).CellStyle = styleSubheading;
            i++;
            r = sheet.CreateRow(i);
        }

        r = sheet.CreateRow(i);
        i++;
        r = sheet.CreateRow(i);
        // The workbook is written to a memory stream first, so the whole file goes out in a single
        // BinaryWrite.
        using (var memoryStream = new MemoryStream())
        {
            workbook.Write(memoryStream);
            string fileName = string.Empty;
            Response.ContentType = "application/vnd.ms-excel";
            Response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}", fileName));
            Response.Clear();
            Response.BinaryWrite(memoryStream.ToArray());
            Response.Flush();
            // SuppressContent keeps the page's own markup from being added after the file bytes.
            // CompleteRequest then ends the pipeline without the ThreadAbortException that
            // Response.End raises.
            Response.SuppressContent = true;
            HttpContext.Current.ApplicationInstance.CompleteRequest();
        }
    }

    #endregion
    /// <summary>
    /// Every argument except designation and gender comes from fields set by GetAndSetFieldValues.
    /// Designation and gender are read straight from the dropdowns, and designation must be numeric
    /// or Convert.ToInt32 throws.
    /// </summary>
    private DataSet GetDataset()
    {
        DataSet ds = new DataSet();
        // Convert.ToInt16 throws on an empty string, so an empty level id is replaced by "0".
        // Convert.ToString on a missing session key yields an empty string, which is caught here.
        if (ParenetLevelid == "")
        {
            ParenetLevelid = "0";
        }

        // The employee auto id is strEmpAutoId when it is set. Otherwise it is
        // Session["EmpAutoID"].
        ds = rptEmp.SelectInOutEmployeeNew(empId, empName, Level, Convert.ToString(employeeCategory), Convert.ToString(employeeType), Convert.ToString(Session["UserGroupName"]),
            Convert.ToString(Session["GradeLevel"]), strSwipeCard, Convert.ToInt16(ParenetLevelid), strdtFromDate, strdtToDate, Convert.ToInt32(ddlDesignation.SelectedValue),
            Convert.ToString(ddlGender.SelectedValue), (strEmpAutoId == string.Empty ? Convert.ToInt32(Session["EmpAutoID"]) : Convert.ToInt32(strEmpAutoId)));

        // The same DataSet is kept under two keys: musterDetailed in ViewState and
        // Ses_MusterRollData in Session.
        ViewState["musterDetailed"] = ds;

        Session["Ses_MusterRollData"] = ds;

        return ds;
    }
    /// <summary>
    /// Clears and hides both grids, reads the filters and stops when the range is over 31 days.
    /// Otherwise it fetches the data and sets the captions of both grids from it. This handler only
    /// sets captions.
    /// </summary>
    protected void lnkbtnGrid_Click(object sender, EventArgs e)
    {
        clearControls();

        GetAndSetFieldValues();
        // GetAndSetFieldValues shows the range message but cannot stop this handler, so the
        // handler checks day itself.
        if (day > 31)
        {
            return;
        }

        dsEmp = GetDataset();

        // Captions come from the first row of the second table, with grid column k taking item k-1
        // for k from 2 to 32. For example, Columns[2] gets item 1 and Columns[32] gets item 31.
        // Item 0 is not used, and the 31 captions match the 31-day limit.
        if (dsEmp != null && dsEmp.Tables.Count > 0 && dsEmp.Tables[1].Rows.Count > 0)
        {
            gvData.Columns[2].Caption = dsEmp.Tables[1].Rows[0][1].ToString();
            gvData.Columns[3].Caption = dsEmp.Tables[1].Rows[0][2].ToString();
            gvData.Columns[4].Caption = dsEmp.Tables[1].Rows[0][3].ToString();
            gvData.Columns[5].Caption = dsEmp.Tables[1].Rows[0][4].ToString();
            gvData.Columns[6].Caption = dsEmp.Tables[1].Rows[0][5].ToString();
            gvData.Columns[7].Caption = dsEmp.Tables[1].Rows[0][6].ToString();
            gvData.Columns[8].Caption = dsEmp.Tables[1].Rows[0][7].ToString();
            gvData.Columns[9].Caption = dsEmp.Tables[1].Rows[0][8].ToString();
            gvData.Columns[10].Caption = dsEmp.Tables[1].Rows[0][9].ToString();
            gvData.Columns[11].Caption = dsEmp.Tables[1].Rows[0][10].ToString();
            gvData.Columns[12].Caption = dsEmp.Tables[1].Rows[0][11].ToString();
            gvData.Columns[13].Caption = dsEmp.Tables[1].Rows[0][12].ToString();
            gvData.Columns[14].Caption = dsEmp.Tables[1].Rows[0][13].ToString();
            gvData.Columns[15].Caption = dsEmp.Tables[1].Rows[0][14].ToString();
            gvData.Columns[16].Caption = dsEmp.Tables[1].Rows[0][15].ToString();
            gvData.Columns[17].Caption = dsEmp.Tables[1].Rows[0][16].ToString();
            gvData.Columns[18].Caption = dsEmp.Tables[1].Rows[0][17].ToString();
            gvData.Columns[19].Caption = dsEmp.Tables[1].Rows[0][18].ToString();
            gvData.Columns[20].Caption = dsEmp.Tables[1].Rows[0][19].ToString();
            gvData.Columns[21].Caption = dsEmp.Tables[1].Rows[0][20].ToString();
            gvData.Columns[22].Caption = dsEmp.Tables[1].Rows[0][21].ToString();
            gvData.Columns[23].Caption = dsEmp.Tables[1].Rows[0][22].ToString();
            gvData.Columns[24].Caption = dsEmp.Tables[1].Rows[0][23].ToString();
            gvData.Columns[25].Caption = dsEmp.Tables[1].Rows[0][24].ToString();
            gvData.Columns[26].Caption = dsEmp.Tables[1].Rows[0][25].ToString();
            gvData.Columns[27].Caption = dsEmp.Tables[1].Rows[0][26].ToString();
            gvData.Columns[28].Caption = dsEmp.Tables[1].Rows[0][27].ToString();
            gvData.Columns[29].Caption = dsEmp.Tables[1].Rows[0][28].ToString();
            gvData.Columns[30].Caption = dsEmp.Tables[1].Rows[0][29].ToString();
            gvData.Columns[31].Caption = dsEmp.Tables[1].Rows[0][30].ToString();
            gvData.Columns[32].Caption = dsEmp.Tables[1].Rows[0][31].ToString(); 
        }

        // Gives the detailed grid the same caption mapping as gvData.
        if (dsEmp != null && dsEmp.Tables.Count > 0 && dsEmp.Tables[1].Rows.Count > 0)
        {

            gvDataDetailed.Columns[2].Caption = dsEmp.Tables[1].Rows[0][1].ToString();
            gvDataDetailed.Columns[3].Caption = dsEmp.Tables[1].Rows[0][2].ToString();
            gvDataDetailed.Columns[4].Caption = dsEmp.Tables[1].Rows[0][3].ToString();
            gvDataDetailed.Columns[5].Caption = dsEmp.Tables[1].Rows[0][4].ToString();
            gvDataDetailed.Columns[6].Caption = dsEmp.Tables[1].Rows[0][5].ToString();
            gvDataDetailed.Columns[7].Caption = dsEmp.Tables[1].Rows[0][6].ToString();
            gvDataDetailed.Columns[8].Caption = dsEmp.Tables[1].Rows[0][7].ToString();
            gvDataDetailed.Columns[9].Caption = dsEmp.Tables[1].Rows[0][8].ToString();
            gvDataDetailed.Columns[10].Caption = dsEmp.Tables[1].Rows[0][9].ToString();
            gvDataDetailed.Columns[11].Caption = dsEmp.Tables[1].Rows[0][10].ToString();
            gvDataDetailed.Columns[12].Caption = dsEmp.Tables[1].Rows[0][11].ToString();
            gvDataDetailed.Columns[13].Caption = dsEmp.Tables[1].Rows[0][12].ToString();
            gvDataDetailed.Columns[14].Caption = dsEmp.Tables[1].Rows[0][13].ToString();
            gvDataDetailed.Columns[15].Caption = dsEmp.Tables[1].Rows[0][14].ToString();
            gvDataDetailed.Columns[16].Caption = dsEmp.Tables[1].Rows[0][15].ToString();
            gvDataDetailed.Columns[17].Caption = dsEmp.Tables[1].Rows[0][16].ToString();
            gvDataDetailed.Columns[18].Caption = dsEmp.Tables[1].Rows[0][17].ToString();
            gvDataDetailed.Columns[19].Caption = dsEmp.Tables[1].Rows[0][18].ToString();
            gvDataDetailed.Columns[20].Caption = dsEmp.Tables[1].Rows[0][19].ToString();
            gvDataDetailed.Columns[21].Caption = dsEmp.Tables[1].Rows[0][20].ToString();
            gvDataDetailed.Columns[22].Caption = dsEmp.Tables[1].Rows[0][21].ToString();
            gvDataDetailed.Columns[23].Caption = dsEmp.Tables[1].Rows[0][22].ToString();
            gvDataDetailed.Columns[24].Caption = dsEmp.Tables[1].Rows[0][23].ToString();
            gvDataDetailed.Columns[25].Caption = dsEmp.Tables[1].Rows[0][24].ToString();
            gvDataDetailed.Columns[26].Caption = dsEmp.Tables[1].Rows[0][25].ToString();
            gvDataDetailed.Columns[27].Caption = dsEmp.Tables[1].Rows[0][26].ToString();
            gvDataDetailed.Columns[28].Caption = dsEmp.Tables[1].Rows[0][27].ToString();
            gvDataDetailed.Columns[29].Caption = dsEmp.Tables[1].Rows[0][28].ToString();
            gvDataDetailed.Columns[30].Caption = dsEmp.Tables[1].Rows[0][29].ToString();
            gvDataDetailed.Columns[31].Caption = dsEmp.Tables[1].Rows[0][30].ToString();
            gvDataDetailed.Columns[32].Caption = dsEmp.Tables[1].Rows[0][31].ToString(); 
        }

    }
    /// <summary>
    /// Runs only when page validation passes. It works out the employee filters into locals and
    /// then writes a DOCTYPE, an X-UA-Compatible meta tag and a script block directly into the
    /// response.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {

        

        try
        {
            if (Page.IsValid)
            {
                string empLevelMapQry = string.Empty;
                string Level = string.Empty;
                string empName, empId;
                // An individual user is limited to their own employee code from the session, with
                // no name and no level nodes. Other users take the name and id from the text boxes
                // and get level nodes from the session's parentLevelId and LevelRights.
                if (intIndividualUser >= 1)
                {
                    empName = string.Empty;
                    empLevelMapQry = string.Empty;
                    empId = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    empName = txtEmployeeName.Text.ToString();
                    empId = txtEmployeeId.Text.Trim().ToString();
                    // Doubles single quotes and turns spaces into % in a local copy of the name.
                    // For example, O'Neil Ann becomes O''Neil%Ann.
                    string name = txtEmployeeName.Text.Replace("'", "''");
                    name = name.Replace(' ', '%');
                    Level = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                }


                string strScript = "";
                // Response.Write places this text in the response ahead of the page's rendered
                // markup.
                strScript += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                strScript += "<meta http-equiv='X-UA-Compatible' content='IE=document.documentMode;' />";
                strScript += "<script language='javascript'>";

                strScript += "</script>";
                Response.Write(strScript);
            }
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }

    /// <summary>
    /// Method to export the reports
    /// </summary>
    protected void btn_Export_Click(object sender, EventArgs e)
    {
        try
        {

            if (Page.IsValid)
            {
                DataSet dsEmp = new DataSet();
                string empLevelMapQry = string.Empty;
                string Level = string.Empty;
                string empName, empId;

                // Uses the same individual-versus-search branching as btn_View_Click.
                if (intIndividualUser >= 1)
                {
                    empName = string.Empty;
                    empLevelMapQry = string.Empty;
                    empId = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    empName = txtEmployeeName.Text.ToString();
                    empId = txtEmployeeId.Text.Trim().ToString();
                    string name = txtEmployeeName.Text.Replace("'", "''");
                    name = name.Replace(' ', '%');
                    Level = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                }

                // This sets the fields that GetDataset actually reads; the locals above do not
                // reach it.
                GetAndSetFieldValues();
                if (day > 31)
                {
                    return;
                }
                dsEmp = GetDataset();

                DataTable dtLevelName = new DataTable();
                // The header table is fetched only for a nonzero parent level. Otherwise it stays
                // an empty DataTable, and ExportExcel skips the header cell.
                if (Convert.ToInt16(Session["parentLevelId"]) != 0)
                {
                    dtLevelName = rptEmp.getHeader(Convert.ToInt16(Session["parentLevelId"]));
                }
                // "Table" is the default ADO.NET name of the first result table. When it is
                // missing or empty, a localized message is shown and no file is sent.
                if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
                {

                    Message(rm.GetString("Alert_Thereisnorecord", ci));
                    return;
                }
                else
                {
                    ExportExcel(dsEmp, dtLevelName);
                }
            }

        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }
    /// <summary>
    /// Server-side check that the from date is today or earlier. Trace: from equal to today gives
    /// days 0, which is valid; from tomorrow gives 1, which is invalid and shows the message. Any
    /// exception, such as from unparsable text, is swallowed and leaves e.IsValid as it was passed
    /// in.
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        try
        {

            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime Systemdate, fromdate;
            TimeSpan ts;
            int days;
            DateTime date = System.DateTime.Today;
            // Systemdate is today's date with no time part, rebuilt from the MM/dd/yyyy text.
            Systemdate = Convert.ToDateTime(date.Date.ToString("MM/dd/yyyy"));
            fromdate = DateTime.Parse(strFromdate);
            ts = fromdate.Subtract(Systemdate);
            days = ts.Days;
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
        catch
        {
        }
    }
    /// <summary>
    /// Server-side check that the to date is not before the from date; the same day gives 0 and is
    /// valid. Exceptions are swallowed in the same way as in ValidateFromDate.
    /// </summary>
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            // Both dates are converted from the session date format before parsing.
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime Todate, fromdate;
            TimeSpan ts;
            int days;

            Todate = DateTime.Parse(strTodate);
            fromdate = DateTime.Parse(strFromdate);
            ts = Todate.Subtract(fromdate);
            days = ts.Days;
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
        catch
        {
        }
    }
    /// <summary>
    /// Unbinds and hides both grids so that no earlier result remains on the page.
    /// </summary>
    private void clearControls()
    {
        //GridView clearing
        gvData.DataSource = null;
        gvData.DataBind();

        gvData.Visible = false;

        gvDataDetailed.DataSource = null;
        gvDataDetailed.DataBind();
        gvDataDetailed.Visible = false;
        
    }

    private void GetAndSetFieldValues()
    {
        // The swipe card text is trimmed and its single quotes are doubled.
        strSwipeCard = Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''");
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        strdtFromDate = txtFromDate.Text;
        strdtToDate = txtToDate.Text;
        strdtFromDate = objCommon.DateConvertion(gstrDateFormat, strdtFromDate);
        strdtToDate = objCommon.DateConvertion(gstrDateFormat, strdtToDate);
        // When either date is empty after conversion, day is not recomputed and keeps its request
        // start value of 0, so the increment below makes it 1.
        if (strdtFromDate != string.Empty && strdtToDate != string.Empty)
        {
            // The from date is cut to its date part, while the to date keeps any time part.
            // TimeSpan.Days counts whole days only.
            dtFromDate1 = Convert.ToDateTime(strdtFromDate).Date;
            dtToDate1 = DateTime.Parse(strdtToDate);
            diff = dtToDate1.Subtract(dtFromDate1);
            day = diff.Days;
        }
        // The increment makes the count inclusive. For example, the 1st to the 31st gives 30 + 1 =
        // 31 and is allowed, while the 1st of a 31-day month to the 1st of the next gives 31 + 1 =
        // 32 and is rejected.
        day++;
        if (day > 31)
        {
            Message("Selected Date range should not exceed 31 Days");
            // This return leaves only this method; the caller checks day before fetching data.
            return;
        }
        if (intIndividualUser >= 1)
        {
            empName = string.Empty;
            empId = Convert.ToString(Session["EmployeeCodeId"]);
        }
        else
        {
            empName = Convert.ToString(txtEmployeeName.Text);
            empId = Convert.ToString(txtEmployeeId.Text).Trim();
            Level = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
        }

        // A non-numeric selected value makes Convert.ToInt32 throw. A selection of 0 is passed
        // through as 0.
        if (Convert.ToInt32(ddlEmpCatagory.SelectedValue) != 0)
        {
            employeeCategory = Convert.ToInt32(ddlEmpCatagory.SelectedValue);
        }
        else
        {
            employeeCategory = 0; ;
        }

        if (Convert.ToInt32(ddlEmpType.SelectedValue) != 0)
        {
            employeeType = Convert.ToInt32(ddlEmpType.SelectedValue);
        }
        else
        {
            employeeType = 0; ;
        }
        // Read again on each call, so the level follows the current session.
        ParenetLevelid = Convert.ToString(Session["parentLevelId"]);

        // A value of "False" gives "0". Any other value gives the session's EmpAutoID. When the
        // key is missing, strEmpAutoId stays empty and GetDataset falls back to
        // Session["EmpAutoID"].
        if (Session["ReportsBasedOn"] != null)
        {
            if(Convert.ToString(Session["ReportsBasedOn"]) == "False")
            {
                strEmpAutoId = "0";
            }
            else
            {
                strEmpAutoId = Convert.ToString(Session["EmpAutoID"]);
            }
        }
    }
    /// <summary>
    /// Handles the detailed grid's HtmlRowCreated event with no action.
    /// </summary>
    protected void gvDataDetailed_HtmlRowCreated(object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
    {
    }



}
