/*
 * Serves a work-hours deviation report page. By default the period is the current
 * Monday-to-Saturday week, the actions depend on the view right for menu 161, and the date checks
 * require From to be a Monday that is not in the future, To to be a Saturday, and the span to
 * cover at most five weeks. Page_Load runs on every request before validation and the button
 * handlers, and turns the posted date text into strFromdate and strTodate, which the validators
 * and both handlers then read. The view button opens a separate viewer window through a script
 * that carries the filters as escaped query parameters. The export button queries the data itself
 * and streams an .xls workbook built with NPOI, with one block of five columns per week. Users in
 * an individual group only ever report on the employee code held in their session.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web.UI;
using System.Reflection;
using System.Web.UI.WebControls;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
public partial class Reports_TA_UI_Report_DeviatedWorkHours : Base.BasePage
{
    /// <summary>
    /// Shared by UserRights and Page_Load; it answers both the rights lookup and the
    /// individual-user check.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    HeaderInformation hdrTable = new HeaderInformation();
    /// <summary>
    /// Runs before the validators and click handlers on every postback, so the fields it sets (rm,
    /// ci, intIndividualUser, strFromdate, strTodate) are ready when those handlers read them.
    /// </summary>
    protected override void Page_Load(Object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!IsPostBack)
        {
            // Set only on first load; the posted hidden field keeps the value on later postbacks.
            Hidden1.Value = System.Convert.ToString(Session["IDateFormat"]);
            CheckPages(0);
            objCommon.menu("Attendance Reports", "161");
        }
        string strActiveLanguage = System.Convert.ToString(Session["Session_ActiveLanguage"]);
        // Recreated on every request because a new page instance starts each request with these
        // fields empty; LoadStrings and the export's no-record alert both need rm and ci.
        rm = new ResourceManager(strActiveLanguage, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        // Runs on every request, so btn_View.Visible always reflects current rights;
        // btn_Export_Click also checks that flag before exporting.
        UserRights();
        if (!IsPostBack)
        {
            BindingEmployeeCategoryandType();
            string today = DateTime.Now.Date.DayOfWeek.ToString().ToLower();
            // Gives the offset back to this week's Monday. For example, a Thursday gives -3, so
            // Thursday the 14th becomes Monday the 11th. Sunday gives -6, so it maps to the Monday
            // six days earlier. DayOfWeek.ToString returns the English enum name whatever the
            // culture, so the string matching holds.
            double day = today.Contains("monday") ? 0 : today.Contains("tuesday") ? -1 : today.Contains("wednesday") ? -2 : today.Contains("thursday") ? -3 : today.Contains("friday") ? -4 : today.Contains("saturday") ? -5 : -6;
            txtFromDate.Text = System.DateTime.Now.Date.AddDays(day).ToString(System.Convert.ToString(Session["MDateFormat"]));
            // Monday plus five days is the Saturday of the same week, which matches the Saturday
            // rule in ValidateToDate.
            txtToDate.Text = System.DateTime.Now.Date.AddDays(day + 5).ToString(System.Convert.ToString(Session["MDateFormat"]));
            fillShift();
        }
        // A value of 1 or more marks the user as an individual user: the employee filters are
        // hidden here and both handlers take the employee code from session instead of the text
        // boxes.
        intIndividualUser = objCheckUser.CheckIndividualUser(System.Convert.ToString(Session["UserGroupName"]));
        if (intIndividualUser >= 1)
        {
            PlaceHolderLateEntry.Controls.Clear();
            divEmployeeDetails.Visible = false;
            lblEmpSwipe.Visible = false;
            txtSwipeCard.Visible = false;
        }


        gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);

        // Date check Information
        strFromdate = txtFromDate.Text;
        // The text is converted from the session's MDateFormat here, in Load, because ASP.NET runs
        // server validation and button events after Load. The validators parse these converted
        // strings, not the raw text box values.
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

    }

    /// <summary>
    /// Opens the report in a new browser window rather than rendering it here; the viewer page
    /// receives every filter through the query string.
    /// </summary>
    protected void btn_View_Click(object sender, System.EventArgs e)
    {
        int intEmpCat = 0;
        int intEmpType = 0;
        string strLevel = string.Empty;
        string strEmpName = string.Empty;
        string strEmpId = string.Empty;
        string strSwipeCard = string.Empty;
        try
        {
            // Page.IsValid includes the three custom date validators below, so no window opens for
            // a range they reject.
            if (Page.IsValid == true)
            {
                // A selected value of 0 means no category filter; it leaves intEmpCat at 0. The
                // same rule applies to the type on the next check.
                if (System.Convert.ToInt32(ddlEmpCatagory.SelectedValue) != 0)
                {
                    intEmpCat = System.Convert.ToInt32(ddlEmpCatagory.SelectedValue);
                }
                if (System.Convert.ToInt32(ddlEmpType.SelectedValue) != 0)
                {
                    intEmpType = System.Convert.ToInt32(ddlEmpType.SelectedValue);
                }
                if (txtFromDate.Text != "")
                {
                    // dtFrom and dtTo keep their empty field defaults when a date box is blank.
                    dtFrom = strFromdate;
                }
                if (txtToDate.Text != "")
                {
                    dtTo = strTodate;
                }
                if (intIndividualUser >= 1)
                {
                    strEmpId = System.Convert.ToString(Session["EmployeeCodeId"]);
                    EmployeeId = System.Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    strEmpId = System.Convert.ToString(txtEmployeeId.Text.Trim());
                    EmployeeId = System.Convert.ToString(txtEmployeeId.Text.Trim());
                    // Single quotes are doubled and spaces become '%', so "Ann Lee" becomes
                    // "Ann%Lee". QueryValue then escapes that '%' to "%25", and the viewer
                    // receives the pattern form.
                    strEmpName = txtEmployeeName.Text.Replace("'", "''").Replace(' ', '%');
                    strSwipeCard = System.Convert.ToString(txtSwipeCard.Text.Trim()).Replace("'", "''");
                    // The level list is built from the session's parent level and level rights,
                    // and only for non-individual users; individual users send an empty level.
                    strLevel = rptcommon.getNodes(System.Convert.ToInt16(Session["parentLevelId"]), System.Convert.ToString(Session["LevelRights"]));
                    gStrLevel = strLevel;
                }
                // Stored in session so that other requests can read the level chosen for this
                // report.
                Session["LateInsLevel"] = strLevel;

                // Sends 1 when the deviation radio button is checked and 0 otherwise; the export
                // handler passes the same value to the query.
                int intReportType = (rbtnDeviation.Checked) ? 1 : 0;


                string ReportName = "DeviationWorkHours";
                string strEmpCat = System.Convert.ToString(intEmpCat);
                string strEmpT = System.Convert.ToString(intEmpType);


                string strTempURL = "";
                strTempURL += ("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>");
                strTempURL += ("<meta http-equiv='X-UA-Compatible' content='IE=document.documentMode;' />");
                strTempURL += ("<script language='javascript'>");
                // Every string value goes through QueryValue. ParentLevelId is an int taken from
                // session and appended as it is.
                strTempURL += ("window.open('TA_UI_Report_ReportViewer.aspx?" + "ReportName=" + QueryValue(ReportName) + "&dtFrom=" + QueryValue(dtFrom) + "&dtTo=" + QueryValue(dtTo) + "&empid=" + QueryValue(strEmpId) + "&EmpName=" + QueryValue(strEmpName) + "&Level=" + QueryValue(strLevel) + "&EmpCategory=" + QueryValue(strEmpCat) + "&EmpType=" + QueryValue(strEmpT) + "&ParentLevelId=" + ((int)Convert.ToInt16(Session["parentLevelId"])) +
                                    "&SwipeCard=" + QueryValue(strSwipeCard) + "&ReportType=" + Convert.ToString(intReportType) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');");
                strTempURL += ("</script>");

                // Written during the postback event, so the script lands ahead of the rendered
                // page markup and runs as soon as the response loads.
                Response.Write(strTempURL);

            }
        }
        catch (Exception ex)
        {
            // The exception is traced and the user gets only a generic message.
            System.Diagnostics.Trace.TraceError(ex.ToString());
            Message("Unable to open the report.");
            
        }
    }
    /// <summary>
    /// Returns an empty string for null instead of throwing, and percent-encodes reserved
    /// characters; for example "a&amp;b c" becomes "a%26b%20c".
    /// </summary>
    private static string QueryValue(string value)
    {
        return Uri.EscapeDataString(value ?? string.Empty);
    }

    /// <summary>
    /// Builds the same filter set as btn_View_Click, but runs the query on the server and sends the
    /// result as a downloaded .xls file instead of opening the viewer.
    /// </summary>
    protected void btn_Export_Click(object sender, System.EventArgs e)
    {

        int intEmpCat = 0;
        int intEmpType = 0;
        string strLevel = string.Empty;
        string strEmpName = string.Empty;
        string strEmpId = string.Empty;
        string strSwipeCard = string.Empty;

        try
        {
            DataSet dt = new DataSet();
            // Export needs the view right as well, read from btn_View.Visible, which UserRights
            // set earlier in this request.
            if (Page.IsValid == true && btn_View.Visible)
            {
                if (System.Convert.ToInt32(ddlEmpCatagory.SelectedValue) != 0)
                {
                    intEmpCat = System.Convert.ToInt32(ddlEmpCatagory.SelectedValue);
                }
                if (System.Convert.ToInt32(ddlEmpType.SelectedValue) != 0)
                {
                    intEmpType = System.Convert.ToInt32(ddlEmpType.SelectedValue);
                }
                if (txtFromDate.Text != "")
                {
                    dtFrom = strFromdate;
                }
                if (txtToDate.Text != "")
                {
                    dtTo = strTodate;
                }
                if (intIndividualUser >= 1)
                {
                    strEmpId = System.Convert.ToString(Session["EmployeeCodeId"]);
                    EmployeeId = System.Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    strEmpId = System.Convert.ToString(txtEmployeeId.Text.Trim());
                    EmployeeId = System.Convert.ToString(txtEmployeeId.Text.Trim());
                    strEmpName = txtEmployeeName.Text.Replace("'", "''").Replace(' ', '%');
                    strSwipeCard = System.Convert.ToString(txtSwipeCard.Text.Trim()).Replace("'", "''");
                    strLevel = rptcommon.getNodes(System.Convert.ToInt16(Session["parentLevelId"]), System.Convert.ToString(Session["LevelRights"]));
                    gStrLevel = strLevel;
                }
                Session["LateInsLevel"] = strLevel;
                // This local hides the field of the same name; only the local reaches the query.
                string ParenetLevelid = string.Empty;

                // When ReportsBasedOn is the string "False" the query gets 0; any other value
                // sends the session's EmpAutoID.
                if (Session["ReportsBasedOn"] != null)
                {
                    if (System.Convert.ToString(Session["ReportsBasedOn"]) == "False")
                    {
                        ParenetLevelid = "0";
                    }
                    else
                    {
                        ParenetLevelid = System.Convert.ToString(Session["EmpAutoID"]);
                    }
                }

                int intReportType = (rbtnDeviation.Checked) ? 1 : 0;

                // The data is read from the table named "Table" (the first table). Columns for
                // week 1 are always read, and columns for weeks 2 to 5 are read only when present.
                dt = rptEmp.SelectMonthlyDeviationHrs(strEmpId, strLevel, dtFrom, dtTo, strEmpName, intEmpCat, intEmpType, System.Convert.ToString(Session["UserGroupName"]), System.Convert.ToString(Session["GradeLevel"]), strSwipeCard, System.Convert.ToInt32(ParenetLevelid), intReportType, ((int)Convert.ToInt16(Session["parentLevelId"])));
                string strScript;
                // When there is no table or no rows, a startup script shows the localized
                // no-record alert and closes the window, and no file is sent.
                if (dt.Tables["Table"] == null || dt.Tables["Table"].Rows.Count == 0)
                {
                    strScript = "<script language='javascript'>";
                    strScript = strScript + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');window.close();";
                    strScript += "</script>";
                    Page.RegisterStartupScript("Display Message", strScript);
                }
                else
                {

                    // Write the Excel Sheet.
                    HSSFWorkbook workbook = new HSSFWorkbook();
                    ISheet sheet1 = workbook.CreateSheet("ARMIS_Cumulative_WorkHrs_Deviation_Report");
                    sheet1.IsPrintGridlines = true;
                    sheet1.VerticallyCenter = true;

                    // start with Header. 

                    int iRowinc = 0;
                    IRow Row = sheet1.CreateRow(iRowinc);
                    // The bold, bordered style is applied to the header row only; data cells keep
                    // the default style.
                    HSSFFont headerFont = (HSSFFont)workbook.CreateFont();
                    headerFont.Boldweight = (short)FontBoldWeight.Bold;
                    headerFont.Color = 25;
                    HSSFCellStyle cellStyle = (HSSFCellStyle)workbook.CreateCellStyle();
                    cellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                    cellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                    cellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                    cellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                    cellStyle.SetFont(headerFont);
                    // The layout is four identity columns (0 to 3) followed by five weekly blocks
                    // of five columns: target, TimeCheck actual, ARMIS actual, leave and
                    // deviation. Week n starts at column 4 + 5*(n-1), so week 3 starts at 14 and
                    // the last column is 28.
                    Row.CreateCell(0).SetCellValue("Sl.No");
                    Row.CreateCell(1).SetCellValue("Emp.No");
                    Row.CreateCell(2).SetCellValue("Employee Name");
                    Row.CreateCell(3).SetCellValue("Employee Category");
                    Row.CreateCell(4).SetCellValue("Target Hours");
                    Row.CreateCell(5).SetCellValue("TimeCheck Actual Hours");
                    Row.CreateCell(6).SetCellValue("ARMIS Actual Hours");
                    Row.CreateCell(7).SetCellValue("Leave Hours");
                    Row.CreateCell(8).SetCellValue("Deviation Hours");
                    Row.CreateCell(9).SetCellValue("Target Hours");
                    Row.CreateCell(10).SetCellValue("TimeCheck Actual Hours");
                    Row.CreateCell(11).SetCellValue("ARMIS Actual Hours");
                    Row.CreateCell(12).SetCellValue("Leave Hours");
                    Row.CreateCell(13).SetCellValue("Deviation Hours");
                    Row.CreateCell(14).SetCellValue("Target Hours");
                    Row.CreateCell(15).SetCellValue("TimeCheck Actual Hours");
                    Row.CreateCell(16).SetCellValue("ARMIS Actual Hours");
                    Row.CreateCell(17).SetCellValue("Leave Hours");
                    Row.CreateCell(18).SetCellValue("Deviation Hours");
                    Row.CreateCell(19).SetCellValue("Target Hours");
                    Row.CreateCell(20).SetCellValue("TimeCheck Actual Hours");
                    Row.CreateCell(21).SetCellValue("ARMIS Actual Hours");
                    Row.CreateCell(22).SetCellValue("Leave Hours");
                    Row.CreateCell(23).SetCellValue("Deviation Hours");
                    Row.CreateCell(24).SetCellValue("Target Hours");
                    Row.CreateCell(25).SetCellValue("TimeCheck Actual Hours");
                    Row.CreateCell(26).SetCellValue("ARMIS Actual Hours");
                    Row.CreateCell(27).SetCellValue("Leave Hours");
                    Row.CreateCell(28).SetCellValue("Deviation Hours");


                    // The upper bound 28 must match the last header cell; GetCell returns null for
                    // a cell that was never created.
                    for (int i = 0; i <= 28; i++)
                    {
                        Row.GetCell(i).CellStyle = cellStyle;
                    }
                    iRowinc++;
                    int iSRNO = 1;
                    // dr indexes by column name, so the row values do not depend on column order
                    // in the result.
                    foreach (DataRow dr in dt.Tables[0].Rows)
                    {
                        Row = sheet1.CreateRow(iRowinc);
                        // NPOI row height is in twentieths of a point, so 300 gives 15-point rows.
                        Row.Height = 300;

                       
                        DataColumnCollection columns = dt.Tables[0].Columns;


                        // The serial number counts data rows from 1, independent of iRowinc, which
                        // also counts the header row.
                        Row.CreateCell(0).SetCellValue(Convert.ToInt32(iSRNO));
                        Row.CreateCell(1).SetCellValue(Convert.ToString(dr["Employee_Code_ID"]));
                        Row.CreateCell(2).SetCellValue(Convert.ToString(dr["EmployeeName"]));
                        Row.CreateCell(3).SetCellValue(Convert.ToString(dr["CategoryName"]));
                        // Values are written through Convert.ToString, so hours land in Excel as
                        // text cells and a DBNull becomes an empty string.
                        Row.CreateCell(4).SetCellValue(Convert.ToString(dr["TargetWorkHours_Week1"]));
                        Row.CreateCell(5).SetCellValue(Convert.ToString(dr["ActualWorkHours_Week1"]));
                        Row.CreateCell(6).SetCellValue(Convert.ToString(dr["ArmisWorkHours_Week1"]));
                        Row.CreateCell(7).SetCellValue(Convert.ToString(dr["Leave_Permision_Week1"]));
                        Row.CreateCell(8).SetCellValue(Convert.ToString(dr["DeviationHours_Week1"]));
                        // Weeks 2 to 5 are optional. A shorter period returns fewer week columns,
                        // and a missing column leaves an empty cell so that the block stays
                        // aligned under its header.
                        if (columns.Contains("TargetWorkHours_Week2"))
                        { Row.CreateCell(9).SetCellValue(Convert.ToString(dr["TargetWorkHours_Week2"])); }
                        else { Row.CreateCell(9).SetCellValue(Convert.ToString("")); }
                        if (columns.Contains(Convert.ToString("ActualWorkHours_Week2")))
                        { Row.CreateCell(10).SetCellValue(Convert.ToString(dr["ActualWorkHours_Week2"])); }
                        else { Row.CreateCell(10).SetCellValue(Convert.ToString("")); }
                        if (columns.Contains(Convert.ToString("ArmisWorkHours_Week2")))
                        { Row.CreateCell(11).SetCellValue(Convert.ToString(dr["ArmisWorkHours_Week2"])); }
                        else { Row.CreateCell(11).SetCellValue(Convert.ToString("")); }
                        if (columns.Contains(Convert.ToString("Leave_Permision_Week2")))
                        { Row.CreateCell(12).SetCellValue(Convert.ToString(dr["Leave_Permision_Week2"])); }
                        else { Row.CreateCell(12).SetCellValue(Convert.ToString("")); }
                        if (columns.Contains(Convert.ToString("DeviationHours_Week2")))
                        { Row.CreateCell(13).SetCellValue(Convert.ToString(dr["DeviationHours_Week2"])); }
                        else { Row.CreateCell(13).SetCellValue(Convert.ToString("")); }
                        if (columns.Contains(Convert.ToString("TargetWorkHours_Week3")))
                        { Row.CreateCell(14).SetCellValue(Convert.ToString(dr["TargetWorkHours_Week3"])); }
                        else { Row.CreateCell(14).SetCellValue(Convert.ToString("")); }
                        if (columns.Contains(Convert.ToString("ActualWorkHours_Week3")))
                        { Row.CreateCell(15).SetCellValue(Convert.ToString(dr["ActualWorkHours_Week3"])); }
                        else { Row.CreateCell(15).SetCellValue(Convert.ToString("")); }
                        if (columns.Contains(Convert.ToString("ArmisWorkHours_Week3")))
                        { Row.CreateCell(16).SetCellValue(Convert.ToString(dr["ArmisWorkHours_Week3"])); }
                        else { Row.CreateCell(16).SetCellValue(Convert.ToString("")); }
                        if (columns.Contains(Convert.ToString("Leave_Permision_Week3")))
                        { Row.CreateCell(17).SetCellValue(Convert.ToString(dr["Leave_Permision_Week3"])); }
                        else { Row.CreateCell(17).SetCellValue(Convert.ToString("")); }
                        if (columns.Contains(Convert.ToString("DeviationHours_Week3")))
                        { Row.CreateCell(18).SetCellValue(Convert.ToString(dr["DeviationHours_Week3"])); }
                        else { Row.CreateCell(18).SetCellValue(Convert.ToString("")); }
                        if (columns.Contains(Convert.ToString("TargetWorkHours_Week4")))
                        { Row.CreateCell(19).SetCellValue(Convert.ToString(dr["TargetWorkHours_Week4"])); }
                        else { Row.CreateCell(19).SetCellValue(Convert.ToString("")); }
                        if (columns.Contains(Convert.ToString("ActualWorkHours_Week4")))
                        { Row.CreateCell(20).SetCellValue(Convert.ToString(dr["ActualWorkHours_Week4"])); }
                        else { Row.CreateCell(20).SetCellValue(Convert.ToString("")); }
                        if (columns.Contains(Convert.ToString("ArmisWorkHours_Week4")))
                        { Row.CreateCell(21).SetCellValue(Convert.ToString(dr["ArmisWorkHours_Week4"])); }
                        else { Row.CreateCell(21).SetCellValue(Convert.ToString("")); }
                        if (columns.Contains(Convert.ToString("Leave_Permision_Week4")))
                        { Row.CreateCell(22).SetCellValue(Convert.ToString(dr["Leave_Permision_Week4"])); }
                        else { Row.CreateCell(22).SetCellValue(Convert.ToString("")); }
                        if (columns.Contains(Convert.ToString("DeviationHours_Week4")))
                        { Row.CreateCell(23).SetCellValue(Convert.ToString(dr["DeviationHours_Week4"])); }
                        else { Row.CreateCell(23).SetCellValue(Convert.ToString("")); }
                        if (columns.Contains(Convert.ToString("TargetWorkHours_Week5")))
                        { Row.CreateCell(24).SetCellValue(Convert.ToString(dr["TargetWorkHours_Week5"])); }
                        else { Row.CreateCell(24).SetCellValue(Convert.ToString("")); }
                        if (columns.Contains(Convert.ToString("ActualWorkHours_Week5")))
                        { Row.CreateCell(25).SetCellValue(Convert.ToString(dr["ActualWorkHours_Week5"])); }
                        else { Row.CreateCell(25).SetCellValue(Convert.ToString("")); }
                        if (columns.Contains(Convert.ToString("ArmisWorkHours_Week5")))
                        { Row.CreateCell(26).SetCellValue(Convert.ToString(dr["ArmisWorkHours_Week5"])); }
                        else { Row.CreateCell(26).SetCellValue(Convert.ToString("")); }
                        if (columns.Contains(Convert.ToString("Leave_Permision_Week5")))
                        { Row.CreateCell(27).SetCellValue(Convert.ToString(dr["Leave_Permision_Week5"])); }
                        else { Row.CreateCell(27).SetCellValue(Convert.ToString("")); }
                        if (columns.Contains(Convert.ToString("DeviationHours_Week5")))
                        { Row.CreateCell(28).SetCellValue(Convert.ToString(dr["DeviationHours_Week5"])); }
                        else { Row.CreateCell(28).SetCellValue(Convert.ToString("")); }
                       
                        iRowinc++;
                        iSRNO++;
                    }

                    //Write the To the Client. 
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // The whole workbook is serialized to memory first so that its byte array
                        // can be written in one call.
                        workbook.Write(ms);

                        // The {0:d} short date follows the current culture and may contain '/',
                        // which is replaced because slashes are not allowed in a file name.
                        string FileName = string.Format("ARMIS_Cumulative_WorkHrs_Deviation_Report-{0:d}.xls", DateTime.Now).Replace("/", "-");
                    

                        Response.ContentType = "application/vnd.ms-excel";
                        Response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}", FileName));
                        // Clear drops the page markup already buffered but keeps the content type
                        // and disposition set just above, so only the workbook bytes are sent.
                        Response.Clear();
                        Response.BinaryWrite(ms.ToArray());
                        // Response.End ends the request here, so no page markup follows the file.
                        Response.End();

                    }

                }
            }
        }
        catch (Exception ex)
        {
            // Any failure, including the thread abort that Response.End raises, is only traced;
            // unlike the view handler, nothing is shown to the user.
            System.Diagnostics.Trace.TraceError(ex.ToString());
            
        }
    }
    /// <summary>
    /// Passes only when strFromdate parses and falls on a Monday no later than today. If parsing
    /// throws, IsValid stays false from the first statement.
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        e.IsValid = false;
        try
        {
            DateTime dt = Convert.ToDateTime(DateTime.Today.Date);
            // Parsed with the current thread culture, from the string already converted in
            // Page_Load.
            DateTime txtDate = DateTime.Parse(strFromdate);

            System.TimeSpan diff = txtDate.Subtract(dt);
            int i = diff.Days;


            // Example: with today Wednesday the 10th, Monday the 8th gives i = -2 and passes.
            // Monday the 15th gives i = 5 and fails with the future-date message, while a past
            // Tuesday fails with the Monday message.
            e.IsValid = (i <= 0 && txtDate.DayOfWeek == DayOfWeek.Monday);
            if (!e.IsValid)
            {
                Message(i > 0 ? "Enter Valid From Date" : "Select Monday in From Date");

            }


        }
        catch
        {
            Message("Enter Valid From Date");
        }
    }

    /// <summary>
    /// Only the weekday is enforced here; a future Saturday passes.
    /// </summary>
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
        e.IsValid = false;
        try
        {
            DateTime dt = Convert.ToDateTime(DateTime.Today.Date);
            DateTime txtDate = DateTime.Parse(strTodate);

            System.TimeSpan diff = txtDate.Subtract(dt);
            int i = diff.Days;

            e.IsValid = (txtDate.DayOfWeek == DayOfWeek.Saturday);
            if (!e.IsValid)
            {
                // i picks the text only: a future non-Saturday gets the invalid-date message, and
                // a past or current non-Saturday gets the Saturday message.
                Message(i > 0 ? "Enter Valid To Date" : "Select Saturday in To Date");
            }


        }
        catch
        {
            Message("Enter Valid To Date");
        }
    }

    /// <summary>
    /// Limits the span to five weeks, matching the five weekly column blocks of the export. These
    /// locals hide the dtFrom and dtTo fields, so the fields are left unchanged.
    /// </summary>
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        e.IsValid = false;
        try
        {
            DateTime dtTo = DateTime.Parse(strTodate);
            DateTime dtFrom = DateTime.Parse(strFromdate);
            System.TimeSpan diff = dtTo.Subtract(dtFrom);
            // Adding 2 to a Monday-to-Saturday difference gives a whole multiple of 7. Monday to
            // the Saturday of the same week gives 5 + 2 = 7, which is one week.
            int i = diff.Days + 2;

            // Integer division. Monday to the Saturday four weeks later gives 33 + 2 = 35, which
            // is 5 weeks and passes; one more week gives 42 / 7 = 6 and fails.
            e.IsValid = (i / 7) <= 5;

            if (!e.IsValid)
            {
                Message("Select any saturday with in the month duration");
            }
        }
        catch
        {
            Message("Enter Valid Date");
        }
    }
    /// <summary>
    /// Called only on first load; the drop-down lists keep their items through view state on
    /// postbacks.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        // Bind Employee Catagory Type

        DataSet dt = new DataSet();
        // An empty string is passed as the filter; a list is bound only when the first table has
        // rows. The click handlers treat a selected value of 0 as no filter.
        dt = objEmployee.SelectCategoryDetailsEmployee("");

        if (dt != null)
        {
            if (dt.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = dt;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            // Disposing after DataBind is possible because binding has already copied the rows
            // into list items.
            dt.Dispose();
        }


        DataSet dt1 = new DataSet();
        dt1 = objEmployee.SelectTypeDetailsEmployee("");

        if (dt1 != null)
        {
            if (dt1.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = dt1;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            dt1.Dispose();
        }

    }

    //BIND SHIFT

    public void fillShift()
    {
        // The shift list is filtered by the session's user group and level rights.
        ShiftEvenData objshift = new ShiftEvenData();
        DataSet dtShift = new DataSet();


        dtShift = objshift.SelectShift(Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), 0);



        if (dtShift.Tables[0].Rows.Count > 0)
        {
            ddlShift.DataSource = dtShift;
            ddlShift.DataTextField = "Shift_Name";
            ddlShift.DataValueField = "Shift_Id";
            ddlShift.DataBind();
        }

        // "All" with value 0 is always inserted at index 0, even when no shifts were bound.
        ListItem item = new System.Web.UI.WebControls.ListItem();
        item.Value = "0";
        item.Text = "All";
        ddlShift.Items.Insert(0, item);
    }

    /// <summary>
    /// Runs on every request, because label text set here is what the page renders with the active
    /// language.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        // The non-breaking spaces pad the localized caption inside the link button.
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblWeeklyWorkHours.Text = "Streamline & Cumulative Work Hours Deviation Report";
        lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        
    }

    /// <summary>
    /// The page id 161 is the same id passed to the menu in Page_Load.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(161, System.Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // A null viewPrv counts as allowed, the same as 1; any other value hides the view
            // button, and with it export.
            if ((ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value) || System.Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                btn_View.Visible = true;
            }
            else
            {
                btn_View.Visible = false;
            }
            return;
        }
        else
        {
            // No rights row means no access to this page, so the user is sent to the reports
            // landing page.
            Response.Redirect("ReportsLandingPage.aspx");
        }


    }

    /// <summary>
    /// Both are reassigned in every Page_Load and used by LoadStrings and the export's no-record
    /// alert.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    string gstrDateFormat;
    /// <summary>
    /// Both hold the dates in the converted form from Page_Load; the validators parse them and the
    /// handlers copy them into dtFrom and dtTo.
    /// </summary>
    string strFromdate;
    string strTodate;
    /// <summary>
    /// Set in every Page_Load from the user group; 1 or more selects the own-employee path in both
    /// handlers.
    /// </summary>
    int intIndividualUser;

    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    cls_Common objCommon = new cls_Common();

    /// <summary>
    /// Empty until a handler copies a non-blank date in; a blank date box leaves them empty in the
    /// viewer URL and in the query.
    /// </summary>
    string dtFrom = "";
    string dtTo = "";
    string EmployeeId = "";
    string gStrLevel = string.Empty;
    string ParenetLevelid = string.Empty;
}
