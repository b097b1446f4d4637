/*
 * Builds an Excel .xls download from report rows held in session, using the NPOI HSSF object
 * model. Page_Load calls ExportExcel once on a non-postback request and passes the session DataSet
 * plus the FromDate, Todate and ReportName query values. ExportExcel may first load a one-line
 * organisation header through GetReports. A switch on the report name then writes one data sheet,
 * and for two report families an extra Legends sheet, as title rows, column headers and data rows.
 * Inside each case, the row cursor i and the previous grouping key drive the serial numbers and
 * the per-employee subtotal rows. The finished workbook is serialised to memory and streamed as an
 * attachment before the response ends.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessAccessLayer;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using BorderStyle = NPOI.SS.UserModel.BorderStyle;


public partial class ExportReportData : System.Web.UI.Page
{
    /// <summary>
    /// Loads the report header text shown in the first title row of each sheet.
    /// </summary>
    GetReports rptEmp = new GetReports();
    cls_Common objCommon = new cls_Common();
    /// <summary>
    /// Output file name for the Content-Disposition header. Each case assigns it, some before
    /// building their sheet and some after, and only the save block at the end of ExportExcel reads
    /// it. A new case must therefore assign it before its break.
    /// </summary>
    private string saveAsFileName;

    /// <summary>
    /// Empty handler. Nothing is prepared before Page_Load, and all the work happens in
    /// ExportExcel.
    /// </summary>
    protected void Page_Init(object sender, EventArgs e)
    {


    }

    /// <summary>
    /// Builds the spreadsheet only on the first request. A postback to this page writes nothing.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The report rows come from the session, and the dates and report name come from the query
        // string. The session entry must hold a DataSet whose first table has the columns that the
        // chosen report's case reads.
        if (!IsPostBack)
        {
            //This function used for exporting the report data to Excel
            ExportExcel((DataSet)Session["ExportReportData"], Convert.ToString(Request.QueryString["FromDate"]), Convert.ToString(Request.QueryString["Todate"]), Convert.ToString(Request.QueryString["ReportName"]));
        }
    }

    /// <summary>
    /// ExportExcel
    /// </summary>
    protected void ExportExcel(DataSet dsEmp, string frmDate, string toDate, string reportName)
    {
        // Starts as an empty table instead of null. Every case can then test dt.Rows.Count before
        // reading dt.Rows[0][0], even when getHeader is skipped because parentLevelId is 0.
        DataTable dt = new DataTable();
        // i is the next row index to write on the current sheet. Every CreateRow(i) must be
        // followed by i++ before the next row, or the next CreateRow replaces that row.
        int i = 0;
        //Get Report Header
        if (Convert.ToInt16(Session["parentLevelId"]) != 0)
        {
            // dt stays empty when parentLevelId is 0, so every case then skips the header row and
            // the date title lands on row 0.
            dt = rptEmp.getHeader(Convert.ToInt16(Session["parentLevelId"]));
        }

        // HSSFWorkbook writes the binary .xls format. That matches the application/vnd.ms-excel
        // content type and the .xls names set by each case. The format holds at most 65,536 rows
        // and 256 columns per sheet, which bounds how far the row cursor i can go on one sheet.
        HSSFWorkbook hssfworkbook = new HSSFWorkbook();
        // hsheet and hrow are assigned by whichever case runs. After each CreateRow, hrow refers
        // to the row at index i, and cells are added to that row until the cursor moves on and a
        // new row is created.
        ISheet hsheet;
        IRow hrow;
        // Only one case runs per request, so each workbook gets the single set of fonts and styles
        // that its case creates. No style is shared between report types.
        HSSFFont hfont;
        // Bordered bold maroon style for column headers. It is also used for the Leave and
        // OverTime summary rows written between employees, and for the Monthly Attendance legend
        // entries.
        HSSFCellStyle headCsFont;
        // Plain bordered style for data cells. Several cases first assign a bold version and then
        // replace it with a fresh bordered one, so only the last assignment in a case reaches the
        // cells.
        HSSFCellStyle csFont;

        // Legend sheet, added after the data sheet by the MonthlyAttendance/AttendanceSummary case
        // and by the Leave case only.
        ISheet hlsheet;
        // Holds the grouping key of the previous data row. Empty means no row has been written
        // yet. A change of value marks the first row of a new employee.
        string MyArray = string.Empty;
        // Used only as a row counter for the Legends sheet. Its length is the next legend row
        // index, and each appended "-" moves down one row.
        string SAry = string.Empty;
        // Serial number for reports that number employees from 1. It is incremented before use, so
        // the first employee gets 1.
        int SlNo = 0;
        // Serial number for reports that print it before incrementing. It starts at 1, so a value
        // above 1 means at least one employee has already been written. That is what triggers the
        // previous employee's total row.
        int SlCount = 1;
        // Current row on the Legends sheet, always created at index SAry.Length so that each entry
        // follows the previous one.
        IRow hlrow;
        // Convert.ToString turns a missing session entry into an empty string instead of null, so
        // the comparison below can run without a null check.
        string strTimeFormat = Convert.ToString(Session["ITimeFormat"]);
        // Format string applied to every parsed time cell in all cases. The tt specifier takes the
        // AM/PM designator from the server's current culture, so the exact text after the time can
        // differ between servers.
        string strTime = string.Empty;
        // Late Entry running sum of LateInMins for the current employee. It is printed and then
        // cleared in each subtotal row.
        double lateTotalIn = 0;
        // Late Entry count of data rows for the current employee. The subtotal text prints it as
        // the number of days.
        int totalCount = 0;

        // Only the exact session value "HH:mm" selects 24-hour output. Anything else, including a
        // missing value, gives a 12-hour clock with AM/PM, for example 14:05 shown as "02:05 PM".
        if (strTimeFormat == "HH:mm")
        {
            // Two-digit 24-hour clock. For example, 09:05 and 21:40 both print with leading zeros
            // and no designator.
            strTime = "HH:mm";
        }
        else
        {
            // Two-digit 12-hour clock. Midnight prints as 12 and not 00, and the designator
            // follows after a space.
            strTime = "hh:mm tt";
        }

        // Centred bold maroon style without borders. Each case assigns it to the organisation
        // header row and the date title row.
        HSSFCellStyle csFontTotal;
        // These TimeSpans only hold a minute total long enough to print it as hours and minutes.
        // OverTime reuses totalSuppWorkMin for all six of its OT columns and its three summary
        // values.
        TimeSpan totalMintotMin;
        TimeSpan totalLateInMin;
        TimeSpan totalEarlyMin;
        TimeSpan totalSuppWorkMin;

        //Monthly atten
        double totalbreakhoursmintot = 0.0;
        // Together with the break total above, these hold one employee's minutes for Monthly
        // Attendance columns 10 to 19, in order: break, lunch, worked, late, early, weekday OT,
        // week-off OT, holiday OT, supposed work and defined work. They are cleared after each
        // total row is printed.
        double totallunchhoursmintot = 0.0;
        double totalHoursWorkedMintot = 0.0;
        double totalLatermintot = 0.0;
        double totalEarmintot = 0.0;
        double totalNormMintot = 0.0;
        double totalOffmintot = 0.0;
        double totalHolmin = 0.0;
        double totalSuppWorkMintot = 0.0;
        double totaldeftotsupperwork = 0.0;
        // Black bold 10-point font. In Monthly Attendance it sets the total rows apart from the
        // maroon header and title rows.
        HSSFFont totalFont;
        HSSFCellStyle totalCSFont;
        // Minute counts are held as long so that integer division gives whole hours and the
        // remainder gives minutes. For example, 95 gives 95 / 60 = 1 and 95 % 60 = 35, which the
        // padding turns into 01:35.
        long hourSuppWork;
        string displaySuppWorkMins;
        long hourDefWork;
        string displayDefWorkMins;
        //Monthly attendance
        string latehrMin;
        // Same hour and minute split as the supposed-work value, applied to the late and early
        // minute columns of Monthly Attendance.
        long hourLatein;
        string earlyhrMin;
        long hourEarlyIn;

        //Early Exit
        double totEarOut = 0.0;
        // Early Exit counterparts of the Late Entry totals. totEarOut sums EarlyOutMins and
        // earlyCount counts the rows for the current employee. Both are cleared after each
        // subtotal.
        int earlyCount = 0;

        //Leave
        double totalNoOfDays = 0.0;

        //Less hours worked
        string sheetName;

        // Each case sets its own sheet, styles and file name. A reportName that matches no case
        // creates no sheet and leaves saveAsFileName unset before the save step runs.
        switch (reportName)
        {
            #region Absentees
            // Absentees groups on the Employee Id column and writes ten columns, with no totals or
            // summary rows.
            case "Absentees":

                // string.Format with no placeholders returns the literal unchanged. Every case
                // sets its file name the same way.
                saveAsFileName = string.Format("Absentees.xls");

                #region For full details
                hsheet = hssfworkbook.CreateSheet("Absent Report");

                // Row 0 is created before it is known whether a header exists. When dt is empty,
                // the date title is written into this same row.
                hrow = hsheet.CreateRow(i);

                // Bold maroon 10-point font shared by the title styles and the column-header style
                // of this case.
                hfont = (HSSFFont)hssfworkbook.CreateFont();
                hfont.Boldweight = (short)FontBoldWeight.Bold;
                hfont.Color = HSSFColor.Maroon.Index;
                hfont.FontHeightInPoints = 10;

                headCsFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                headCsFont.SetFont(hfont);
                // The white solid fill paints the header cells over the default gridlines, so only
                // the thin borders outline them.
                headCsFont.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.White.Index;
                headCsFont.FillPattern = FillPattern.SolidForeground;
                headCsFont.BorderTop = BorderStyle.Thin;
                headCsFont.BorderBottom = BorderStyle.Thin;
                headCsFont.BorderLeft = BorderStyle.Thin;
                headCsFont.BorderRight = BorderStyle.Thin;

                csFontTotal = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                csFontTotal.SetFont(hfont);
                // Centring shows on the merged title rows, because a merged region is drawn with
                // the top-left cell's style across its whole width.
                csFontTotal.Alignment = HorizontalAlignment.Center;

                // Data-cell style with thin borders on all four sides and the default workbook
                // font.
                csFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                csFont.BorderTop = BorderStyle.Thin;
                csFont.BorderBottom = BorderStyle.Thin;
                csFont.BorderLeft = BorderStyle.Thin;
                csFont.BorderRight = BorderStyle.Thin;

                // Only dt.Rows[0][0] from the getHeader result is read. Any further rows or
                // columns in that table are ignored.
                if (dt.Rows.Count > 0)
                {
                    hrow.CreateCell(0).SetCellValue(Convert.ToString(dt.Rows[0][0]));
                    // The merge spans columns 0 to 9, the same columns as the header row below.
                    // Widen both together if a column is added.
                    hsheet.AddMergedRegion(new CellRangeAddress(i, i, 0, 9));
                    // The style goes on cell 0, the top-left cell of the merged range. Excel draws
                    // the merged region with that cell's value and style.
                    hrow.GetCell(0).CellStyle = csFontTotal;
                    // The cursor moves to 1 and a fresh row is created, so the date title lands on
                    // the row right after the header.
                    i++;
                    hrow = hsheet.CreateRow(i);
                }
                // frmDate and toDate are inserted as text without parsing, so they appear in
                // whatever form the query string carried. A missing value leaves that part blank,
                // because string concatenation treats null as empty.
                hrow.CreateCell(0).SetCellValue("Absent Report From - " + Convert.ToString(frmDate) + " -  To - " + Convert.ToString(toDate));
                hrow.GetCell(0).CellStyle = csFontTotal;
                hsheet.AddMergedRegion(new CellRangeAddress(i, i, 0, 9));
                // The cursor moves past the title row. Any merged region already added keeps its
                // row index regardless of later CreateRow calls.
                i++;
                // This row is left empty and only moves i on. The blank row comes from the next
                // increment.
                hrow = hsheet.CreateRow(i);

                //To leave a one row
                i++;
                // Worked rows: with a header, row 0 holds the header, row 1 the date title, row 2
                // is blank, row 3 holds the column headers and data starts at row 4. Without a
                // header, everything moves up one and data starts at row 3. Every case below uses
                // this same opening layout.
                hrow = hsheet.CreateRow(i);

                //Show the column headers
                hrow.CreateCell(0).SetCellValue("Sl.No");
                hrow.CreateCell(1).SetCellValue("Employee ID");
                hrow.CreateCell(2).SetCellValue("Employee Name");
                hrow.CreateCell(3).SetCellValue("Designation");
                hrow.CreateCell(4).SetCellValue("Level Name");
                hrow.CreateCell(5).SetCellValue("Gender");
                hrow.CreateCell(6).SetCellValue("Shift Name");
                hrow.CreateCell(7).SetCellValue("Date");
                hrow.CreateCell(8).SetCellValue("First Session");
                hrow.CreateCell(9).SetCellValue("Second Session");

                // Columns are auto-sized here, while only headers exist, so widths fit the header
                // text and not the data rows.
                for (int col = 0; col <= 9; col++)
                {
                    // Cells 0 to 9 all exist because each was just created above. GetCell returns
                    // null for a cell that was never created, so the loop bound must equal the
                    // last header index.
                    hrow.GetCell(col).CellStyle = headCsFont;
                    // AutoSizeColumn measures the text currently in the column with each cell's
                    // font. Here the bold style is set first, so the header font is the one
                    // measured.
                    hsheet.AutoSizeColumn(col);
                }

                //Row count starts from 3
                i++;
                // Absentees has no subtotals. A new employee only gets the next SlNo, and repeat
                // rows of the same employee get a blank serial cell.
                foreach (DataRow rowSel in dsEmp.Tables[0].Rows)
                {
                    // Absentees never writes summary rows, so each data row of the table maps to
                    // exactly one sheet row starting at the cursor.
                    hrow = hsheet.CreateRow(i);
                    //if it is not multiple row then assign SlNo cell
                    if (MyArray == string.Empty || MyArray != Convert.ToString(rowSel["Employee Id"]))
                    {
                        // Example: ids A, A, B give serials 1, blank, 2. Rows of one employee must
                        // be adjacent. If an id appears again after another employee, it is
                        // treated as new and gets the next serial.
                        SlNo = SlNo + 1;
                        // An int argument binds to the double overload of SetCellValue, so this
                        // serial is a numeric cell. The cases that print SlCount store their
                        // serial as text instead.
                        hrow.CreateCell(0).SetCellValue(SlNo);
                    }
                    else
                    //It is multiple row then dont bind the value
                    {
                        hrow.CreateCell(0).SetCellValue("");
                    }
                    // Every value passes through Convert.ToString, so DBNull becomes an empty
                    // cell, and numbers and dates are stored as text in their default string form.
                    hrow.CreateCell(1).SetCellValue(Convert.ToString(rowSel["Employee Id"]));
                    hrow.CreateCell(2).SetCellValue(Convert.ToString(rowSel["Employee Name"]));
                    hrow.CreateCell(3).SetCellValue(Convert.ToString(rowSel["Designation"]));
                    hrow.CreateCell(4).SetCellValue(Convert.ToString(rowSel["Level Name"]));
                    hrow.CreateCell(5).SetCellValue(Convert.ToString(rowSel["Gender"]));
                    hrow.CreateCell(6).SetCellValue(Convert.ToString(rowSel["Shift_ShortName"]));
                    hrow.CreateCell(7).SetCellValue(Convert.ToString(rowSel["Date"]));
                    hrow.CreateCell(8).SetCellValue(Convert.ToString(rowSel["First Session"]));
                    hrow.CreateCell(9).SetCellValue(Convert.ToString(rowSel["Second Session"]));
                    // Updated only after the row's cells are written, so the comparison at the top
                    // of the next iteration sees this row's id.
                    MyArray = Convert.ToString(rowSel["Employee Id"]);//propying Current cell value to AT position in order to avoide repetation

                    //Adding the format type in cells
                    hrow.GetCell(0).CellStyle = hrow.GetCell(1).CellStyle = hrow.GetCell(2).CellStyle = hrow.GetCell(3).CellStyle = hrow.GetCell(4).CellStyle = hrow.GetCell(5).CellStyle = hrow.GetCell(6).CellStyle = hrow.GetCell(7).CellStyle = hrow.GetCell(8).CellStyle = hrow.GetCell(9).CellStyle = csFont;

                    i++;
                }
                #endregion

                break;
            #endregion

            #region Monthly Attendance
            // Both report names share this layout and the MonthlyAttendance.xls file name.
            case "MonthlyAttendance":
            case "AttendanceSummary":
                saveAsFileName = string.Format("MonthlyAttendance.xls");
                hsheet = hssfworkbook.CreateSheet("Monthly Attendance Report");
                // Gridlines print and the page centres vertically for this report only.
                hsheet.IsPrintGridlines = true;
                hsheet.VerticallyCenter = true;
                hrow = hsheet.CreateRow(i);

                // No height is set on this font, so it keeps the workbook default size, unlike the
                // 10-point fonts of the other cases.
                hfont = (HSSFFont)hssfworkbook.CreateFont();
                hfont.Boldweight = (short)FontBoldWeight.Bold;
                hfont.Color = HSSFColor.Maroon.Index;


                // Unlike the other cases, this header style has borders but no white fill.
                headCsFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                headCsFont.BorderTop = BorderStyle.Thin;
                headCsFont.BorderBottom = BorderStyle.Thin;
                headCsFont.BorderLeft = BorderStyle.Thin;
                headCsFont.BorderRight = BorderStyle.Thin;
                headCsFont.SetFont(hfont);

                csFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                csFont.SetFont(hfont);

                csFontTotal = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                csFontTotal.SetFont(hfont);
                // Centred title style built on the same maroon font. It is used for the header and
                // date rows merged across 22 columns.
                csFontTotal.Alignment = HorizontalAlignment.Center;

                totalFont = (HSSFFont)hssfworkbook.CreateFont();
                totalFont.Boldweight = (short)FontBoldWeight.Bold;
                totalFont.Color = HSSFColor.Black.Index;
                totalFont.FontHeightInPoints = 10;

                // This replaces the bold style created above. Data rows get borders with the
                // default font, and the bold maroon font remains only on headers and titles.
                csFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                csFont.BorderTop = BorderStyle.Thin;
                csFont.BorderBottom = BorderStyle.Thin;
                csFont.BorderLeft = BorderStyle.Thin;
                csFont.BorderRight = BorderStyle.Thin;

                // Style for the Total Hours label and the ten total cells. It combines thin
                // borders with the black bold font.
                totalCSFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                totalCSFont.SetFont(totalFont);
                totalCSFont.BorderTop = BorderStyle.Thin;
                totalCSFont.BorderBottom = BorderStyle.Thin;
                totalCSFont.BorderLeft = BorderStyle.Thin;
                totalCSFont.BorderRight = BorderStyle.Thin;

                //Display Report Level Header to give the org legend
                if (dt.Rows.Count > 0)
                {
                    hrow.CreateCell(0).SetCellValue(Convert.ToString(dt.Rows[0][0]));
                    // The title merges span 22 columns (0 to 21), matching the fixed header set
                    // below.
                    hsheet.AddMergedRegion(new CellRangeAddress(i, i, 0, 21));
                    hrow.GetCell(0).CellStyle = csFontTotal;
                    i++;
                    // With a header present, the date title row below becomes row 1.
                    hrow = hsheet.CreateRow(i);
                }

                //Display report from and to date
                hrow.CreateCell(0).SetCellValue("Monthly Attendance report From - " + Convert.ToString(frmDate) + " To - " + Convert.ToString(toDate));
                hrow.GetCell(0).CellStyle = csFontTotal;
                // The date title merges over the same 22 columns as the header row.
                hsheet.AddMergedRegion(new CellRangeAddress(i, i, 0, 21));
                i++;
                hrow = hsheet.CreateRow(i);

                //To leave a one row
                i++;
                hrow = hsheet.CreateRow(i);

                //Declare Total of various headers
                totalbreakhoursmintot = 0.0;
                // Only three totals are reset here. The others still hold the zero they were
                // declared with, since nothing earlier in the method changes them.
                totallunchhoursmintot = 0.0;
                totalHoursWorkedMintot = 0.0;

                //Fixed Column Headers
                hrow.CreateCell(0).SetCellValue("Sl.No");
                hrow.CreateCell(1).SetCellValue("Level");
                hrow.CreateCell(2).SetCellValue("Employee Id");
                hrow.CreateCell(3).SetCellValue("Employee Name");
                hrow.CreateCell(4).SetCellValue("Designation");
                // The short headers G, SSN, TBH, TLH, HW, SWH and DWH are spelled out on the
                // Legends sheet that is written after the data.
                hrow.CreateCell(5).SetCellValue("G");
                hrow.CreateCell(6).SetCellValue("Date");
                hrow.CreateCell(7).SetCellValue("SSN");
                hrow.CreateCell(8).SetCellValue("In Time");
                hrow.CreateCell(9).SetCellValue("Out Time");
                hrow.CreateCell(10).SetCellValue("TBH");
                hrow.CreateCell(11).SetCellValue("TLH");
                hrow.CreateCell(12).SetCellValue("HW");
                hrow.CreateCell(13).SetCellValue("Late Entry Hrs");
                hrow.CreateCell(14).SetCellValue("Early Exit Hrs");
                hrow.CreateCell(15).SetCellValue("WD-OT Hours");
                hrow.CreateCell(16).SetCellValue("WO-OT Hours");
                hrow.CreateCell(17).SetCellValue("H-OT Hours");
                hrow.CreateCell(18).SetCellValue("SWH");
                hrow.CreateCell(19).SetCellValue("DWH");
                hrow.CreateCell(20).SetCellValue("First Session");
                hrow.CreateCell(21).SetCellValue("Second Session");

                //Bold the fixed column headers
                for (int col = 0; col <= 21; col++)
                {
                    hrow.GetCell(col).CellStyle = headCsFont;
                    hsheet.AutoSizeColumn(col);
                }

                //Row count starts from 3
                i++;
                // The try spans the data loop, the closing total row and the whole Legends sheet.
                // An exception in any row therefore also prevents all of the later parts from
                // being written.
                try
                {
                    //Loop around all the rows of the Dataset
                    foreach (DataRow rowSel in dsEmp.Tables[0].Rows)
                    {
                        //Reset and Add the Total Values if a new employee comes and also
                        //not the first employee
                        if (MyArray == string.Empty || MyArray != Convert.ToString(rowSel["EMPLOYEE_ID"]))
                        {
                            // SlCount is still 1 for the very first employee, so no empty total
                            // row appears above the first data row.
                            if (SlCount > 1)
                            {
                                // The total row takes index i, which pushes the new employee's
                                // first data row down by one.
                                hrow = hsheet.CreateRow(i);
                                // The label sits in column 9, under Out Time, so it reads as a
                                // caption for the totals that start in column 10.
                                hrow.CreateCell(9).SetCellValue("Total Hours:");
                                hrow.GetCell(9).CellStyle = totalCSFont;
                                // Totals are shown as hours:minutes without wrapping at 24. For
                                // example, 1500 minutes shows "25:00", since TotalHours is cast to
                                // int and Minutes is the remainder.
                                totalMintotMin = TimeSpan.FromMinutes(totalbreakhoursmintot);
                                // {0:00} pads each part to at least two digits. TimeSpan.Minutes
                                // is always 0 to 59, and any fractional minutes in the sum are
                                // dropped from the text, because Minutes is a whole-number
                                // component.
                                hrow.CreateCell(10).SetCellValue(string.Format("{0:00}:{1:00}",
                                      (int)totalMintotMin.TotalHours, totalMintotMin.Minutes));
                                hrow.GetCell(10).CellStyle = totalCSFont;
                                // Each total is cleared right after it is printed so the next
                                // employee starts from zero.
                                totalbreakhoursmintot = 0.0;

                                // The lunch total follows the same print-then-clear pattern as
                                // break. The order of the ten blocks matches columns 10 to 19.
                                totalMintotMin = TimeSpan.FromMinutes(totallunchhoursmintot);
                                hrow.CreateCell(11).SetCellValue(string.Format("{0:00}:{1:00}",
                                      (int)totalMintotMin.TotalHours, totalMintotMin.Minutes));
                                hrow.GetCell(11).CellStyle = totalCSFont;
                                totallunchhoursmintot = 0.0;

                                totalMintotMin = TimeSpan.FromMinutes(totalHoursWorkedMintot);
                                hrow.CreateCell(12).SetCellValue(string.Format("{0:00}:{1:00}",
                                      (int)totalMintotMin.TotalHours, totalMintotMin.Minutes));
                                hrow.GetCell(12).CellStyle = totalCSFont;
                                totalHoursWorkedMintot = 0.0;

                                totalMintotMin = TimeSpan.FromMinutes(totalLatermintot);
                                hrow.CreateCell(13).SetCellValue(string.Format("{0:00}:{1:00}",
                                      (int)totalMintotMin.TotalHours, totalMintotMin.Minutes));
                                hrow.GetCell(13).CellStyle = totalCSFont;
                                totalLatermintot = 0.0;

                                totalMintotMin = TimeSpan.FromMinutes(totalEarmintot);
                                hrow.CreateCell(14).SetCellValue(string.Format("{0:00}:{1:00}",
                                      (int)totalMintotMin.TotalHours, totalMintotMin.Minutes));
                                hrow.GetCell(14).CellStyle = totalCSFont;
                                totalEarmintot = 0.0;

                                totalMintotMin = TimeSpan.FromMinutes(totalNormMintot);
                                hrow.CreateCell(15).SetCellValue(string.Format("{0:00}:{1:00}",
                                      (int)totalMintotMin.TotalHours, totalMintotMin.Minutes));
                                hrow.GetCell(15).CellStyle = totalCSFont;
                                totalNormMintot = 0.0;

                                totalMintotMin = TimeSpan.FromMinutes(totalOffmintot);
                                hrow.CreateCell(16).SetCellValue(string.Format("{0:00}:{1:00}",
                                      (int)totalMintotMin.TotalHours, totalMintotMin.Minutes));
                                hrow.GetCell(16).CellStyle = totalCSFont;
                                totalOffmintot = 0.0;

                                totalMintotMin = TimeSpan.FromMinutes(totalHolmin);
                                hrow.CreateCell(17).SetCellValue(string.Format("{0:00}:{1:00}",
                                      (int)totalMintotMin.TotalHours, totalMintotMin.Minutes));
                                hrow.GetCell(17).CellStyle = totalCSFont;
                                totalHolmin = 0.0;

                                totalMintotMin = TimeSpan.FromMinutes(totalSuppWorkMintot);
                                hrow.CreateCell(18).SetCellValue(string.Format("{0:00}:{1:00}",
                                      (int)totalMintotMin.TotalHours, totalMintotMin.Minutes));
                                hrow.GetCell(18).CellStyle = totalCSFont;
                                totalSuppWorkMintot = 0.0;

                                totalMintotMin = TimeSpan.FromMinutes(totaldeftotsupperwork);
                                hrow.CreateCell(19).SetCellValue(string.Format("{0:00}:{1:00}",
                                      (int)totalMintotMin.TotalHours, totalMintotMin.Minutes));
                                hrow.GetCell(19).CellStyle = totalCSFont;
                                totaldeftotsupperwork = 0.0;
                                // Moves past the total row so the new employee's row created next
                                // does not replace it.
                                i++;
                            }

                            hrow = hsheet.CreateRow(i);
                            // The serial is printed before SlCount is incremented. The first
                            // employee shows 1, and SlCount then holds the serial for the next
                            // employee.
                            hrow.CreateCell(0).SetCellValue(Convert.ToString(SlCount));
                            SlCount = SlCount + 1;
                        }
                        else
                        //It is multiple row then dont bind the value and initialize some variable
                        {
                            hrow = hsheet.CreateRow(i);
                            // On a repeat row of the same employee, only the serial cell is
                            // blanked. Every other column is still filled from the row.
                            hrow.CreateCell(0).SetCellValue(string.Empty);
                        }


                        // The Level column is filled from BRANCHNAME and the SSN column from
                        // SHIFT_SHORTNAME. Every named column must exist in the table, or the
                        // DataRow indexer throws ArgumentException.
                        hrow.CreateCell(1).SetCellValue(Convert.ToString(rowSel["BRANCHNAME"]));
                        hrow.CreateCell(2).SetCellValue(Convert.ToString(rowSel["EMPLOYEE_ID"]));
                        hrow.CreateCell(3).SetCellValue(Convert.ToString(rowSel["EMPNAME"]));
                        hrow.CreateCell(4).SetCellValue(Convert.ToString(rowSel["DESIGNATION"]));
                        hrow.CreateCell(5).SetCellValue(Convert.ToString(rowSel["GENDER"]));
                        hrow.CreateCell(6).SetCellValue(Convert.ToString(rowSel["DATE"]));
                        hrow.CreateCell(7).SetCellValue(Convert.ToString(rowSel["SHIFT_SHORTNAME"]));
                        // Blank or "00:00" times are left empty instead of being parsed. Any other
                        // value must parse as a date/time, or Convert.ToDateTime throws. That
                        // exception is caught below and the sheet stops at that row.
                        if (Convert.ToString(rowSel["INTIME"]) == string.Empty || Convert.ToString(rowSel["INTIME"]) == "00:00")
                        {
                            // Writes an empty text cell, not a missing cell. The later style
                            // assignment calls GetCell(8), which would return null if no cell had
                            // been created.
                            hrow.CreateCell(8).SetCellValue(Convert.ToString(""));
                        }
                        else
                        {
                            // Convert.ToDateTime parses with the current culture. A bare time such
                            // as 09:15 parses onto today's date, and the format keeps only the
                            // time part.
                            hrow.CreateCell(8).SetCellValue(Convert.ToDateTime(Convert.ToString(rowSel["INTIME"])).ToString(strTime));
                        }
                        // OUTTIME follows the same blank-or-parse rule as INTIME and fills column
                        // 9.
                        if (Convert.ToString(rowSel["OUTTIME"]) == string.Empty || Convert.ToString(rowSel["OUTTIME"]) == "00:00")
                        {
                            hrow.CreateCell(9).SetCellValue(Convert.ToString(""));
                        }
                        else
                        {
                            hrow.CreateCell(9).SetCellValue(Convert.ToDateTime(Convert.ToString(rowSel["OUTTIME"])).ToString(strTime));
                        }
                        // Break, lunch and worked hours are shown exactly as their text columns
                        // hold them. Their totals come from the separate minute columns, so the
                        // two can differ if the data disagrees.
                        if (Convert.ToString(rowSel["BREAKHOURS"]) == string.Empty || Convert.ToString(rowSel["BREAKHOURS"]) == "00:00")
                        {
                            hrow.CreateCell(10).SetCellValue(Convert.ToString(""));
                        }
                        else
                        {
                            hrow.CreateCell(10).SetCellValue(Convert.ToString(rowSel["BREAKHOURS"]));
                        }
                        // A DBNull minute value adds nothing to the total, while the display
                        // column still shows the text column.
                        if (rowSel["BREAKHOURSMINS"] != DBNull.Value)
                        {
                            totalbreakhoursmintot = totalbreakhoursmintot + Convert.ToDouble(rowSel["BREAKHOURSMINS"]);
                        }
                        if (Convert.ToString(rowSel["LUNCHHOURS"]) == string.Empty || Convert.ToString(rowSel["LUNCHHOURS"]) == "00:00")
                        {
                            hrow.CreateCell(11).SetCellValue(Convert.ToString(""));
                        }
                        else
                        {
                            hrow.CreateCell(11).SetCellValue(Convert.ToString(rowSel["LUNCHHOURS"]));
                        }
                        if (rowSel["LUNCHHOURSMINS"] != DBNull.Value)
                        {
                            totallunchhoursmintot = totallunchhoursmintot + Convert.ToDouble(rowSel["LUNCHHOURSMINS"]);
                        }
                        if (Convert.ToString(rowSel["HRSWORK"]) == string.Empty || Convert.ToString(rowSel["HRSWORK"]) == "00:00")
                        {
                            hrow.CreateCell(12).SetCellValue(Convert.ToString(""));
                        }
                        else
                        {
                            hrow.CreateCell(12).SetCellValue(Convert.ToString(rowSel["HRSWORK"]));
                        }
                        if (rowSel["TOTALMINSWORKED"] != DBNull.Value)
                        {
                            totalHoursWorkedMintot = totalHoursWorkedMintot + Convert.ToDouble(rowSel["TOTALMINSWORKED"]);
                        }

                        // LATEINMIN is read without a null check, so a DBNull there throws. It is
                        // formatted as zero-padded hours:minutes, for example 125 becomes "02:05"
                        // and 600 becomes "10:00". Hours of three digits or more are not padded,
                        // so 6000 becomes "100:00".
                        hourLatein = Convert.ToInt64(rowSel["LATEINMIN"]);
                        totalLatermintot = totalLatermintot + Convert.ToDouble(rowSel["LATEINMIN"]);
                        latehrMin = ((Convert.ToString(hourLatein / 60).Length == 1) ? "0" + Convert.ToString(hourLatein / 60) : Convert.ToString(hourLatein / 60))
                                           + ":" + ((Convert.ToString(hourLatein % 60).Length == 1) ? "0" + Convert.ToString(hourLatein % 60) : Convert.ToString(hourLatein % 60));
                        hourLatein = 0;
                        // A zero late time shows as an empty cell, but it still counts toward the
                        // total, which adds nothing.
                        if (latehrMin == "00:00")
                        {
                            // Writing an empty string keeps a real cell in column 13, so the
                            // styling step at the end of the row can reach it.
                            hrow.CreateCell(13).SetCellValue(Convert.ToString(""));
                        }
                        else
                        {
                            hrow.CreateCell(13).SetCellValue(Convert.ToString(latehrMin));
                        }

                        // EARLYOUTMIN goes through the same conversion and blank-on-zero rule as
                        // LATEINMIN. Like LATEINMIN, it is read without a DBNull check.
                        hourEarlyIn = Convert.ToInt64(rowSel["EARLYOUTMIN"]);
                        totalEarmintot = totalEarmintot + Convert.ToDouble(rowSel["EARLYOUTMIN"]);
                        earlyhrMin = ((Convert.ToString(hourEarlyIn / 60).Length == 1) ? "0" + Convert.ToString(hourEarlyIn / 60) : Convert.ToString(hourEarlyIn / 60))
                                           + ":" + ((Convert.ToString(hourEarlyIn % 60).Length == 1) ? "0" + Convert.ToString(hourEarlyIn % 60) : Convert.ToString(hourEarlyIn % 60));
                        hourEarlyIn = 0;
                        if (earlyhrMin == "00:00")
                        {
                            hrow.CreateCell(14).SetCellValue(Convert.ToString(""));
                        }
                        else
                        {
                            hrow.CreateCell(14).SetCellValue(Convert.ToString(earlyhrMin));
                        }


                        // Overtime text columns are blanked only on the exact string "00:00". The
                        // minute columns NORMOTMIN, OFFOTMIN and HOLOTMIN are summed without a
                        // null check.
                        if (Convert.ToString(rowSel["NORMOT"]) == "00:00")
                        {
                            hrow.CreateCell(15).SetCellValue(Convert.ToString(""));
                        }
                        else
                        {
                            hrow.CreateCell(15).SetCellValue(Convert.ToString(rowSel["NORMOT"]));
                        }
                        // Example: two rows with NORMOTMIN 45 and 30 give a weekday OT total of 75
                        // minutes, printed as 01:15 in the total row.
                        totalNormMintot = totalNormMintot + Convert.ToDouble(rowSel["NORMOTMIN"]);

                        if (Convert.ToString(rowSel["OFFOT"]) == "00:00")
                        {
                            hrow.CreateCell(16).SetCellValue(Convert.ToString(""));
                        }
                        else
                        {
                            // Week-off OT follows the same text-display and minute-sum rule as
                            // weekday OT and fills column 16.
                            hrow.CreateCell(16).SetCellValue(Convert.ToString(rowSel["OFFOT"]));
                        }
                        totalOffmintot = totalOffmintot + Convert.ToDouble(rowSel["OFFOTMIN"]);

                        if (Convert.ToString(rowSel["HOLOT"]) == "00:00")
                        {
                            hrow.CreateCell(17).SetCellValue(Convert.ToString(""));
                        }
                        else
                        {
                            hrow.CreateCell(17).SetCellValue(Convert.ToString(rowSel["HOLOT"]));
                        }
                        totalHolmin = totalHolmin + Convert.ToDouble(rowSel["HOLOTMIN"]);

                        // A null supposed-work value shows as "00:00" instead of blank, unlike the
                        // late and early columns.
                        if (rowSel["TOTSUPWORKHRS"] != DBNull.Value)
                        {
                            // The total and the display both come from TOTSUPWORKHRS, read as
                            // minutes. For example, 480 shows as 08:00 and adds 480 to the
                            // supposed-work total.
                            totalSuppWorkMintot = totalSuppWorkMintot + Convert.ToDouble(rowSel["TOTSUPWORKHRS"]);
                            hourSuppWork = Convert.ToInt64(rowSel["TOTSUPWORKHRS"]);
                            displaySuppWorkMins = ((Convert.ToString(hourSuppWork / 60).Length == 1) ? "0" + Convert.ToString(hourSuppWork / 60) : Convert.ToString(hourSuppWork / 60))
                                               + ":" + ((Convert.ToString(hourSuppWork % 60).Length == 1) ? "0" + Convert.ToString(hourSuppWork % 60) : Convert.ToString(hourSuppWork % 60));
                            hourSuppWork = 0;
                        }
                        else
                        {
                            // Without a value, the cell shows 00:00 and the total is unchanged.
                            displaySuppWorkMins = "00:00";
                        }
                        hrow.CreateCell(18).SetCellValue(Convert.ToString(displaySuppWorkMins));
                        // TOTDEFWORKHRS follows the same rule: it is summed and shown as
                        // hours:minutes when present, and shown as 00:00 when DBNull.
                        if (rowSel["TOTDEFWORKHRS"] != DBNull.Value)
                        {
                            totaldeftotsupperwork = totaldeftotsupperwork + Convert.ToDouble(rowSel["TOTDEFWORKHRS"]);
                            hourDefWork = Convert.ToInt64(rowSel["TOTDEFWORKHRS"]);
                            displayDefWorkMins = ((Convert.ToString(hourDefWork / 60).Length == 1) ? "0" + Convert.ToString(hourDefWork / 60) : Convert.ToString(hourDefWork / 60))
                                               + ":" + ((Convert.ToString(hourDefWork % 60).Length == 1) ? "0" + Convert.ToString(hourDefWork % 60) : Convert.ToString(hourDefWork % 60));
                            hourDefWork = 0;
                        }
                        else
                        {
                            displayDefWorkMins = "00:00";
                        }
                        hrow.CreateCell(19).SetCellValue(Convert.ToString(displayDefWorkMins));
                        // Session columns are copied as text with no blank or parse handling.
                        hrow.CreateCell(20).SetCellValue(Convert.ToString(rowSel["FIRSTSESSION"]));
                        hrow.CreateCell(21).SetCellValue(Convert.ToString(rowSel["SECONDSESSION"]));

                        // Stored after the row is written, so the next row compares against this
                        // employee.
                        MyArray = Convert.ToString(rowSel["EMPLOYEE_ID"]);//propying Current cell value to AT position in order to avoide repetation
                        //Adding the format type in cells
                        hrow.GetCell(0).CellStyle = hrow.GetCell(1).CellStyle = hrow.GetCell(2).CellStyle = hrow.GetCell(3).CellStyle
                            = hrow.GetCell(4).CellStyle = hrow.GetCell(5).CellStyle = hrow.GetCell(6).CellStyle = hrow.GetCell(7).CellStyle
                            = hrow.GetCell(8).CellStyle = hrow.GetCell(9).CellStyle = hrow.GetCell(10).CellStyle = hrow.GetCell(11).CellStyle
                            = hrow.GetCell(12).CellStyle = hrow.GetCell(13).CellStyle = hrow.GetCell(14).CellStyle = hrow.GetCell(15).CellStyle
                            = hrow.GetCell(16).CellStyle = hrow.GetCell(17).CellStyle = hrow.GetCell(18).CellStyle = hrow.GetCell(19).CellStyle
                            = hrow.GetCell(20).CellStyle = hrow.GetCell(21).CellStyle = csFont;

                        i++;
                    }
                    // Closing total row for the last employee. With an empty table this still
                    // writes a total row of all "00:00" directly under the headers.
                    hrow = hsheet.CreateRow(i);
                    // Uses the same cells and styles as the total row written between employees.
                    // The cursor is not advanced afterwards, because nothing else is written to
                    // this sheet.
                    hrow.CreateCell(9).SetCellValue("Total Hours:");
                    hrow.GetCell(9).CellStyle = totalCSFont;
                    // The sums still hold the last employee's minutes, since they were last
                    // cleared when that employee's first row started.
                    totalMintotMin = TimeSpan.FromMinutes(totalbreakhoursmintot);
                    hrow.CreateCell(10).SetCellValue(string.Format("{0:00}:{1:00}",
                          (int)totalMintotMin.TotalHours, totalMintotMin.Minutes));
                    hrow.GetCell(10).CellStyle = totalCSFont;
                    totalbreakhoursmintot = 0.0;

                    totalMintotMin = TimeSpan.FromMinutes(totallunchhoursmintot);
                    hrow.CreateCell(11).SetCellValue(string.Format("{0:00}:{1:00}",
                          (int)totalMintotMin.TotalHours, totalMintotMin.Minutes));
                    hrow.GetCell(11).CellStyle = totalCSFont;
                    totallunchhoursmintot = 0.0;

                    totalMintotMin = TimeSpan.FromMinutes(totalHoursWorkedMintot);
                    hrow.CreateCell(12).SetCellValue(string.Format("{0:00}:{1:00}",
                          (int)totalMintotMin.TotalHours, totalMintotMin.Minutes));
                    hrow.GetCell(12).CellStyle = totalCSFont;
                    totalHoursWorkedMintot = 0.0;

                    totalMintotMin = TimeSpan.FromMinutes(totalLatermintot);
                    hrow.CreateCell(13).SetCellValue(string.Format("{0:00}:{1:00}",
                          (int)totalMintotMin.TotalHours, totalMintotMin.Minutes));
                    hrow.GetCell(13).CellStyle = totalCSFont;
                    totalLatermintot = 0.0;

                    totalMintotMin = TimeSpan.FromMinutes(totalEarmintot);
                    hrow.CreateCell(14).SetCellValue(string.Format("{0:00}:{1:00}",
                          (int)totalMintotMin.TotalHours, totalMintotMin.Minutes));
                    hrow.GetCell(14).CellStyle = totalCSFont;
                    totalEarmintot = 0.0;

                    totalMintotMin = TimeSpan.FromMinutes(totalNormMintot);
                    hrow.CreateCell(15).SetCellValue(string.Format("{0:00}:{1:00}",
                          (int)totalMintotMin.TotalHours, totalMintotMin.Minutes));
                    hrow.GetCell(15).CellStyle = totalCSFont;
                    totalNormMintot = 0.0;

                    totalMintotMin = TimeSpan.FromMinutes(totalOffmintot);
                    hrow.CreateCell(16).SetCellValue(string.Format("{0:00}:{1:00}",
                          (int)totalMintotMin.TotalHours, totalMintotMin.Minutes));
                    hrow.GetCell(16).CellStyle = totalCSFont;
                    totalOffmintot = 0.0;

                    totalMintotMin = TimeSpan.FromMinutes(totalHolmin);
                    hrow.CreateCell(17).SetCellValue(string.Format("{0:00}:{1:00}",
                          (int)totalMintotMin.TotalHours, totalMintotMin.Minutes));
                    hrow.GetCell(17).CellStyle = totalCSFont;
                    totalHolmin = 0.0;

                    totalMintotMin = TimeSpan.FromMinutes(totalSuppWorkMintot);
                    hrow.CreateCell(18).SetCellValue(string.Format("{0:00}:{1:00}",
                          (int)totalMintotMin.TotalHours, totalMintotMin.Minutes));
                    hrow.GetCell(18).CellStyle = totalCSFont;
                    totalSuppWorkMintot = 0.0;

                    totalMintotMin = TimeSpan.FromMinutes(totaldeftotsupperwork);
                    hrow.CreateCell(19).SetCellValue(string.Format("{0:00}:{1:00}",
                          (int)totalMintotMin.TotalHours, totalMintotMin.Minutes));
                    hrow.GetCell(19).CellStyle = totalCSFont;
                    totaldeftotsupperwork = 0.0;

                    //Create a new sheet for legends
                    hlsheet = hssfworkbook.CreateSheet("Legends");
                    hlsheet.IsPrintGridlines = true;
                    // Gridline printing and vertical centring match the settings of the data
                    // sheet.
                    hlsheet.VerticallyCenter = true;

                    // SAry starts empty here, so the first legend entry goes on row 0.
                    hlrow = hlsheet.CreateRow(SAry.Length);
                    // Column 0 gets an empty cell and the text starts in column 1, so each legend
                    // entry is indented by one column.
                    hlrow.CreateCell(0).SetCellValue("");
                    hlrow.CreateCell(1).SetCellValue("G : Gender");
                    // Each legend merges columns 1 to 5 of its own row, which gives the text room
                    // without widening column 1.
                    hlsheet.AddMergedRegion(new CellRangeAddress(SAry.Length, SAry.Length, 1, 5));

                    // Legend cells reuse the bordered bold maroon header style of the main sheet.
                    hlrow.GetCell(1).CellStyle = headCsFont;

                    // Appending one character makes SAry.Length one larger, so the next CreateRow
                    // lands on the following row. Trace: G on row 0, SSN on 1, TBH on 2, and so on
                    // to the # entry on row 11.
                    SAry = SAry + "-";

                    hlrow = hlsheet.CreateRow(SAry.Length);
                    hlrow.CreateCell(0).SetCellValue("");
                    hlrow.CreateCell(1).SetCellValue("SSN : Shift Short Name");
                    hlsheet.AddMergedRegion(new CellRangeAddress(SAry.Length, SAry.Length, 1, 5));
                    hlrow.GetCell(1).CellStyle = headCsFont;

                    SAry = SAry + "-";

                    hlrow = hlsheet.CreateRow(SAry.Length);
                    hlrow.CreateCell(0).SetCellValue("");
                    hlrow.CreateCell(1).SetCellValue("TBH : Total Break Hours");
                    hlsheet.AddMergedRegion(new CellRangeAddress(SAry.Length, SAry.Length, 1, 5));
                    hlrow.GetCell(1).CellStyle = headCsFont;

                    SAry = SAry + "-";

                    hlrow = hlsheet.CreateRow(SAry.Length);
                    hlrow.CreateCell(0).SetCellValue("");
                    hlrow.CreateCell(1).SetCellValue("TLH : Total Lunch Hours");
                    hlsheet.AddMergedRegion(new CellRangeAddress(SAry.Length, SAry.Length, 1, 5));
                    hlrow.GetCell(1).CellStyle = headCsFont;

                    SAry = SAry + "-";

                    hlrow = hlsheet.CreateRow(SAry.Length);
                    hlrow.CreateCell(0).SetCellValue("");
                    hlrow.CreateCell(1).SetCellValue("HW : Hours Worked");
                    hlsheet.AddMergedRegion(new CellRangeAddress(SAry.Length, SAry.Length, 1, 5));
                    hlrow.GetCell(1).CellStyle = headCsFont;

                    SAry = SAry + "-";

                    hlrow = hlsheet.CreateRow(SAry.Length);
                    hlrow.CreateCell(0).SetCellValue("");
                    // This second HW entry gives the formula behind the HW column, not a new
                    // abbreviation.
                    hlrow.CreateCell(1).SetCellValue("HW : (Out Time-In Time)-(TBH+TLH)");
                    hlsheet.AddMergedRegion(new CellRangeAddress(SAry.Length, SAry.Length, 1, 5));
                    hlrow.GetCell(1).CellStyle = headCsFont;

                    SAry = SAry + "-";

                    hlrow = hlsheet.CreateRow(SAry.Length);
                    hlrow.CreateCell(0).SetCellValue("");
                    // The three OT legends explain the WD, WO and H prefixes used by headers 15 to
                    // 17 of the data sheet.
                    hlrow.CreateCell(1).SetCellValue("WD-OT Hours : Weekday OT Hours");
                    hlsheet.AddMergedRegion(new CellRangeAddress(SAry.Length, SAry.Length, 1, 5));
                    hlrow.GetCell(1).CellStyle = headCsFont;

                    SAry = SAry + "-";

                    hlrow = hlsheet.CreateRow(SAry.Length);
                    hlrow.CreateCell(0).SetCellValue("");
                    hlrow.CreateCell(1).SetCellValue("WO-OT Hours : Weekly Off OT Hours");
                    hlsheet.AddMergedRegion(new CellRangeAddress(SAry.Length, SAry.Length, 1, 5));
                    hlrow.GetCell(1).CellStyle = headCsFont;

                    SAry = SAry + "-";

                    hlrow = hlsheet.CreateRow(SAry.Length);
                    hlrow.CreateCell(0).SetCellValue("");
                    hlrow.CreateCell(1).SetCellValue("H-OT Hours : Holiday OT Hours");
                    hlsheet.AddMergedRegion(new CellRangeAddress(SAry.Length, SAry.Length, 1, 5));
                    hlrow.GetCell(1).CellStyle = headCsFont;

                    SAry = SAry + "-";

                    hlrow = hlsheet.CreateRow(SAry.Length);
                    hlrow.CreateCell(0).SetCellValue("");
                    hlrow.CreateCell(1).SetCellValue("SWH : Supposed Work Hours");
                    hlsheet.AddMergedRegion(new CellRangeAddress(SAry.Length, SAry.Length, 1, 5));
                    hlrow.GetCell(1).CellStyle = headCsFont;

                    SAry = SAry + "-";

                    hlrow = hlsheet.CreateRow(SAry.Length);
                    hlrow.CreateCell(0).SetCellValue("");
                    hlrow.CreateCell(1).SetCellValue("DWH : Defined Work Hours");
                    hlsheet.AddMergedRegion(new CellRangeAddress(SAry.Length, SAry.Length, 1, 5));
                    hlrow.GetCell(1).CellStyle = headCsFont;

                    SAry = SAry + "-";

                    hlrow = hlsheet.CreateRow(SAry.Length);
                    hlrow.CreateCell(0).SetCellValue("");
                    // No code here writes a # into any cell, so such a mark can only arrive inside
                    // the text values of the data set.
                    hlrow.CreateCell(1).SetCellValue("# : Manual Entry");
                    hlsheet.AddMergedRegion(new CellRangeAddress(SAry.Length, SAry.Length, 1, 5));
                    hlrow.GetCell(1).CellStyle = headCsFont;

                    // After this entry, SAry has length 12, one character per legend row.
                    SAry = SAry + "-";
                }
                catch (Exception ex)
                {
                    // Any failure while filling this report is written to the trace log. The
                    // request then ends, so no workbook is sent.
                    System.Diagnostics.Trace.TraceError(ex.ToString());
                    Response.End();
                }

                break;
            #endregion

            #region Late Entry
            // Late Entry groups on CardNo and writes a subtotal of late minutes and a day count
            // after each employee.
            case "LateEntry":

                saveAsFileName = string.Format("LateEntry.xls");
                hsheet = hssfworkbook.CreateSheet("Late Entry Report");

                hrow = hsheet.CreateRow(i);
                hfont = (HSSFFont)hssfworkbook.CreateFont();
                hfont.Boldweight = (short)FontBoldWeight.Bold;
                hfont.Color = HSSFColor.Maroon.Index;
                hfont.FontHeightInPoints = 10;
                headCsFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                headCsFont.SetFont(hfont);
                headCsFont.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.White.Index;
                headCsFont.FillPattern = FillPattern.SolidForeground;
                headCsFont.BorderTop = BorderStyle.Thin;
                headCsFont.BorderBottom = BorderStyle.Thin;
                headCsFont.BorderLeft = BorderStyle.Thin;
                headCsFont.BorderRight = BorderStyle.Thin;

                csFontTotal = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                csFontTotal.SetFont(hfont);
                csFontTotal.Alignment = HorizontalAlignment.Center;

                csFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                csFont.BorderTop = BorderStyle.Thin;
                csFont.BorderBottom = BorderStyle.Thin;
                csFont.BorderLeft = BorderStyle.Thin;
                csFont.BorderRight = BorderStyle.Thin;

                // Same header-row logic as Absentees, with the merge widened to this case's twelve
                // columns.
                if (dt.Rows.Count > 0)
                {
                    hrow.CreateCell(0).SetCellValue(Convert.ToString(dt.Rows[0][0]));
                    // Header and title merges span columns 0 to 11, the twelve columns of the
                    // header row below.
                    hsheet.AddMergedRegion(new CellRangeAddress(i, i, 0, 11));
                    hrow.GetCell(0).CellStyle = csFontTotal;
                    i++;
                    hrow = hsheet.CreateRow(i);
                }
                hrow.CreateCell(0).SetCellValue("Late Entry Report From - " + Convert.ToString(frmDate) + " -  To - " + Convert.ToString(toDate));
                hrow.GetCell(0).CellStyle = csFontTotal;
                hsheet.AddMergedRegion(new CellRangeAddress(i, i, 0, 11));
                i++;
                hrow = hsheet.CreateRow(i);
                //To leave a one row
                i++;
                hrow = hsheet.CreateRow(i);

                hrow.CreateCell(0).SetCellValue("Sl.No");
                hrow.CreateCell(1).SetCellValue("Employee ID");
                hrow.CreateCell(2).SetCellValue("Employee Name");
                hrow.CreateCell(3).SetCellValue("Level");
                hrow.CreateCell(4).SetCellValue("Designation");
                hrow.CreateCell(5).SetCellValue("Gender");
                hrow.CreateCell(6).SetCellValue("Date");
                hrow.CreateCell(7).SetCellValue("Shift Short Name");
                hrow.CreateCell(8).SetCellValue("Shift Start Time");
                hrow.CreateCell(9).SetCellValue("Actual In Time");
                hrow.CreateCell(10).SetCellValue("Late by Hrs");
                hrow.CreateCell(11).SetCellValue("Reason");

                for (int col = 0; col <= 11; col++)
                {
                    hrow.GetCell(col).CellStyle = headCsFont;
                    hsheet.AutoSizeColumn(col);
                }
                i++;
                foreach (DataRow rowSel in dsEmp.Tables[0].Rows)
                {
                    //Display sub totals and reset variable values when a new employee comes
                    if ((MyArray != string.Empty) && (MyArray != Convert.ToString(rowSel["CardNo"])))
                    {
                        // The subtotal uses the row at i, and i++ follows before the new
                        // employee's data row is created. The two rows never share an index.
                        hrow = hsheet.CreateRow(i);
                        // The label sits in column 9 beside its value in column 10, under Late by
                        // Hrs.
                        hrow.CreateCell(9).SetCellValue("Sub Total");
                        // Uses the previous employee's totals, which are still unchanged here.
                        // They are cleared just after this row is written.
                        totalLateInMin = TimeSpan.FromMinutes(lateTotalIn);

                        // Example: rows with 30 and 60 late minutes give "01:30 ( 2 Days )", one
                        // day counted per data row.
                        hrow.CreateCell(10).SetCellValue(string.Format("{0:00}:{1:00}",
                               (int)totalLateInMin.TotalHours, totalLateInMin.Minutes) + " ( " + totalCount + " Days )");


                        // The subtotal row between employees gets no cell styles, unlike the final
                        // subtotal after the loop.
                        hrow.CreateCell(11).SetCellValue("");

                        // Clearing both values here means the current row's minutes, added further
                        // down, start the new employee's totals.
                        lateTotalIn = 0;
                        totalCount = 0;
                        i++;
                    }

                    hrow = hsheet.CreateRow(i);
                    //if it is not multiple row then assign SlNo cell
                    if (MyArray == string.Empty || MyArray != Convert.ToString(rowSel["CardNo"]))
                    {
                        // Numeric serial, as in Absentees. The first row of each CardNo run gets
                        // the next number.
                        SlNo = SlNo + 1;
                        hrow.CreateCell(0).SetCellValue(SlNo);
                    }
                    else
                    //It is multiple row then dont bind the value
                    {
                        hrow.CreateCell(0).SetCellValue("");
                    }
                    // CardNo fills the Employee ID column and is also the grouping key, so rows
                    // are grouped by card number.
                    hrow.CreateCell(1).SetCellValue(Convert.ToString(rowSel["CardNo"]));
                    hrow.CreateCell(2).SetCellValue(Convert.ToString(rowSel["Employee Name"]));
                    hrow.CreateCell(3).SetCellValue(Convert.ToString(rowSel["Level Name"]));
                    hrow.CreateCell(4).SetCellValue(Convert.ToString(rowSel["Designation"]));
                    hrow.CreateCell(5).SetCellValue(Convert.ToString(rowSel["Gender"]));
                    hrow.CreateCell(6).SetCellValue(Convert.ToString(rowSel["Date"]));
                    hrow.CreateCell(7).SetCellValue(Convert.ToString(rowSel["shift_shortName"]));
                    // An empty start time is written as empty text. Any other value is parsed and
                    // reformatted with the session time format.
                    if (Convert.ToString(rowSel["Shift_StartTime"]) == string.Empty)
                    {
                        hrow.CreateCell(8).SetCellValue(Convert.ToString(rowSel["Shift_StartTime"]));
                    }
                    else
                    {
                        hrow.CreateCell(8).SetCellValue(Convert.ToDateTime(Convert.ToString(rowSel["Shift_StartTime"])).ToString(strTime));
                    }

                    // InTime follows the same empty-or-parse rule. This case has no try, so a
                    // non-empty value that cannot be parsed throws out of ExportExcel and no file
                    // is written.
                    if (Convert.ToString(rowSel["InTime"]) == string.Empty)
                    {
                        hrow.CreateCell(9).SetCellValue(Convert.ToString(rowSel["InTime"]));
                    }
                    else
                    {

                        hrow.CreateCell(9).SetCellValue(Convert.ToDateTime(Convert.ToString(rowSel["InTime"])).ToString(strTime));
                    }
                    hrow.CreateCell(10).SetCellValue(Convert.ToString(rowSel["LateBy"]));
                    // Reason text is copied as is and plays no part in the totals.
                    hrow.CreateCell(11).SetCellValue(Convert.ToString(rowSel["Reason"]));

                    // LateInMins is summed without a null check. The LateBy text column is only
                    // displayed.
                    lateTotalIn = lateTotalIn + Convert.ToDouble(rowSel["LateInMins"]);
                    // Counts rows, not distinct dates, so two rows for the same date add 2 to the
                    // Days figure.
                    totalCount++;
                    MyArray = Convert.ToString(rowSel["CardNo"]);//propying Current cell value to AT position in order to avoide repetation
                    //Adding the format type in cells
                    hrow.GetCell(0).CellStyle = hrow.GetCell(1).CellStyle = hrow.GetCell(2).CellStyle = hrow.GetCell(3).CellStyle
                              = hrow.GetCell(4).CellStyle = hrow.GetCell(5).CellStyle = hrow.GetCell(6).CellStyle = hrow.GetCell(7).CellStyle
                              = hrow.GetCell(8).CellStyle = hrow.GetCell(9).CellStyle = hrow.GetCell(10).CellStyle = hrow.GetCell(11).CellStyle
                              = csFont;
                    i++;
                }

                //Sub Total
                hrow = hsheet.CreateRow(i);
                // Final subtotal for the last CardNo, with its three cells styled. With an empty
                // table, it still prints 00:00 ( 0 Days ) right under the headers.
                hrow.CreateCell(9).SetCellValue("Sub Total");
                hrow.GetCell(9).CellStyle = csFont;
                totalLateInMin = TimeSpan.FromMinutes(lateTotalIn);
                hrow.CreateCell(10).SetCellValue(string.Format("{0:00}:{1:00}",
                             (int)totalLateInMin.TotalHours, totalLateInMin.Minutes) + " ( " + totalCount + " Days )");
                hrow.GetCell(10).CellStyle = csFont;
                hrow.CreateCell(11).SetCellValue("");
                hrow.GetCell(11).CellStyle = csFont;
                lateTotalIn = 0;
                totalCount = 0;
                i++;

                break;
            #endregion

            #region Leave
            // Both leave report names share this layout and the Leave.xls file name.
            case "Leave":
            case "Leave_Angler":
                //Make the Leave report in 2 sheets
                //For full details
                hsheet = hssfworkbook.CreateSheet("Leave Report Detailed");

                hrow = hsheet.CreateRow(i);

                hfont = (HSSFFont)hssfworkbook.CreateFont();
                // Same bold maroon 10-point font as the other cases, used for titles, headers and
                // the subtotal rows written between employees.
                hfont.Boldweight = (short)FontBoldWeight.Bold;
                hfont.Color = HSSFColor.Maroon.Index;
                hfont.FontHeightInPoints = 10;

                headCsFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                headCsFont.SetFont(hfont);
                headCsFont.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.White.Index;
                headCsFont.FillPattern = FillPattern.SolidForeground;
                headCsFont.BorderTop = BorderStyle.Thin;
                headCsFont.BorderBottom = BorderStyle.Thin;
                headCsFont.BorderLeft = BorderStyle.Thin;
                headCsFont.BorderRight = BorderStyle.Thin;

                csFontTotal = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                csFontTotal.SetFont(hfont);
                csFontTotal.Alignment = HorizontalAlignment.Center;

                totalFont = (HSSFFont)hssfworkbook.CreateFont();
                totalFont.Boldweight = (short)FontBoldWeight.Bold;
                totalFont.Color = HSSFColor.Black.Index;
                totalFont.FontHeightInPoints = 10;

                totalCSFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                totalCSFont.SetFont(totalFont);

                csFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                csFont.SetFont(hfont);

                // Replaces the bold style just created. Data rows use borders with the default
                // font.
                csFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                csFont.BorderTop = BorderStyle.Thin;
                csFont.BorderBottom = BorderStyle.Thin;
                csFont.BorderLeft = BorderStyle.Thin;
                csFont.BorderRight = BorderStyle.Thin;
                if (dt.Rows.Count > 0)
                {
                    hrow.CreateCell(0).SetCellValue(Convert.ToString(dt.Rows[0][0]));
                    // Merges span columns 0 to 12, the thirteen header columns.
                    hsheet.AddMergedRegion(new CellRangeAddress(i, i, 0, 12));
                    hrow.GetCell(0).CellStyle = csFontTotal;
                    i++;
                    hrow = hsheet.CreateRow(i);
                }
                hrow.CreateCell(0).SetCellValue("Leave Report From - " + Convert.ToString(frmDate) + " To - " + Convert.ToString(toDate));
                hrow.GetCell(0).CellStyle = csFontTotal;
                hsheet.AddMergedRegion(new CellRangeAddress(i, i, 0, 12));
                i++;
                hrow = hsheet.CreateRow(i);

                //To leave a one row
                i++;
                hrow = hsheet.CreateRow(i);

                hrow.CreateCell(0).SetCellValue("Sl.No");
                hrow.CreateCell(1).SetCellValue("Employee Id");
                hrow.CreateCell(2).SetCellValue("Employee Name");
                hrow.CreateCell(3).SetCellValue("Designation");
                hrow.CreateCell(4).SetCellValue("Gender");
                hrow.CreateCell(5).SetCellValue("From Date");
                hrow.CreateCell(6).SetCellValue("To Date");
                hrow.CreateCell(7).SetCellValue("From Session");
                hrow.CreateCell(8).SetCellValue("To Session");
                hrow.CreateCell(9).SetCellValue("No. Of Days");
                hrow.CreateCell(10).SetCellValue("Leave Type");
                hrow.CreateCell(11).SetCellValue("Status");
                hrow.CreateCell(12).SetCellValue("Reason");


                for (int col = 0; col <= 12; col++)
                {
                    hrow.GetCell(col).CellStyle = headCsFont;
                    hsheet.AutoSizeColumn(col);
                }

                i++;
                foreach (DataRow rowSel in dsEmp.Tables[0].Rows)
                {

                    // The row at i is created before the new-employee check and may be created
                    // again at the same index inside it. Row creation only ever targets index i.
                    hrow = hsheet.CreateRow(i);
                    //if it is not multiple row then show the previous employee's sub total and assign SlNo cell
                    if (MyArray == string.Empty || MyArray != Convert.ToString(rowSel["Employee_Id"]))
                    {
                        // SlCount is above 1 only once an employee has been written, so the first
                        // employee has no subtotal above it.
                        if (SlCount > 1)
                        {
                            // Creating the row again at the same index replaces the one made at
                            // the top of the iteration, which is still empty, so the subtotal
                            // starts on a fresh row.
                            hrow = hsheet.CreateRow(i);
                            // Label in column 8 (To Session) and the day total in column 9 (No. Of
                            // Days).
                            hrow.CreateCell(8).SetCellValue("Sub Total :");
                            hrow.GetCell(8).CellStyle = headCsFont;
                            // The subtotal sums NumberOfDays, not the displayed "display" column.
                            // For example, 1.5 and 0.5 days give "2".
                            hrow.CreateCell(9).SetCellValue(Convert.ToString(totalNoOfDays));
                            hrow.GetCell(9).CellStyle = headCsFont;
                            totalNoOfDays = 0.0;
                            // i moves past the subtotal, so the new employee's first row is
                            // created below it.
                            i++;
                        }
                        hrow = hsheet.CreateRow(i);
                        // Text serial, printed before SlCount is incremented, so the first
                        // employee shows 1.
                        hrow.CreateCell(0).SetCellValue(Convert.ToString(SlCount));
                        SlCount = SlCount + 1;
                    }
                    else
                    //It is multiple row then dont bind the value
                    {
                        // On a repeat row, the row made at the top of the loop is kept and only
                        // the serial cell is blanked.
                        hrow.CreateCell(0).SetCellValue(string.Empty);
                    }
                    hrow.CreateCell(1).SetCellValue(Convert.ToString(rowSel["Employee_Id"]));
                    hrow.CreateCell(2).SetCellValue(Convert.ToString(rowSel["empname"]));
                    // Titlename fills the Designation column, and the from and to dates are copied
                    // as text without parsing.
                    hrow.CreateCell(3).SetCellValue(Convert.ToString(rowSel["Titlename"]));
                    hrow.CreateCell(4).SetCellValue(Convert.ToString(rowSel["Gender"]));
                    hrow.CreateCell(5).SetCellValue(Convert.ToString(rowSel["fromDate"]));
                    hrow.CreateCell(6).SetCellValue(Convert.ToString(rowSel["toDate"]));
                    hrow.CreateCell(7).SetCellValue(Convert.ToString(rowSel["Leave_SessionFrom"]));
                    hrow.CreateCell(8).SetCellValue(Convert.ToString(rowSel["Leave_SessionTo"]));
                    hrow.CreateCell(9).SetCellValue(Convert.ToString(rowSel["display"]));
                    hrow.CreateCell(10).SetCellValue(Convert.ToString(rowSel["leavetype"]));
                    hrow.CreateCell(11).SetCellValue(Convert.ToString(rowSel["Status"]));
                    hrow.CreateCell(12).SetCellValue(Convert.ToString(rowSel["Reason"]));

                    // NumberOfDays is read without a null check, and fractional values such as
                    // half-day sessions add as they are.
                    totalNoOfDays = totalNoOfDays + Convert.ToDouble(rowSel["NumberOfDays"]);

                    MyArray = Convert.ToString(rowSel["Employee_Id"]);//propying Current cell value to AT position in order to avoide repetation
                    //Adding the format type in cells
                    hrow.GetCell(0).CellStyle = hrow.GetCell(1).CellStyle = hrow.GetCell(2).CellStyle = hrow.GetCell(3).CellStyle
                              = hrow.GetCell(4).CellStyle = hrow.GetCell(5).CellStyle = hrow.GetCell(6).CellStyle = hrow.GetCell(7).CellStyle
                              = hrow.GetCell(8).CellStyle = hrow.GetCell(9).CellStyle = hrow.GetCell(10).CellStyle = hrow.GetCell(11).CellStyle
                              = hrow.GetCell(12).CellStyle = csFont;
                    i++;
                }

                #region SubTotal

                // Subtotal for the last employee, written with the plain bordered style instead of
                // the header style used between employees.
                hrow = hsheet.CreateRow(i);
                hrow.CreateCell(8).SetCellValue("Sub Total :");
                hrow.GetCell(8).CellStyle = csFont;
                // Convert.ToString on a double gives its shortest form, so 2.0 prints as 2 and 2.5
                // prints as 2.5.
                hrow.CreateCell(9).SetCellValue(Convert.ToString(totalNoOfDays));
                hrow.GetCell(9).CellStyle = csFont;
                // No i++ follows, because the Legends sheet is the only thing written after this
                // row.
                totalNoOfDays = 0.0;

                // Leave adds its own Legends sheet, with three entries instead of the twelve in
                // Monthly Attendance.
                hlsheet = hssfworkbook.CreateSheet("Legends");
                hlsheet.IsPrintGridlines = true;
                hlsheet.VerticallyCenter = true;
                // SAry is still empty here, since the only other code that appends to it belongs
                // to a different case. The first entry therefore goes on row 0.
                hlrow = hlsheet.CreateRow(SAry.Length);
                hlrow.CreateCell(0).SetCellValue("");
                // The doubled backslash is a C# escape, so the cell shows a single backslash
                // between the two words.
                hlrow.CreateCell(1).SetCellValue("B- Before Weekly off \\ Holiday");
                hlsheet.AddMergedRegion(new CellRangeAddress(SAry.Length, SAry.Length, 1, 5));
                // Leave legends use the plain bordered data style, not the bold header style used
                // by the Monthly Attendance legends.
                hlrow.GetCell(1).CellStyle = csFont;
                SAry = SAry + "-";
                hlrow = hlsheet.CreateRow(SAry.Length);
                hlrow.CreateCell(0).SetCellValue("");
                hlrow.CreateCell(1).SetCellValue("A- After Weekly off \\ Holiday");
                hlsheet.AddMergedRegion(new CellRangeAddress(SAry.Length, SAry.Length, 1, 5));
                hlrow.GetCell(1).CellStyle = csFont;
                SAry = SAry + "-";
                hlrow = hlsheet.CreateRow(SAry.Length);
                hlrow.CreateCell(0).SetCellValue("");
                hlrow.CreateCell(1).SetCellValue("I-Intervening Weekly off \\ Holiday");
                hlsheet.AddMergedRegion(new CellRangeAddress(SAry.Length, SAry.Length, 1, 5));
                hlrow.GetCell(1).CellStyle = csFont;
                // SAry ends with length 3 after the three entries.
                SAry = SAry + "-";

                #endregion

                // Assigned only after both sheets are built, unlike the cases that set the name at
                // their start.
                saveAsFileName = string.Format("Leave.xls");

                break;
            #endregion

            #region Punctuality
            // Punctuality numbers employees but has no subtotals or totals.
            case "Punctuality":
                saveAsFileName = string.Format("Punctuality.xls");

                #region For full details
                hsheet = hssfworkbook.CreateSheet("Punctuality report");
                // Gridline printing and vertical centring match the Monthly Attendance sheet
                // setup.
                hsheet.IsPrintGridlines = true;
                hsheet.VerticallyCenter = true;
                hrow = hsheet.CreateRow(i);

                hfont = (HSSFFont)hssfworkbook.CreateFont();
                hfont.Boldweight = (short)FontBoldWeight.Bold;
                hfont.Color = HSSFColor.Maroon.Index;
                hfont.FontHeightInPoints = 10;
                headCsFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                headCsFont.SetFont(hfont);
                headCsFont.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.White.Index;
                headCsFont.FillPattern = FillPattern.SolidForeground;
                headCsFont.BorderTop = BorderStyle.Thin;
                headCsFont.BorderBottom = BorderStyle.Thin;
                headCsFont.BorderLeft = BorderStyle.Thin;
                headCsFont.BorderRight = BorderStyle.Thin;

                csFontTotal = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                csFontTotal.SetFont(hfont);
                csFontTotal.Alignment = HorizontalAlignment.Center;

                csFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                csFont.SetFont(hfont);

                csFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                csFont.BorderTop = BorderStyle.Thin;
                csFont.BorderBottom = BorderStyle.Thin;
                csFont.BorderLeft = BorderStyle.Thin;
                csFont.BorderRight = BorderStyle.Thin;
                if (dt.Rows.Count > 0)
                {
                    hrow.CreateCell(0).SetCellValue(Convert.ToString(dt.Rows[0][0]));
                    // Merges span columns 0 to 8, the nine header columns.
                    hsheet.AddMergedRegion(new CellRangeAddress(i, i, 0, 8));
                    hrow.GetCell(0).CellStyle = csFontTotal;
                    i++;
                    hrow = hsheet.CreateRow(i);
                }
                hrow.CreateCell(0).SetCellValue("Punctuality report From - " + Convert.ToString(frmDate) + " - To - " + Convert.ToString(toDate));
                hrow.GetCell(0).CellStyle = csFontTotal;
                hsheet.AddMergedRegion(new CellRangeAddress(i, i, 0, 8));
                i++;
                hrow = hsheet.CreateRow(i);

                //To leave a one row
                i++;
                hrow = hsheet.CreateRow(i);

                hrow.CreateCell(0).SetCellValue("Sl.No");
                hrow.CreateCell(1).SetCellValue("Employee Id");
                hrow.CreateCell(2).SetCellValue("Employee Name");
                hrow.CreateCell(3).SetCellValue("Level Name");
                hrow.CreateCell(4).SetCellValue("Gender");
                hrow.CreateCell(5).SetCellValue("Shift Shortname");
                hrow.CreateCell(6).SetCellValue("Date");
                hrow.CreateCell(7).SetCellValue("Actual InTime");
                hrow.CreateCell(8).SetCellValue("Allocated Shift InTime");

                for (int col = 0; col <= 8; col++)
                {
                    // Here the column is sized before the header style is applied, so the width is
                    // measured with the cell's default font rather than the bold one.
                    hsheet.AutoSizeColumn(col);
                    hrow.GetCell(col).CellStyle = headCsFont;
                }

                i++;
                foreach (DataRow rowSel in dsEmp.Tables[0].Rows)
                {

                    hrow = hsheet.CreateRow(i);
                    // Fixed row height in twips (1/20 point), so 300 is 15 points.
                    hrow.Height = 300;
                    //if it is not multiple row then assign SlNo cell
                    if (MyArray == string.Empty || MyArray != Convert.ToString(rowSel["Employee_Code_Id"]))
                    {
                        // Numeric serial, grouped on Employee_Code_Id.
                        SlNo = SlNo + 1;
                        hrow.CreateCell(0).SetCellValue(SlNo);
                    }
                    else
                    //It is multiple row then dont bind the value
                    {
                        hrow.CreateCell(0).SetCellValue("");
                    }
                    hrow.CreateCell(1).SetCellValue(Convert.ToString(rowSel["Employee_Code_Id"]));
                    // Only Employee_FirstName appears in the name column.
                    hrow.CreateCell(2).SetCellValue(Convert.ToString(rowSel["Employee_FirstName"]));
                    hrow.CreateCell(3).SetCellValue(Convert.ToString(rowSel["Level Name"]));
                    hrow.CreateCell(4).SetCellValue(Convert.ToString(rowSel["Gender"]));
                    hrow.CreateCell(5).SetCellValue(Convert.ToString(rowSel["Shift_Shortname"]));
                    hrow.CreateCell(6).SetCellValue(Convert.ToString(rowSel["Date"]));

                    if (Convert.ToString(rowSel["InTime"]) == string.Empty)
                    {
                        hrow.CreateCell(7).SetCellValue(Convert.ToString(rowSel["InTime"]));
                    }
                    else
                    {
                        // This case has no try, so a non-empty InTime that Convert.ToDateTime
                        // cannot parse throws out of ExportExcel and no file is sent.
                        hrow.CreateCell(7).SetCellValue(Convert.ToDateTime(Convert.ToString(rowSel["InTime"])).ToString(strTime));
                    }
                    if (Convert.ToString(rowSel["ShiftIn"]) == string.Empty)
                    {
                        hrow.CreateCell(8).SetCellValue(Convert.ToString(rowSel["ShiftIn"]));
                    }
                    else
                    {
                        // ShiftIn fills the Allocated Shift InTime column and is formatted the
                        // same way as InTime.
                        hrow.CreateCell(8).SetCellValue(Convert.ToDateTime(Convert.ToString(rowSel["ShiftIn"])).ToString(strTime));
                    }

                    MyArray = Convert.ToString(rowSel["Employee_Code_Id"]);//propying Current cell value to AT position in order to avoide repetation
                    //Adding the format type in cells
                    hrow.GetCell(0).CellStyle = hrow.GetCell(1).CellStyle = hrow.GetCell(2).CellStyle = hrow.GetCell(3).CellStyle
                              = hrow.GetCell(4).CellStyle = hrow.GetCell(5).CellStyle = hrow.GetCell(6).CellStyle = hrow.GetCell(7).CellStyle = hrow.GetCell(8).CellStyle
                              = csFont;
                    i++;
                }
                #endregion

                break;
            #endregion

            #region Early Exit
            // Early Exit groups by Employee_Code_Id. The subtotal and day count of the previous
            // employee are written on the first row of the next employee.
            case "EarlyExit":
                // EarlyExit creates its sheet before setting the file name, which is assigned
                // after the final subtotal.
                hsheet = hssfworkbook.CreateSheet("Early Exit Report");
                hrow = hsheet.CreateRow(i);

                hfont = (HSSFFont)hssfworkbook.CreateFont();
                hfont.Boldweight = (short)FontBoldWeight.Bold;
                hfont.Color = HSSFColor.Maroon.Index;
                hfont.FontHeightInPoints = 10;

                headCsFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                headCsFont.SetFont(hfont);
                headCsFont.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.White.Index;
                headCsFont.FillPattern = FillPattern.SolidForeground;
                headCsFont.BorderTop = BorderStyle.Thin;
                headCsFont.BorderBottom = BorderStyle.Thin;
                headCsFont.BorderLeft = BorderStyle.Thin;
                headCsFont.BorderRight = BorderStyle.Thin;

                csFontTotal = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                csFontTotal.SetFont(hfont);
                csFontTotal.Alignment = HorizontalAlignment.Center;

                csFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                csFont.BorderTop = BorderStyle.Thin;
                csFont.BorderBottom = BorderStyle.Thin;
                csFont.BorderLeft = BorderStyle.Thin;
                csFont.BorderRight = BorderStyle.Thin;

                if (dt.Rows.Count > 0)
                {
                    hrow.CreateCell(0).SetCellValue(Convert.ToString(dt.Rows[0][0]));
                    // Merges span columns 0 to 11, matching the twelve header columns.
                    hsheet.AddMergedRegion(new CellRangeAddress(i, i, 0, 11));
                    hrow.GetCell(0).CellStyle = csFontTotal;
                    i++;
                    hrow = hsheet.CreateRow(i);
                }
                hrow.CreateCell(0).SetCellValue("Early Exit Report From - " + Convert.ToString(frmDate) + " -  To - " + Convert.ToString(toDate));
                hrow.GetCell(0).CellStyle = csFontTotal;
                hsheet.AddMergedRegion(new CellRangeAddress(i, i, 0, 11));
                i++;
                hrow = hsheet.CreateRow(i);
                //To leave a one row
                i++;
                hrow = hsheet.CreateRow(i);

                hrow.CreateCell(0).SetCellValue("Sl.No");
                hrow.CreateCell(1).SetCellValue("Employee ID");
                hrow.CreateCell(2).SetCellValue("Employee Name");
                hrow.CreateCell(3).SetCellValue("Level");
                hrow.CreateCell(4).SetCellValue("Designation");
                hrow.CreateCell(5).SetCellValue("Gender");
                hrow.CreateCell(6).SetCellValue("Date");
                hrow.CreateCell(7).SetCellValue("Shift Short Name");
                hrow.CreateCell(8).SetCellValue("Shift Out Time");
                hrow.CreateCell(9).SetCellValue("Actual Shift Out Time");
                hrow.CreateCell(10).SetCellValue("Early by");
                hrow.CreateCell(11).SetCellValue("Reason");

                for (int col = 0; col <= 11; col++)
                {
                    hrow.GetCell(col).CellStyle = headCsFont;
                    hsheet.AutoSizeColumn(col);
                }
                i++;
                foreach (DataRow rowSel in dsEmp.Tables[0].Rows)
                {

                    //Reset the Total Values if a new employee comes
                    if (MyArray != string.Empty)
                    {
                        // Together with the outer test, a subtotal row is written only when a
                        // previous employee exists and the id has changed. This is the same rule
                        // that Late Entry writes as a single condition.
                        if (MyArray != Convert.ToString(rowSel["Employee_Code_Id"]))
                        {
                            // The subtotal row takes index i and i++ follows, so the new
                            // employee's first data row lands right below it. These three cells
                            // get no style.
                            hrow = hsheet.CreateRow(i);
                            hrow.CreateCell(9).SetCellValue("Sub Total");
                            // Example: rows with 20 and 45 early minutes give 01:05 ( 2 Days ) for
                            // that employee.
                            totalEarlyMin = TimeSpan.FromMinutes(totEarOut);
                            hrow.CreateCell(10).SetCellValue(string.Format("{0:00}:{1:00}",
                                   (int)totalEarlyMin.TotalHours, totalEarlyMin.Minutes) + " ( " + earlyCount + " Days )");
                            hrow.CreateCell(11).SetCellValue("");

                            totEarOut = 0.0;
                            earlyCount = 0;
                            i++;
                        }
                    }

                    hrow = hsheet.CreateRow(i);
                    //if it is not multiple row then assign SlNo cell
                    if (MyArray == string.Empty || MyArray != Convert.ToString(rowSel["Employee_Code_Id"]))
                    {
                        SlNo = SlNo + 1;
                        hrow.CreateCell(0).SetCellValue(SlNo);
                    }
                    else
                    //It is multiple row then dont bind the value
                    {
                        hrow.CreateCell(0).SetCellValue("");
                    }
                    hrow.CreateCell(1).SetCellValue(Convert.ToString(rowSel["Employee_Code_Id"]));
                    hrow.CreateCell(2).SetCellValue(Convert.ToString(rowSel["Employee_FirstName"]));
                    // Column names differ between reports, such as LevelName here and Level Name
                    // in Late Entry. Lookup ignores case but not spaces, so each case needs the
                    // exact names its data set provides.
                    hrow.CreateCell(3).SetCellValue(Convert.ToString(rowSel["LevelName"]));
                    // TitleName fills the Designation column.
                    hrow.CreateCell(4).SetCellValue(Convert.ToString(rowSel["TitleName"]));
                    hrow.CreateCell(5).SetCellValue(Convert.ToString(rowSel["Gender"]));
                    hrow.CreateCell(6).SetCellValue(Convert.ToString(rowSel["Date"]));
                    hrow.CreateCell(7).SetCellValue(Convert.ToString(rowSel["shift_shortName"]));

                    if (Convert.ToString(rowSel["shiftOut"]) == string.Empty)
                    {
                        hrow.CreateCell(8).SetCellValue(Convert.ToString(rowSel["shiftOut"]));
                    }
                    else
                    {

                        // shiftOut fills Shift Out Time and OutTime fills Actual Shift Out Time.
                        // Each is left as text when empty and otherwise parsed and reformatted
                        // with strTime.
                        hrow.CreateCell(8).SetCellValue(Convert.ToDateTime(Convert.ToString(rowSel["shiftOut"])).ToString(strTime));
                    }

                    if (Convert.ToString(rowSel["OutTime"]) == string.Empty)
                    {
                        hrow.CreateCell(9).SetCellValue(Convert.ToString(rowSel["OutTime"]));
                    }
                    else
                    {
                        hrow.CreateCell(9).SetCellValue(Convert.ToDateTime(Convert.ToString(rowSel["OutTime"])).ToString(strTime));
                    }

                    hrow.CreateCell(10).SetCellValue(Convert.ToString(rowSel["EarlyOut"]));
                    hrow.CreateCell(11).SetCellValue(Convert.ToString(rowSel["Reason"]));

                    // EarlyOutMins drives the subtotal. The EarlyOut text column is only
                    // displayed.
                    totEarOut = totEarOut + Convert.ToDouble(rowSel["EarlyOutMins"]);
                    // Counts rows, so each row counts as one day in the subtotal text.
                    earlyCount = earlyCount + 1;
                    MyArray = Convert.ToString(rowSel["Employee_Code_Id"]);//propying Current cell value to AT position in order to avoide repetation
                    //Adding the format type in cells
                    hrow.GetCell(0).CellStyle = hrow.GetCell(1).CellStyle = hrow.GetCell(2).CellStyle = hrow.GetCell(3).CellStyle
                              = hrow.GetCell(4).CellStyle = hrow.GetCell(5).CellStyle = hrow.GetCell(6).CellStyle = hrow.GetCell(7).CellStyle
                              = hrow.GetCell(8).CellStyle = hrow.GetCell(9).CellStyle = hrow.GetCell(10).CellStyle = hrow.GetCell(11).CellStyle
                              = csFont;
                    i++;
                }

                #region SubTotal

                hrow = hsheet.CreateRow(i);
                hrow.CreateCell(9).SetCellValue("Sub Total");
                // The final subtotal row gets the bordered style on its three cells, unlike the
                // subtotal rows between employees, which get none.
                hrow.GetCell(9).CellStyle = csFont;
                totalEarlyMin = TimeSpan.FromMinutes(totEarOut);
                hrow.CreateCell(10).SetCellValue(string.Format("{0:00}:{1:00}",
                                  (int)totalEarlyMin.TotalHours, totalEarlyMin.Minutes) + " ( " + earlyCount + " Days )");
                hrow.GetCell(10).CellStyle = csFont;
                hrow.CreateCell(11).SetCellValue("");
                hrow.GetCell(11).CellStyle = csFont;
                totEarOut = 0.0;
                earlyCount = 0;
                i++;

                #endregion

                saveAsFileName = string.Format("EarlyExit.xls");

                break;
            #endregion

            #region Onduty Entry
            // Both names share this layout and the OnDutyEntry.xls file name. There are no
            // subtotals.
            case "OnDutyEntry":
            case "OnDuty":
                // OnDuty groups on Onduty_Employee_Id.
                hsheet = hssfworkbook.CreateSheet("OnDuty Entry Report");
                hrow = hsheet.CreateRow(i);

                hfont = (HSSFFont)hssfworkbook.CreateFont();
                hfont.Boldweight = (short)FontBoldWeight.Bold;
                hfont.Color = HSSFColor.Maroon.Index;
                hfont.FontHeightInPoints = 10;
                headCsFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                headCsFont.SetFont(hfont);
                headCsFont.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.White.Index;
                headCsFont.FillPattern = FillPattern.SolidForeground;
                headCsFont.BorderTop = BorderStyle.Thin;
                headCsFont.BorderBottom = BorderStyle.Thin;
                headCsFont.BorderLeft = BorderStyle.Thin;
                headCsFont.BorderRight = BorderStyle.Thin;

                csFontTotal = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                csFontTotal.SetFont(hfont);
                csFontTotal.Alignment = HorizontalAlignment.Center;

                csFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                csFont.BorderTop = BorderStyle.Thin;
                csFont.BorderBottom = BorderStyle.Thin;
                csFont.BorderLeft = BorderStyle.Thin;
                csFont.BorderRight = BorderStyle.Thin;
                if (dt.Rows.Count > 0)
                {
                    hrow.CreateCell(0).SetCellValue(Convert.ToString(dt.Rows[0][0]));
                    // Merges span columns 0 to 10, the eleven header columns.
                    hsheet.AddMergedRegion(new CellRangeAddress(i, i, 0, 10));
                    hrow.GetCell(0).CellStyle = csFontTotal;
                    i++;
                    hrow = hsheet.CreateRow(i);
                }
                hrow.CreateCell(0).SetCellValue("OnDuty Entry Report From - " + Convert.ToString(frmDate) + " To - " + Convert.ToString(toDate));
                hrow.GetCell(0).CellStyle = csFontTotal;
                hsheet.AddMergedRegion(new CellRangeAddress(i, i, 0, 10));
                i++;
                hrow = hsheet.CreateRow(i);
                //To leave a one row
                i++;
                hrow = hsheet.CreateRow(i);

                hrow.CreateCell(0).SetCellValue("Sl.No");
                hrow.CreateCell(1).SetCellValue("Employee Id");
                hrow.CreateCell(2).SetCellValue("Employee Name");
                hrow.CreateCell(3).SetCellValue("Level");
                hrow.CreateCell(4).SetCellValue("Gender");
                hrow.CreateCell(5).SetCellValue("From Date");
                hrow.CreateCell(6).SetCellValue("From Time");
                hrow.CreateCell(7).SetCellValue("To Date");
                hrow.CreateCell(8).SetCellValue("To Time");
                hrow.CreateCell(9).SetCellValue("Reason");
                hrow.CreateCell(10).SetCellValue("Status");

                for (int col = 0; col <= 10; col++)
                {
                    hrow.GetCell(col).CellStyle = headCsFont;
                    hsheet.AutoSizeColumn(col);
                }
                i++;
                foreach (DataRow rowSel in dsEmp.Tables[0].Rows)
                {

                    hrow = hsheet.CreateRow(i);
                    //if it is not multiple row then assign SlNo cell
                    if (MyArray == string.Empty || MyArray != Convert.ToString(rowSel["Onduty_Employee_Id"]))
                    {
                        // Text serial from SlCount. With no subtotals here, SlCount only numbers
                        // the employees.
                        hrow.CreateCell(0).SetCellValue(Convert.ToString(SlCount));
                        SlCount = SlCount + 1;
                    }
                    else
                    //It is multiple row then dont bind the value
                    {
                        hrow.CreateCell(0).SetCellValue(string.Empty);
                    }
                    hrow.CreateCell(1).SetCellValue(Convert.ToString(rowSel["Onduty_Employee_Id"]));
                    hrow.CreateCell(2).SetCellValue(Convert.ToString(rowSel["Employee_Name"]));
                    // The name column fills the Level header.
                    hrow.CreateCell(3).SetCellValue(Convert.ToString(rowSel["name"]));
                    hrow.CreateCell(4).SetCellValue(Convert.ToString(rowSel["Gender"]));
                    // From and to dates are copied as text. Only the two time columns are parsed.
                    hrow.CreateCell(5).SetCellValue(Convert.ToString(rowSel["Onduty_FromDate"]));

                    if (Convert.ToString(rowSel["Onduty_FromTime"]) == string.Empty)
                    {
                        hrow.CreateCell(6).SetCellValue(Convert.ToString(rowSel["Onduty_FromTime"]));
                    }
                    else
                    {
                        // Onduty_FromTime and Onduty_ToTime are parsed only when non-empty, then
                        // reformatted with strTime. An unparsable value throws out of ExportExcel.
                        hrow.CreateCell(6).SetCellValue(Convert.ToDateTime(Convert.ToString(rowSel["Onduty_FromTime"])).ToString(strTime));
                    }

                    hrow.CreateCell(7).SetCellValue(Convert.ToString(rowSel["Onduty_ToDate"]));

                    if (Convert.ToString(rowSel["Onduty_ToTime"]) == string.Empty)
                    {
                        hrow.CreateCell(8).SetCellValue(Convert.ToString(rowSel["Onduty_ToTime"]));
                    }
                    else
                    {
                        hrow.CreateCell(8).SetCellValue(Convert.ToDateTime(Convert.ToString(rowSel["Onduty_ToTime"])).ToString(strTime));
                    }

                    hrow.CreateCell(9).SetCellValue(Convert.ToString(rowSel["Onduty_Reason"]));
                    hrow.CreateCell(10).SetCellValue(Convert.ToString(rowSel["Onduty_Status"]));

                    MyArray = Convert.ToString(rowSel["Onduty_Employee_Id"]);//propying Current cell value to AT position in order to avoide repetation
                    //Adding the format type in cells
                    hrow.GetCell(0).CellStyle = hrow.GetCell(1).CellStyle = hrow.GetCell(2).CellStyle = hrow.GetCell(3).CellStyle
                              = hrow.GetCell(4).CellStyle = hrow.GetCell(5).CellStyle = hrow.GetCell(6).CellStyle = hrow.GetCell(7).CellStyle
                              = hrow.GetCell(8).CellStyle = hrow.GetCell(9).CellStyle = hrow.GetCell(10).CellStyle
                              = csFont;
                    i++;
                }

                saveAsFileName = string.Format("OnDutyEntry.xls");

                break;
            #endregion

            #region Less Hours worked
            // No totals. Each employee only gets one serial number on the first row of its run.
            case "LessHoursWorked":
                // sheetName is assigned only here and passed straight to CreateSheet.
                sheetName = "Less Hours Worked Detailed";

                hsheet = hssfworkbook.CreateSheet(sheetName);
                hrow = hsheet.CreateRow(i);

                hfont = (HSSFFont)hssfworkbook.CreateFont();
                hfont.Boldweight = (short)FontBoldWeight.Bold;
                hfont.Color = HSSFColor.Maroon.Index;
                hfont.FontHeightInPoints = 10;

                headCsFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                headCsFont.SetFont(hfont);
                headCsFont.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.White.Index;
                headCsFont.FillPattern = FillPattern.SolidForeground;
                headCsFont.BorderTop = BorderStyle.Thin;
                headCsFont.BorderBottom = BorderStyle.Thin;
                headCsFont.BorderLeft = BorderStyle.Thin;
                headCsFont.BorderRight = BorderStyle.Thin;

                csFontTotal = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                csFontTotal.SetFont(hfont);
                csFontTotal.Alignment = HorizontalAlignment.Center;

                csFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                csFont.SetFont(hfont);

                csFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                csFont.BorderTop = BorderStyle.Thin;
                csFont.BorderBottom = BorderStyle.Thin;
                csFont.BorderLeft = BorderStyle.Thin;
                csFont.BorderRight = BorderStyle.Thin;
                if (dt.Rows.Count > 0)
                {
                    hrow.CreateCell(0).SetCellValue(Convert.ToString(dt.Rows[0][0]));
                    // Merges span columns 0 to 11, the twelve header columns.
                    hsheet.AddMergedRegion(new CellRangeAddress(i, i, 0, 11));
                    hrow.GetCell(0).CellStyle = csFontTotal;
                    i++;
                    hrow = hsheet.CreateRow(i);
                }
                hrow.CreateCell(0).SetCellValue("Less Hours Worked Report From - " + Convert.ToString(frmDate) + " To - " + Convert.ToString(toDate));
                hrow.GetCell(0).CellStyle = csFontTotal;
                hsheet.AddMergedRegion(new CellRangeAddress(i, i, 0, 11));
                i++;
                hrow = hsheet.CreateRow(i);
                //To leave a one row
                i++;
                hrow = hsheet.CreateRow(i);

                hrow.CreateCell(0).SetCellValue("Sl.No");
                hrow.CreateCell(1).SetCellValue("Employee Id");
                hrow.CreateCell(2).SetCellValue("Employee Name");
                hrow.CreateCell(3).SetCellValue("Level");
                hrow.CreateCell(4).SetCellValue("Designation");
                hrow.CreateCell(5).SetCellValue("Gender");
                hrow.CreateCell(6).SetCellValue("Date");
                hrow.CreateCell(7).SetCellValue("InTime");
                hrow.CreateCell(8).SetCellValue("OutTime");
                hrow.CreateCell(9).SetCellValue("Hours Worked");
                hrow.CreateCell(10).SetCellValue("Defined Work Hours");
                hrow.CreateCell(11).SetCellValue("Total LessHours");

                for (int col = 0; col <= 11; col++)
                {
                    hrow.GetCell(col).CellStyle = headCsFont;
                    hsheet.AutoSizeColumn(col);
                }
                i++;
                foreach (DataRow rowSel in dsEmp.Tables[0].Rows)
                {

                    hrow = hsheet.CreateRow(i);
                    //if it is not multiple row then assign SlNo cell
                    if (MyArray == string.Empty || MyArray != Convert.ToString(rowSel["Employee_Id"]))
                    {
                        // Text serial taken from SlCount, grouped on Employee_Id.
                        hrow.CreateCell(0).SetCellValue(Convert.ToString(SlCount));
                        SlCount = SlCount + 1;
                    }
                    else
                    //It is multiple row then dont bind the value
                    {
                        hrow.CreateCell(0).SetCellValue(string.Empty);
                    }
                    hrow.CreateCell(1).SetCellValue(Convert.ToString(rowSel["Employee_Id"]));
                    hrow.CreateCell(2).SetCellValue(Convert.ToString(rowSel["empName"]));
                    // BranchName fills the Level column, as BRANCHNAME does in Monthly Attendance.
                    hrow.CreateCell(3).SetCellValue(Convert.ToString(rowSel["BranchName"]));
                    hrow.CreateCell(4).SetCellValue(Convert.ToString(rowSel["Designation"]));
                    hrow.CreateCell(5).SetCellValue(Convert.ToString(rowSel["Gender"]));
                    hrow.CreateCell(6).SetCellValue(Convert.ToString(rowSel["Date"]));

                    if (Convert.ToString(rowSel["InTime"]) == string.Empty)
                    {
                        hrow.CreateCell(7).SetCellValue(Convert.ToString(rowSel["InTime"]));
                    }
                    else
                    {
                        hrow.CreateCell(7).SetCellValue(Convert.ToDateTime(Convert.ToString(rowSel["InTime"])).ToString(strTime));
                    }

                    if (Convert.ToString(rowSel["OutTime"]) == string.Empty)
                    {
                        hrow.CreateCell(8).SetCellValue(Convert.ToString(rowSel["OutTime"]));
                    }
                    else
                    {
                        hrow.CreateCell(8).SetCellValue(Convert.ToDateTime(Convert.ToString(rowSel["OutTime"])).ToString(strTime));
                    }

                    // Hours Worked, Defined Work Hours and Total LessHours are copied as text,
                    // with no totals and no parsing.
                    hrow.CreateCell(9).SetCellValue(Convert.ToString(rowSel["HrsWork"]));
                    hrow.CreateCell(10).SetCellValue(Convert.ToString(rowSel["shift_TotalWorkingHours"]));
                    hrow.CreateCell(11).SetCellValue(Convert.ToString(rowSel["TotalLessHrs"]));

                    // The key is read as "Employee_id" here but compared as "Employee_Id" above.
                    // DataRow column lookup ignores case, so both name the same column.
                    MyArray = Convert.ToString(rowSel["Employee_id"]);//propying Current cell value to AT position in order to avoide repetation
                    //Adding the format type in cells
                    hrow.GetCell(0).CellStyle = hrow.GetCell(1).CellStyle = hrow.GetCell(2).CellStyle = hrow.GetCell(3).CellStyle
                              = hrow.GetCell(4).CellStyle = hrow.GetCell(5).CellStyle = hrow.GetCell(6).CellStyle = hrow.GetCell(7).CellStyle
                              = hrow.GetCell(8).CellStyle = hrow.GetCell(9).CellStyle = hrow.GetCell(10).CellStyle = hrow.GetCell(11).CellStyle
                              = csFont;
                    i++;
                }

                //Override the output filename
                saveAsFileName = string.Format("LessHoursWorked.xls");

                break;
            #endregion

            #region Over Time
            // The OT totals are local to this case and reset after each employee's summary rows.
            case "OverTime":
                // These locals are in scope for the rest of the switch block, but only this case
                // assigns and reads them.
                double totNormOTMin = 0.0;
                double totWeekOffOTMin = 0.0;
                double totHolOTMin = 0.0;

                // totNormRejectOTMin, totWeekOffRejectOTMin and totHolRejectOTMin sum
                // ActNormOTMins, ActWeekOffOTMins and ActHolidayOTMins. They feed columns 7, 9 and
                // 11 and the worked total.
                double totNormRejectOTMin = 0.0;
                double totWeekOffRejectOTMin = 0.0;
                double totHolRejectOTMin = 0.0;

                // The status test that feeds this total is an exact, case-sensitive string
                // comparison, so a status with any other spelling or casing adds nothing.
                double totNormApprovedOTMin = 0.0;

                // Sum of RejectOTHours across the employee's rows, printed beside the Deducted
                // label.
                double totRejectOT = 0.0;

                hsheet = hssfworkbook.CreateSheet("Over Time report");
                hrow = hsheet.CreateRow(i);

                hfont = (HSSFFont)hssfworkbook.CreateFont();
                hfont.Boldweight = (short)FontBoldWeight.Bold;
                hfont.Color = HSSFColor.Maroon.Index;
                hfont.FontHeightInPoints = 10;

                headCsFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                headCsFont.SetFont(hfont);
                headCsFont.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.White.Index;
                headCsFont.FillPattern = FillPattern.SolidForeground;
                headCsFont.BorderTop = BorderStyle.Thin;
                headCsFont.BorderBottom = BorderStyle.Thin;
                headCsFont.BorderLeft = BorderStyle.Thin;
                headCsFont.BorderRight = BorderStyle.Thin;

                csFontTotal = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                csFontTotal.SetFont(hfont);
                csFontTotal.Alignment = HorizontalAlignment.Center;

                csFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                csFont.BorderTop = BorderStyle.Thin;
                csFont.BorderBottom = BorderStyle.Thin;
                csFont.BorderLeft = BorderStyle.Thin;
                csFont.BorderRight = BorderStyle.Thin;
                if (dt.Rows.Count > 0)
                {
                    hrow.CreateCell(0).SetCellValue(Convert.ToString(dt.Rows[0][0]));
                    // Merges span columns 0 to 13, the fourteen header columns.
                    hsheet.AddMergedRegion(new CellRangeAddress(i, i, 0, 13));
                    hrow.GetCell(0).CellStyle = csFontTotal;
                    i++;
                    hrow = hsheet.CreateRow(i);
                }
                hrow.CreateCell(0).SetCellValue("Over Time report From - " + Convert.ToString(frmDate) + " - To - " + Convert.ToString(toDate));
                hrow.GetCell(0).CellStyle = csFontTotal;
                hsheet.AddMergedRegion(new CellRangeAddress(i, i, 0, 13));
                i++;
                hrow = hsheet.CreateRow(i);
                //To leave a one row
                i++;
                hrow = hsheet.CreateRow(i);

                hrow.CreateCell(0).SetCellValue("Sl.No");
                hrow.CreateCell(1).SetCellValue("Employee ID");
                hrow.CreateCell(2).SetCellValue("Employee Name");
                hrow.CreateCell(3).SetCellValue("Gender");
                hrow.CreateCell(4).SetCellValue("Shift");
                hrow.CreateCell(5).SetCellValue("Date");
                hrow.CreateCell(6).SetCellValue("Worked Hours");
                hrow.CreateCell(7).SetCellValue("Actual Week day OT");
                hrow.CreateCell(8).SetCellValue("Modified Week Day OT");
                hrow.CreateCell(9).SetCellValue("Actual Week Off OT");
                hrow.CreateCell(10).SetCellValue("Modified Week Off Day OT");
                hrow.CreateCell(11).SetCellValue("Actual Holiday OT");
                hrow.CreateCell(12).SetCellValue("Modified Holiday OT");
                hrow.CreateCell(13).SetCellValue("Status");

                for (int col = 0; col <= 13; col++)
                {
                    hrow.GetCell(col).CellStyle = headCsFont;
                    hsheet.AutoSizeColumn(col);
                }
                i++;
                foreach (DataRow rowSel in dsEmp.Tables[0].Rows)
                {

                    //Reset Totals if a new employee comes
                    if (MyArray != string.Empty)
                    {
                        if (MyArray != Convert.ToString(rowSel["Employee_Code_Id"]))
                        {
                            // First of two summary rows written when the employee changes. Both
                            // rows use the bold header style.
                            hrow = hsheet.CreateRow(i);
                            hrow.CreateCell(6).SetCellValue("Sub Total");
                            hrow.GetCell(6).CellStyle = headCsFont;
                            // Columns 7, 9 and 11 show the actual (Act*) minutes and columns 8, 10
                            // and 12 the modified minutes, matching the Actual/Modified header
                            // pairs.
                            totalSuppWorkMin = TimeSpan.FromMinutes(totNormRejectOTMin);
                            hrow.CreateCell(7).SetCellValue(string.Format("{0:00}:{1:00}",
                                   (int)totalSuppWorkMin.TotalHours, totalSuppWorkMin.Minutes));
                            hrow.GetCell(7).CellStyle = headCsFont;

                            // Column 8 takes the NormOTMins sum, column 10 the WeekOffOTMins sum
                            // and column 12 the HolidayOTMins sum.
                            totalSuppWorkMin = TimeSpan.FromMinutes(totNormOTMin);
                            hrow.CreateCell(8).SetCellValue(string.Format("{0:00}:{1:00}",
                                   (int)totalSuppWorkMin.TotalHours, totalSuppWorkMin.Minutes));
                            hrow.GetCell(8).CellStyle = headCsFont;

                            totalSuppWorkMin = TimeSpan.FromMinutes(totWeekOffRejectOTMin);
                            hrow.CreateCell(9).SetCellValue(string.Format("{0:00}:{1:00}",
                                   (int)totalSuppWorkMin.TotalHours, totalSuppWorkMin.Minutes));
                            hrow.GetCell(9).CellStyle = headCsFont;

                            totalSuppWorkMin = TimeSpan.FromMinutes(totWeekOffOTMin);
                            hrow.CreateCell(10).SetCellValue(string.Format("{0:00}:{1:00}",
                                   (int)totalSuppWorkMin.TotalHours, totalSuppWorkMin.Minutes));
                            hrow.GetCell(10).CellStyle = headCsFont;

                            totalSuppWorkMin = TimeSpan.FromMinutes(totHolRejectOTMin);
                            hrow.CreateCell(11).SetCellValue(string.Format("{0:00}:{1:00}",
                                   (int)totalSuppWorkMin.TotalHours, totalSuppWorkMin.Minutes));
                            hrow.GetCell(11).CellStyle = headCsFont;

                            totalSuppWorkMin = TimeSpan.FromMinutes(totHolOTMin);
                            hrow.CreateCell(12).SetCellValue(string.Format("{0:00}:{1:00}",
                                   (int)totalSuppWorkMin.TotalHours, totalSuppWorkMin.Minutes));
                            hrow.GetCell(12).CellStyle = headCsFont;

                            hrow.CreateCell(13).SetCellValue("");
                            hrow.GetCell(13).CellStyle = headCsFont;

                            #region Approved and Total OT
                            // The second summary row holds three label and value pairs: worked in
                            // columns 6 and 7, approved in 8 and 9, and deducted in 10 and 11.
                            i++;
                            hrow = hsheet.CreateRow(i);
                            hrow.CreateCell(6).SetCellValue("Total OT Hours - Worked : ");
                            hrow.GetCell(6).CellStyle = headCsFont;
                            // AutoSizeColumn measures every row already in the column, including
                            // this label, so the width can grow each time another summary row is
                            // written.
                            hsheet.AutoSizeColumn(6);
                            // Worked OT is the sum of the three actual totals. For example, 90
                            // weekday, 60 week-off and 0 holiday minutes give "02:30".
                            totalSuppWorkMin = TimeSpan.FromMinutes((totNormRejectOTMin + totWeekOffRejectOTMin + totHolRejectOTMin));
                            hrow.CreateCell(7).SetCellValue(string.Format("{0:00}:{1:00}",
                                   (int)totalSuppWorkMin.TotalHours, totalSuppWorkMin.Minutes));
                            hrow.GetCell(7).CellStyle = headCsFont;
                            hrow.CreateCell(8).SetCellValue("Total Approved OT Hours : ");
                            hrow.GetCell(8).CellStyle = headCsFont;
                            hsheet.AutoSizeColumn(8);
                            // Approved OT only counts rows whose status is exactly "Approved".
                            totalSuppWorkMin = TimeSpan.FromMinutes(totNormApprovedOTMin);
                            hrow.CreateCell(9).SetCellValue(string.Format("{0:00}:{1:00}",
                                   (int)totalSuppWorkMin.TotalHours, totalSuppWorkMin.Minutes));
                            hrow.GetCell(9).CellStyle = headCsFont;

                            hrow.CreateCell(10).SetCellValue("Total OT Hrs - Deducted : ");
                            hrow.GetCell(10).CellStyle = headCsFont;
                            hsheet.AutoSizeColumn(10);
                            totalSuppWorkMin = TimeSpan.FromMinutes(totRejectOT);
                            hrow.CreateCell(11).SetCellValue(string.Format("{0:00}:{1:00}",
                                   (int)totalSuppWorkMin.TotalHours, totalSuppWorkMin.Minutes));
                            hrow.GetCell(11).CellStyle = headCsFont;

                            hrow.CreateCell(12).SetCellValue("");
                            hrow.GetCell(12).CellStyle = headCsFont;

                            hrow.CreateCell(13).SetCellValue("");
                            hrow.GetCell(13).CellStyle = headCsFont;
                            // Each employee gets two summary rows, so i moves past both before the
                            // next data row.
                            i++;
                            #endregion

                            // All eight totals are cleared only after both summary rows are
                            // printed, so the second row can still use the sums shown in the
                            // first.
                            totNormOTMin = 0.0;
                            totWeekOffOTMin = 0.0;
                            totHolOTMin = 0.0;

                            totNormRejectOTMin = 0.0;
                            totWeekOffRejectOTMin = 0.0;
                            totHolRejectOTMin = 0.0;

                            totNormApprovedOTMin = 0.0;

                            totRejectOT = 0.0;
                        }
                    }

                    hrow = hsheet.CreateRow(i);
                    //if it is not multiple row then assign SlNo cell
                    if (MyArray == string.Empty || MyArray != Convert.ToString(rowSel["Employee_Code_Id"]))
                    {
                        // Numeric serial, grouped on Employee_Code_Id.
                        SlNo = SlNo + 1;
                        hrow.CreateCell(0).SetCellValue(SlNo);
                    }
                    else
                    //It is multiple row then dont bind the value
                    {
                        hrow.CreateCell(0).SetCellValue("");
                    }
                    hrow.CreateCell(1).SetCellValue(Convert.ToString(rowSel["Employee_Code_Id"]));
                    hrow.CreateCell(2).SetCellValue(Convert.ToString(rowSel["Employee_FirstName"]));
                    hrow.CreateCell(3).SetCellValue(Convert.ToString(rowSel["Gender"]));
                    hrow.CreateCell(4).SetCellValue(Convert.ToString(rowSel["shiftName"]));
                    hrow.CreateCell(5).SetCellValue(Convert.ToString(rowSel["Date"]));
                    hrow.CreateCell(6).SetCellValue(Convert.ToString(rowSel["HrsWork"]));
                    // Columns 7 to 12 show the text values. The minute columns read below drive
                    // the totals.
                    hrow.CreateCell(7).SetCellValue(Convert.ToString(rowSel["ActHrsOT"]));
                    hrow.CreateCell(8).SetCellValue(Convert.ToString(rowSel["HrsOT"]));
                    hrow.CreateCell(9).SetCellValue(Convert.ToString(rowSel["ActOffOT"]));
                    hrow.CreateCell(10).SetCellValue(Convert.ToString(rowSel["OffOT"]));
                    hrow.CreateCell(11).SetCellValue(Convert.ToString(rowSel["ActHolOT"]));
                    hrow.CreateCell(12).SetCellValue(Convert.ToString(rowSel["HolOT"]));
                    hrow.CreateCell(13).SetCellValue(Convert.ToString(rowSel["OverTimeStatus"]));
                    MyArray = Convert.ToString(rowSel["Employee_Code_Id"]);//propying Current cell value to AT position in order to avoide repetation
                    totNormOTMin = totNormOTMin + Convert.ToDouble(rowSel["NormOTMins"]);
                    totWeekOffOTMin = totWeekOffOTMin + Convert.ToDouble(rowSel["WeekOffOTMins"]);
                    totHolOTMin = totHolOTMin + Convert.ToDouble(rowSel["HolidayOTMins"]);

                    totNormRejectOTMin = totNormRejectOTMin + Convert.ToDouble(rowSel["ActNormOTMins"]);
                    totWeekOffRejectOTMin = totWeekOffRejectOTMin + Convert.ToDouble(rowSel["ActWeekOffOTMins"]);
                    totHolRejectOTMin = totHolRejectOTMin + Convert.ToDouble(rowSel["ActHolidayOTMins"]);
                    // For an approved row only one OT kind is added: weekday if it is non-zero,
                    // otherwise week-off, otherwise holiday. A row with 30 weekday and 60 week-off
                    // minutes adds 30.
                    if (Convert.ToString(rowSel["OverTimeStatus"]) == "Approved")
                    {
                        // A zero weekday value falls through to week-off. If that is zero too, the
                        // holiday value is added, even when it is zero as well.
                        if (Convert.ToDouble(rowSel["NormOTMins"]) != 0.0)
                            totNormApprovedOTMin = totNormApprovedOTMin + Convert.ToDouble(rowSel["NormOTMins"]);
                        else if (Convert.ToDouble(rowSel["WeekOffOTMins"]) != 0.0)
                            totNormApprovedOTMin = totNormApprovedOTMin + Convert.ToDouble(rowSel["WeekOffOTMins"]);
                        else
                            totNormApprovedOTMin = totNormApprovedOTMin + Convert.ToDouble(rowSel["HolidayOTMins"]);
                    }
                    // RejectOTHours is summed as minutes, since it goes through
                    // TimeSpan.FromMinutes when printed.
                    totRejectOT = totRejectOT + Convert.ToDouble(rowSel["RejectOTHours"]);
                    //Adding the format type in cells
                    hrow.GetCell(0).CellStyle = hrow.GetCell(1).CellStyle = hrow.GetCell(2).CellStyle = hrow.GetCell(3).CellStyle
                              = hrow.GetCell(4).CellStyle = hrow.GetCell(5).CellStyle = hrow.GetCell(6).CellStyle = hrow.GetCell(7).CellStyle
                              = hrow.GetCell(8).CellStyle = hrow.GetCell(9).CellStyle = hrow.GetCell(10).CellStyle = hrow.GetCell(11).CellStyle
                              = hrow.GetCell(12).CellStyle = hrow.GetCell(13).CellStyle = csFont;
                    i++;

                }

                #region SubTotal

                // Summary rows for the last employee. An empty table still produces both rows with
                // all-zero times.
                hrow = hsheet.CreateRow(i);
                // The final rows for the last employee use the plain bordered style, while the
                // rows between employees use the header style.
                hrow.CreateCell(6).SetCellValue("Sub Total");
                hrow.GetCell(6).CellStyle = csFont;
                totalSuppWorkMin = TimeSpan.FromMinutes(totNormRejectOTMin);
                hrow.CreateCell(7).SetCellValue(string.Format("{0:00}:{1:00}",
                       (int)totalSuppWorkMin.TotalHours, totalSuppWorkMin.Minutes));
                hrow.GetCell(7).CellStyle = csFont;

                totalSuppWorkMin = TimeSpan.FromMinutes(totNormOTMin);
                hrow.CreateCell(8).SetCellValue(string.Format("{0:00}:{1:00}",
                       (int)totalSuppWorkMin.TotalHours, totalSuppWorkMin.Minutes));
                hrow.GetCell(8).CellStyle = csFont;

                totalSuppWorkMin = TimeSpan.FromMinutes(totWeekOffRejectOTMin);
                hrow.CreateCell(9).SetCellValue(string.Format("{0:00}:{1:00}",
                       (int)totalSuppWorkMin.TotalHours, totalSuppWorkMin.Minutes));
                hrow.GetCell(9).CellStyle = csFont;

                totalSuppWorkMin = TimeSpan.FromMinutes(totWeekOffOTMin);
                hrow.CreateCell(10).SetCellValue(string.Format("{0:00}:{1:00}",
                       (int)totalSuppWorkMin.TotalHours, totalSuppWorkMin.Minutes));
                hrow.GetCell(10).CellStyle = csFont;

                totalSuppWorkMin = TimeSpan.FromMinutes(totHolRejectOTMin);
                hrow.CreateCell(11).SetCellValue(string.Format("{0:00}:{1:00}",
                       (int)totalSuppWorkMin.TotalHours, totalSuppWorkMin.Minutes));
                hrow.GetCell(11).CellStyle = csFont;

                totalSuppWorkMin = TimeSpan.FromMinutes(totHolOTMin);
                hrow.CreateCell(12).SetCellValue(string.Format("{0:00}:{1:00}",
                       (int)totalSuppWorkMin.TotalHours, totalSuppWorkMin.Minutes));
                hrow.GetCell(12).CellStyle = csFont;

                hrow.CreateCell(13).SetCellValue("");
                hrow.GetCell(13).CellStyle = csFont;

                #region Approved and Total OT
                i++;
                // Second final row with the worked, approved and deducted totals, in the same
                // layout as between employees.
                hrow = hsheet.CreateRow(i);
                hrow.CreateCell(6).SetCellValue("Total OT Hours - Worked : ");
                hrow.GetCell(6).CellStyle = csFont;
                hsheet.AutoSizeColumn(6);
                totalSuppWorkMin = TimeSpan.FromMinutes((totNormRejectOTMin + totWeekOffRejectOTMin + totHolRejectOTMin));
                hrow.CreateCell(7).SetCellValue(string.Format("{0:00}:{1:00}",
                       (int)totalSuppWorkMin.TotalHours, totalSuppWorkMin.Minutes));
                hrow.GetCell(7).CellStyle = csFont;
                hrow.CreateCell(8).SetCellValue("Total Approved OT Hours : ");
                hrow.GetCell(8).CellStyle = csFont;
                hsheet.AutoSizeColumn(8);
                totalSuppWorkMin = TimeSpan.FromMinutes(totNormApprovedOTMin);
                hrow.CreateCell(9).SetCellValue(string.Format("{0:00}:{1:00}",
                       (int)totalSuppWorkMin.TotalHours, totalSuppWorkMin.Minutes));
                hrow.GetCell(9).CellStyle = csFont;

                hrow.CreateCell(10).SetCellValue("Total OT Hrs - Deducted : ");
                hrow.GetCell(10).CellStyle = csFont;
                hsheet.AutoSizeColumn(10);
                totalSuppWorkMin = TimeSpan.FromMinutes(totRejectOT);
                hrow.CreateCell(11).SetCellValue(string.Format("{0:00}:{1:00}",
                       (int)totalSuppWorkMin.TotalHours, totalSuppWorkMin.Minutes));
                hrow.GetCell(11).CellStyle = csFont;

                hrow.CreateCell(12).SetCellValue("");
                hrow.GetCell(12).CellStyle = csFont;

                hrow.CreateCell(13).SetCellValue("");
                hrow.GetCell(13).CellStyle = csFont;
                #endregion

                totNormOTMin = 0.0;
                totWeekOffOTMin = 0.0;
                totHolOTMin = 0.0;

                totNormRejectOTMin = 0.0;
                totWeekOffRejectOTMin = 0.0;
                totHolRejectOTMin = 0.0;

                totNormApprovedOTMin = 0.0;

                totRejectOT = 0.0;
                #endregion
                saveAsFileName = string.Format("OverTime.xls");

                break;
            #endregion

            #region Discrepancy
            // Discrepancy rows group by clk_EmpId and have no subtotals.
            case "Discrepancy":
                hsheet = hssfworkbook.CreateSheet("Discrepancy report");
                hrow = hsheet.CreateRow(i);

                hfont = (HSSFFont)hssfworkbook.CreateFont();
                hfont.Boldweight = (short)FontBoldWeight.Bold;
                hfont.Color = HSSFColor.Maroon.Index;
                hfont.FontHeightInPoints = 10;

                headCsFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                headCsFont.SetFont(hfont);
                headCsFont.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.White.Index;
                headCsFont.FillPattern = FillPattern.SolidForeground;
                headCsFont.BorderTop = BorderStyle.Thin;
                headCsFont.BorderBottom = BorderStyle.Thin;
                headCsFont.BorderLeft = BorderStyle.Thin;
                headCsFont.BorderRight = BorderStyle.Thin;

                csFontTotal = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                csFontTotal.SetFont(hfont);
                csFontTotal.Alignment = HorizontalAlignment.Center;

                csFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                csFont.BorderTop = BorderStyle.Thin;
                csFont.BorderBottom = BorderStyle.Thin;
                csFont.BorderLeft = BorderStyle.Thin;
                csFont.BorderRight = BorderStyle.Thin;
                if (dt.Rows.Count > 0)
                {
                    hrow.CreateCell(0).SetCellValue(Convert.ToString(dt.Rows[0][0]));
                    // Merges span columns 0 to 10, the eleven header columns.
                    hsheet.AddMergedRegion(new CellRangeAddress(i, i, 0, 10));
                    hrow.GetCell(0).CellStyle = csFontTotal;
                    i++;
                    hrow = hsheet.CreateRow(i);
                }
                hrow.CreateCell(0).SetCellValue("Discrepancy report From - " + Convert.ToString(frmDate) + " - To - " + Convert.ToString(toDate));
                hrow.GetCell(0).CellStyle = csFontTotal;
                hsheet.AddMergedRegion(new CellRangeAddress(i, i, 0, 10));
                i++;
                hrow = hsheet.CreateRow(i);
                //To leave a one row
                i++;
                hrow = hsheet.CreateRow(i);

                hrow.CreateCell(0).SetCellValue("Sl.No");
                hrow.CreateCell(1).SetCellValue("Employee ID");
                hrow.CreateCell(2).SetCellValue("Employee Name");
                hrow.CreateCell(3).SetCellValue("Level");
                hrow.CreateCell(4).SetCellValue("Designation");
                hrow.CreateCell(5).SetCellValue("Gender");
                hrow.CreateCell(6).SetCellValue("Shift Date");
                hrow.CreateCell(7).SetCellValue("In Date");
                hrow.CreateCell(8).SetCellValue("In Time");
                hrow.CreateCell(9).SetCellValue("Out Date");
                hrow.CreateCell(10).SetCellValue("Out Time");

                for (int col = 0; col <= 10; col++)
                {
                    hrow.GetCell(col).CellStyle = headCsFont;
                    hsheet.AutoSizeColumn(col);
                }
                i++;
                foreach (DataRow rowSel in dsEmp.Tables[0].Rows)
                {

                    hrow = hsheet.CreateRow(i);
                    //if it is not multiple row then assign SlNo cell
                    if (MyArray == string.Empty || MyArray != Convert.ToString(rowSel["clk_EmpId"]))
                    {
                        // Numeric serial, grouped on clk_EmpId.
                        SlNo = SlNo + 1;
                        hrow.CreateCell(0).SetCellValue(SlNo);
                    }
                    else
                    //It is multiple row then dont bind the value
                    {
                        hrow.CreateCell(0).SetCellValue("");
                    }
                    hrow.CreateCell(1).SetCellValue(Convert.ToString(rowSel["clk_EmpId"]));
                    hrow.CreateCell(2).SetCellValue(Convert.ToString(rowSel["empName"]));
                    hrow.CreateCell(3).SetCellValue(Convert.ToString(rowSel["Level Name"]));
                    hrow.CreateCell(4).SetCellValue(Convert.ToString(rowSel["Designation"]));
                    hrow.CreateCell(5).SetCellValue(Convert.ToString(rowSel["Gender"]));
                    // ClockDate fills Shift Date, and inDate and outDate are copied as text. Only
                    // clk_InTime and clk_OutTime are parsed.
                    hrow.CreateCell(6).SetCellValue(Convert.ToString(rowSel["ClockDate"]));
                    hrow.CreateCell(7).SetCellValue(Convert.ToString(rowSel["inDate"]));

                    if (Convert.ToString(rowSel["clk_InTime"]) == string.Empty)
                    {
                        hrow.CreateCell(8).SetCellValue(Convert.ToString(rowSel["clk_InTime"]));
                    }
                    else
                    {
                        hrow.CreateCell(8).SetCellValue(Convert.ToDateTime(Convert.ToString(rowSel["clk_InTime"])).ToString(strTime));
                    }
                    hrow.CreateCell(9).SetCellValue(Convert.ToString(rowSel["outDate"]));
                    if (Convert.ToString(rowSel["clk_OutTime"]) == string.Empty)
                    {
                        hrow.CreateCell(10).SetCellValue(Convert.ToString(rowSel["clk_OutTime"]));
                    }
                    else
                    {
                        // clk_OutTime follows the same empty-or-parse rule as clk_InTime and fills
                        // Out Time.
                        hrow.CreateCell(10).SetCellValue(Convert.ToDateTime(Convert.ToString(rowSel["clk_OutTime"])).ToString(strTime));
                    }

                    MyArray = Convert.ToString(rowSel["clk_EmpId"]);//propying Current cell value to AT position in order to avoide repetation
                    //Adding the format type in cells
                    hrow.GetCell(0).CellStyle = hrow.GetCell(1).CellStyle = hrow.GetCell(2).CellStyle = hrow.GetCell(3).CellStyle
                              = hrow.GetCell(4).CellStyle = hrow.GetCell(5).CellStyle = hrow.GetCell(6).CellStyle = hrow.GetCell(7).CellStyle
                              = hrow.GetCell(8).CellStyle = hrow.GetCell(9).CellStyle = hrow.GetCell(10).CellStyle
                              = csFont;
                    i++;
                }

                //Override the output filename
                saveAsFileName = string.Format("Discrepancy.xls");

                break;
            #endregion

            #region Raw Data
            // Raw punches have no totals. Remedy is blanked when Resolution is exactly
            // "Processed".
            case "RawData":

                hsheet = hssfworkbook.CreateSheet("Raw Data Report Detailed Punches");
                hrow = hsheet.CreateRow(i);

                hfont = (HSSFFont)hssfworkbook.CreateFont();
                hfont.Boldweight = (short)FontBoldWeight.Bold;
                hfont.Color = HSSFColor.Maroon.Index;
                hfont.FontHeightInPoints = 10;

                headCsFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                headCsFont.SetFont(hfont);
                headCsFont.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.White.Index;
                headCsFont.FillPattern = FillPattern.SolidForeground;
                headCsFont.BorderTop = BorderStyle.Thin;
                headCsFont.BorderBottom = BorderStyle.Thin;
                headCsFont.BorderLeft = BorderStyle.Thin;
                headCsFont.BorderRight = BorderStyle.Thin;

                csFontTotal = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                csFontTotal.SetFont(hfont);
                csFontTotal.Alignment = HorizontalAlignment.Center;

                csFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                csFont.SetFont(hfont);

                csFont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                csFont.BorderTop = BorderStyle.Thin;
                csFont.BorderBottom = BorderStyle.Thin;
                csFont.BorderLeft = BorderStyle.Thin;
                csFont.BorderRight = BorderStyle.Thin;
                if (dt.Rows.Count > 0)
                {
                    hrow.CreateCell(0).SetCellValue(Convert.ToString(dt.Rows[0][0]));
                    hsheet.AddMergedRegion(new CellRangeAddress(i, i, 0, 7));
                    hrow.GetCell(0).CellStyle = csFontTotal;
                    i++;
                    hrow = hsheet.CreateRow(i);
                }
                hrow.CreateCell(0).SetCellValue("Raw Data Detailed Report From - " + Convert.ToString(frmDate) + " To - " + Convert.ToString(toDate));
                hrow.GetCell(0).CellStyle = csFontTotal;
                hsheet.AddMergedRegion(new CellRangeAddress(i, i, 0, 7));
                i++;
                hrow = hsheet.CreateRow(i);

                //To leave a one row
                i++;
                hrow = hsheet.CreateRow(i);

                hrow.CreateCell(0).SetCellValue("Sl.No");
                hrow.CreateCell(1).SetCellValue("Card Id");
                hrow.CreateCell(2).SetCellValue("Employee Name");
                hrow.CreateCell(3).SetCellValue("Punch Date");
                hrow.CreateCell(4).SetCellValue("Terminal ID");
                hrow.CreateCell(5).SetCellValue("Punch Time");
                hrow.CreateCell(6).SetCellValue("Punch Type (Value)");
                hrow.CreateCell(7).SetCellValue("Status");
                hrow.CreateCell(8).SetCellValue("Remedy");

                for (int col = 0; col <= 8; col++)
                {
                    hrow.GetCell(col).CellStyle = headCsFont;
                    hsheet.AutoSizeColumn(col);
                }
                i++;

                foreach (DataRow rowSel in dsEmp.Tables[0].Rows)
                {
                    hrow = hsheet.CreateRow(i);
                    if (MyArray == string.Empty || MyArray != Convert.ToString(rowSel["Employee_Code_Id"]))
                    {
                        // Text serial from SlCount, grouped on Employee_Code_Id, which also fills
                        // the Card Id column.
                        hrow.CreateCell(0).SetCellValue(Convert.ToString(SlCount));
                        SlCount = SlCount + 1;
                    }
                    else
                    {
                        hrow.CreateCell(0).SetCellValue(string.Empty);
                    }
                    hrow.CreateCell(1).SetCellValue(Convert.ToString(rowSel["Employee_Code_Id"]));
                    hrow.CreateCell(2).SetCellValue(Convert.ToString(rowSel["EmployeeName"]));
                    hrow.CreateCell(3).SetCellValue(Convert.ToString(rowSel["PunchDate"]));
                    // Terminal_Name fills Terminal ID, PunchType fills Punch Type (Value) and
                    // Process fills Status.
                    hrow.CreateCell(4).SetCellValue(Convert.ToString(rowSel["Terminal_Name"]));

                    if (Convert.ToString(rowSel["PunchTime"]) == string.Empty)
                    {
                        hrow.CreateCell(5).SetCellValue(Convert.ToString(rowSel["PunchTime"]));
                    }
                    else
                    {
                        // PunchTime is shown as time only. The date comes from the separate
                        // PunchDate column.
                        hrow.CreateCell(5).SetCellValue(Convert.ToDateTime(Convert.ToString(rowSel["PunchTime"])).ToString(strTime));
                    }

                    hrow.CreateCell(6).SetCellValue(Convert.ToString(rowSel["PunchType"]));
                    hrow.CreateCell(7).SetCellValue(Convert.ToString(rowSel["Process"]));
                    // The comparison is exact and case-sensitive. Any other Resolution value,
                    // including an empty one, is copied into Remedy.
                    if (Convert.ToString(rowSel["Resolution"]) == "Processed")
                    {
                        hrow.CreateCell(8).SetCellValue(Convert.ToString(""));
                    }
                    else
                    {
                        hrow.CreateCell(8).SetCellValue(Convert.ToString(rowSel["Resolution"]));
                    }

                    MyArray = Convert.ToString(rowSel["Employee_Code_Id"]);//propying Current cell value to AT position in order to avoide repetation
                    //Adding the format type in cells
                    hrow.GetCell(0).CellStyle = hrow.GetCell(1).CellStyle = hrow.GetCell(2).CellStyle = hrow.GetCell(3).CellStyle
                              = hrow.GetCell(4).CellStyle = hrow.GetCell(5).CellStyle = hrow.GetCell(6).CellStyle = hrow.GetCell(7).CellStyle
                              = hrow.GetCell(8).CellStyle = csFont;
                    i++;
                }

                saveAsFileName = string.Format("RawData.xls");

                break;
            #endregion
        }

        #region Save the File

        // The workbook is written to memory first so the whole file is ready before any response
        // output is sent.
        using (System.IO.MemoryStream exportData = new System.IO.MemoryStream())
        {
            // Write serialises all sheets into the stream. The using block disposes the stream
            // even when Response.End below ends the thread with an exception.
            hssfworkbook.Write(exportData);
            // Declares the legacy Excel type, which matches the .xls bytes produced by
            // HSSFWorkbook.
            Response.ContentType = "application/vnd.ms-excel";
            // The attachment header makes the browser save the file under the name set by the
            // chosen case.
            Response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}", saveAsFileName));

            // Clears any buffered page output so only workbook bytes follow the headers.
            Response.Clear();
            // ToArray returns only the bytes written to the stream.
            Response.BinaryWrite(exportData.ToArray());
            // Ends the request so no page markup is appended after the file. In ASP.NET Framework
            // this ends processing by raising ThreadAbortException.
            Response.End();
        }

        #endregion

    }
}
