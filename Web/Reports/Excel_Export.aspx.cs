/*
 * Streams a report DataSet held in session state to the browser as an HTML table that Excel opens
 * as a worksheet download. Page_Load copies the report name, date range, rptoption and reportType
 * from the query string into fields and, when the session holds "Export_ExcelData", hands the
 * DataSet to ExportToExcel. ExportToExcel trims and renames columns through RemoveUnwantedFields,
 * picks the data table, then writes a styled head, optional organisation and title rows, a caption
 * row built mostly by GenerateExcelHeaders, and one numbered row per record, with subTotalBind
 * adding per-employee totals. GetColspanValue sets how many columns the title cells span. The
 * fields are filled only in Page_Load, so ExportToExcel relies on running after it in the same
 * request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;

public partial class Reports_Excel_Export : Base.BasePage
{
    /// <summary>
    /// Report data access object; this page uses it only to fetch the organisation heading row
    /// through getHeader, and only when the session's parentLevelId is nonzero.
    /// </summary>
    GetReports rptEmp = new GetReports();

    /// <summary>
    /// Raw report name from the query string. ExportToExcel also receives it as rptName and later
    /// rewrites that to a spaced caption, but the per-column caption skip switch reads this field,
    /// which keeps the unspaced form.
    /// </summary>
    private string ReportName = string.Empty;
    /// <summary>
    /// The period bounds are kept as plain text. They are never parsed; they are only HTML-encoded
    /// into the title row, so whatever format the caller sends appears as-is.
    /// </summary>
    private string frmDate = string.Empty;
    private string toDate = string.Empty;
    /// <summary>
    /// Selects the data table: 0, which is also the value when the key is absent, means Tables[0],
    /// and any other number means Tables[1]. For the Canteen report it also chooses the detail (0)
    /// or summary (1) title, file name and span.
    /// </summary>
    private int rptoption;
    /// <summary>
    /// Only ever compared with 1, to decide whether the Monthly Attendance column limit for package
    /// "161" applies. It stays 0 when the key is absent, which counts as not 1.
    /// </summary>
    private int reportType;

    /// <summary>
    /// Each parameter is read only when present, so a missing key leaves its field at the empty or
    /// zero default. Convert.ToInt32 on a non-numeric rptoption or reportType throws before the try
    /// block below is entered, so that failure never reaches Message. Nothing is written to the
    /// response here when the session holds no DataSet.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        // ASP.NET matches query-string keys without regard to case, so FrmDate, toDate and the
        // others are found whatever case the caller uses.
        if (Request.QueryString["ReportName"] != null)
        {
            ReportName = Convert.ToString(Request.QueryString["ReportName"]);
        }
        if (Request.QueryString["FrmDate"] != null)
        {
            frmDate = Convert.ToString(Request.QueryString["FrmDate"]);
        }

        if (Request.QueryString["toDate"] != null)
        {
            toDate = Convert.ToString(Request.QueryString["toDate"]);
        }

        if (Request.QueryString["rptoption"] != null)
        {
            rptoption = Convert.ToInt32(Request.QueryString["rptoption"]);
        }
        if (Request.QueryString["reportType"] != null)
        {
            reportType = Convert.ToInt32(Request.QueryString["reportType"]);
        }
        // The export runs only when a DataSet was stored under this exact session key before the
        // request; otherwise the page does nothing further in this handler.
        if (Session["Export_ExcelData"] != null)
        {
            try
            {
                // The cast throws InvalidCastException if the session value is not a DataSet. That
                // exception, like an index error from a table the DataSet lacks, lands in the
                // catch below. The raw report name is passed, not a caption.
                ExportToExcel((DataSet)Session["Export_ExcelData"], ReportName, frmDate, toDate);
                // Runs only when ExportToExcel returns without throwing, and releases the session
                // reference to the exported data.
                Session["Export_ExcelData"] = null;
            }
            catch (Exception ex)
            {
                // Any exception is passed to Message as its full ToString text, which includes the
                // stack trace.
                Message(ex.ToString());
            }
        }
    }

    /// <summary>
    /// Writes the whole download and then ends the response. The order matters: columns are pruned
    /// first so every later loop sees the final schema, the response is cleared before the first
    /// write so no buffered markup precedes the spreadsheet, and captions are written before any
    /// data row. rptName is rewritten to a spaced caption part-way through, so checks before and
    /// after that point compare against different forms of the name.
    /// </summary>
    public void ExportToExcel(DataSet dsData, string rptName, string frmDate, string toDate)
    {

        // Columns are removed or renamed on the DataSet's own tables and the same instance comes
        // back, so the table chosen below already has the trimmed schema. The raw name is used
        // here, which is why RemoveUnwantedFields matches unspaced forms such as "EarlyExit" and
        // "LateEntry".
        dsData = RemoveUnwantedFields(rptName, dsData);
        string heading = "";
        // The Office Excel namespace on the root element, together with the mso- styles and the
        // conditional XML block below, lets Excel read this HTML as a worksheet with named cell
        // styles.
        heading = "<HTML xmlns:x='urn:schemas-microsoft-com:office:excel'>";
        heading = heading + "<HEAD><meta charset='utf-8'><style type=\"text/css\">  <!--table";
        // Sets landscape orientation and a page header for when the sheet is printed from Excel.
        heading = heading + "  @page {mso-header-data:'&CMultiplication Table\\000ADate\\: &D\\000APage &P';mso-page-orientation:landscape;}";
        // Keeps a br inside a value within the same cell instead of letting Excel start a new row
        // at it.
        heading = heading + "br{mso-data-placement:same-cell;}";
        // Base style that the td rule and every xl class inherit through mso-style-parent.
        heading = heading + ".style0{color:#000000;font-size:11.0pt;font-weight:400;font-style:normal;text-decoration:none;font-family:Calibri;mso-font-charset:134;border:none;mso-protection:locked visible;mso-style-name:'Normal';mso-style-id:0;}";
        heading = heading + "td{mso-style-parent:style0;padding-top:1px;padding-right:1px;padding-left:1px;mso-ignore:padding;color:#000000;font-size:11.0pt;font-weight:400;font-style:normal;text-decoration:none;font-family:Calibri;mso-font-charset:134;border:none;mso-protection:locked visible;}";
        // Roles of the classes in the output: xl65 is the organisation heading, xl67 the report
        // title, xl69 the Sl.No. caption, xl68 every other column caption, and xl70 each data and
        // subtotal cell.
        heading = heading + ".xl65{mso-style-parent:style0;text-align:center;white-space:normal;font-size:14.0pt;font-weight:700;mso-generic-font-family:auto;mso-font-charset:134;border:.5pt solid windowtext;}";
        heading = heading + ".xl66{ mso - style - parent:style0; text - align:center; white - space:normal; font - size:16.0pt; mso - font - charset:134; border: .5pt solid windowtext;}";
        heading = heading + ".xl67{mso-style-parent:style0;text-align:center;white-space:normal;font-size:12.0pt;font-weight:700;mso-generic-font-family:auto;mso-font-charset:134;";
        heading = heading + "\tborder:.5pt solid windowtext;}";
        heading = heading + ".xl68{ mso - style - parent:style0; text - align:center; white - space:normal; mso - pattern:auto none; background:#00B0F0;color:#F2F2F2;font-size:12.0pt;font-weight:700;mso-font-charset:134;border:.5pt solid windowtext;}";
        heading = heading + ".xl69{mso-style-parent:style0; text - align:center;white-space:normal;mso-pattern:autonone;background:#00B0F0;color:#F2F2F2;font-size:12.0pt;font-weight:700;mso-font-charset:134;border:.5ptsolidwindowtext;}";
        heading = heading + ".xl70{mso-style-parent:style0;white-space:normal;mso-font-charset:134;border:.5pt solid windowtext;}";
        heading = heading + ".xl71{mso-style-parent:style0;mso-number-format:'dd\\-mm\\-yyyy';white-space:normal;mso-font-charset:134;border:.5pt solid windowtext;}";
        heading = heading + "td{ mso - style - parent:style0; padding - top:1px; padding - right:1px; padding - left:1px; mso - ignore:padding; color:#000000;font-size:11.0pt;font-weight:400;font-style:normal;text-decoration:none;font-family:Calibri;mso-font-charset:134;border:none;mso-protection:locked visible;}";
        heading = heading + "--></style>";
        // Conditional XML read only by Office. It names the single worksheet after the raw report
        // name plus " Report", HTML-encoded so that characters such as & or < cannot break the
        // XML.
        heading = heading + "<!--[if gte mso 9]><xml><x:ExcelWorkbook><x:ExcelWorksheets><x:ExcelWorksheet>";
        heading = heading + "<x:Name>" + HttpUtility.HtmlEncode(rptName) + " Report</x:Name><x:WorksheetOptions><x:Print><x:ValidPrinterInfo/>";
        heading = heading + "</x:Print></x:WorksheetOptions></x:ExcelWorksheet></x:ExcelWorksheets></x:ExcelWorkbook>";
        // The colgroup fixes widths for the first nine columns only, and any further columns take
        // Excel's default width. The table opened here receives every row written below.
        heading = heading + "</xml><![endif]--></HEAD><body><table width='868' style='width:651.00pt;border-collapse:collapse;table-layout:fixed;' border='0' cellspacing='0' cellpadding='0'><colgroup><col width='45' style='mso-width-source:userset;mso-width-alt:1645;'><col width='90' style='mso-width-source:userset;mso-width-alt:3291;'><col width='200' style='mso-width-source:userset;mso-width-alt:7314;'><col width='171' style='mso-width-source:userset;mso-width-alt:6253;'><col width='55' style='mso-width-source:userset;mso-width-alt:2011;'><col width='78' style='mso-width-source:userset;mso-width-alt:2852;'><col width='32' style='mso-width-source:userset;mso-width-alt:1170;'><col width='88' style='mso-width-source:userset;mso-width-alt:3218;'><col width='109' style='mso-width-source:userset;mso-width-alt:3986;'></colgroup>";
        // Table whose rows and columns become the sheet body; chosen from the DataSet by
        // rptoption.
        DataTable dtExcelData;
        // Holds the OverTimeSanction visibility flags, read from its first row. It starts empty,
        // so for any other report, or when the DataSet has a single table, its row count is 0.
        // Under OverTimeSanction that zero makes both the caption and data loops skip every data
        // column, leaving only the Sl.No. caption and empty rows.
        DataTable dtOtAllowSpecial = new DataTable();
        // For OverTimeSanction, Tables[1] carries flag columns such as isShownSpecialOT,
        // ShiftAllow and FoodAllow; they are read later with Convert.ToInt32, which throws on a
        // DBNull value.
        if (rptName == "OverTimeSanction" && dsData.Tables.Count > 1 && dsData.Tables[1] != null)
        {
            dtOtAllowSpecial = dsData.Tables[1];
        }
        // With rptoption 0 the data comes from Tables[0]. Any other value reads Tables[1], which
        // throws IndexOutOfRangeException when the DataSet has only one table. For
        // OverTimeSanction with rptoption 0, Tables[0] is the data and Tables[1] supplies the
        // flags.
        switch (rptoption)
        {
            case 0:
                dtExcelData = dsData.Tables[0];
                break;
            default:
                dtExcelData = dsData.Tables[1];
                break;
        }

        // Stays empty when Canteen has an option other than 0 or 1, so the download is then
        // offered under the bare name ".xlsx".
        string filename = string.Empty;
        // Number of columns the organisation and title cells span. It is taken from the raw name
        // before the caption rewrite, and 9 is the fallback that is replaced further down.
        int colspan = GetColspanValue(rptName);

        // Canteen gets a fixed file name and span for each option; every other report builds its
        // file name from the raw report name.
        switch (rptName)
        {
            case "Canteen":

                switch (rptoption)
                {
                    case 0:
                        // The current culture's short-date pattern is inserted, then slashes
                        // become hyphens and every space, including those in the fixed text, is
                        // removed. This leaves a name with no spaces, which needs no quoting in
                        // the disposition header.
                        filename = string.Format("Canteen - Occasion wise Detail Report-{0:d}", DateTime.Now).Replace("/", "-").Replace(" ", "");
                        // Detail output has 8 columns including Sl.No. and summary output has 6.
                        // These values override GetColspanValue. Any other rptoption leaves the
                        // span at 9, which later becomes the column count plus one.
                        colspan = 8;
                        break;
                    case 1:
                        filename = string.Format("Canteen - Occasion wise Summary Report-{0:d}", DateTime.Now).Replace("/", "-").Replace(" ", "");
                        colspan = 6;
                        break;
                    default:
                        break;
                }
                break;
            default:
                // For example, a raw name of "LateEntry" gives "LateEntryReport-" followed by the
                // date with hyphens. The name is concatenated into the format string itself, ahead
                // of the {0:d} placeholder.
                filename = string.Format(rptName + "Report-{0:d}", DateTime.Now).Replace("/", "-").Replace(" ", "");
                break;
        }


        // The attachment disposition makes the browser save the response as a file rather than
        // display it. The .xlsx extension and the content type set next label it for Excel, while
        // the body written afterwards is the HTML built here.
        string att = "attachment; filename=" + filename + ".xlsx";
        // Discards anything already buffered for this response, so no page markup precedes the
        // workbook markup.
        Response.ClearContent();
        Response.AddHeader("content-disposition", att);
        Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
        // Every Response.Write after this point passes through ExcelWorkbookFilter, which wraps
        // the previous filter and receives the raw report name. It has to be installed before the
        // heading is written for the heading to pass through it.
        Response.Filter = new ExcelWorkbookFilter(Response.Filter, rptName);
        Response.Write(heading);
        // Organisation heading data; it stays empty when no parentLevelId is set.
        DataTable dtEmp = new DataTable();
        // A span of 9 marks a report with no fixed width, so the title spans every data column
        // plus the Sl.No. column: for example, 12 data columns give 13.
        if (colspan == 9)
        {
            colspan = dtExcelData.Columns.Count + 1;
        }


        // OverTimeSanction output has no organisation or title row; its sheet starts directly at
        // the caption row.
        if (rptName != "OverTimeSanction")
        {
            // Convert.ToInt32 turns a missing session value into 0, so without a parentLevelId no
            // organisation row is written.
            if (Convert.ToInt32(Session["parentLevelId"]) != 0)
            {
                dtEmp = rptEmp.getHeader(Convert.ToInt32(Session["parentLevelId"]));
                if (dtEmp.Rows.Count > 0)
                {
                    // The organisation row has a fixed height and uses the bold 14pt xl65 style.
                    Response.Write("<tr height='28' style='height:21.00pt;'>");
                    // Only the first cell of the first returned row is used. It is written without
                    // encoding and spans the full colspan, so it sits over the whole table.
                    Response.Write("<td width = '1060.47' height = '28' class='xl65' style='height:21.00pt;width:795.35pt;border-right:.5pt solid windowtext;border-bottom:.5pt solid windowtext;' colspan=" + colspan + ">" + Convert.ToString(dtEmp.Rows[0][0]) + "</td>");
                    Response.Write("</tr>");
                }
            }


            Response.Write("<tr height='25' style='height:19.50pt;'>");
            // From here on, rptName holds the spaced caption used in the title and in every later
            // comparison. For example, a raw "EarlyExit" now matches the "Early Exit" limit in the
            // row loop, while ReportName keeps the raw form.
            if (rptName == "OnDutyEntry")
            {
                rptName = "OnDuty Entry";
            }
            else if (rptName == "LateEntry")
            {
                rptName = "Late Entry";
            }
            else if (rptName == "EarlyExit")
            {
                rptName = "Early Exit";
            }
            else if (rptName == "ShiftNotAllocated")
            {
                rptName = "Shift Not Allocated";
            }
            // Canteen writes a title only for options 0 and 1; any other option leaves this row
            // with no cell.
            switch (rptName)
            {
                case "Canteen":
                    if (rptoption == 0)
                    {
                        // x:str makes Excel keep the title as text. The dates are HTML-encoded
                        // because they come straight from the query string.
                        Response.Write("<td height='26' class='xl67' style='height: 19.50pt; border - right:.5pt solid windowtext; border - bottom:.5pt solid windowtext;' colspan=" + colspan + " x:str>Canteen - Occasion wise Detail  Report From - " + HttpUtility.HtmlEncode(frmDate) + " To " + HttpUtility.HtmlEncode(toDate) + "</td>");
                    }
                    else if (rptoption == 1)
                    {
                        Response.Write("<td height='26' class='xl67' style='height: 19.50pt; border - right:.5pt solid windowtext; border - bottom:.5pt solid windowtext;' colspan=" + colspan + " x:str>Canteen - Occasion wise Summary  Report From - " + HttpUtility.HtmlEncode(frmDate) + " To " + HttpUtility.HtmlEncode(toDate) + "</td>");
                    }
                    break;
                default:
                    // For example, raw name "LateEntry" with dates A and B produces the title
                    // "Late Entry Report From - A To B".
                    Response.Write("<td height='26' class='xl67' style='height: 19.50pt; border - right:.5pt solid windowtext; border - bottom:.5pt solid windowtext;' colspan=" + colspan + " x:str>" + HttpUtility.HtmlEncode(rptName) + " Report From - " + HttpUtility.HtmlEncode(frmDate) + " To " + HttpUtility.HtmlEncode(toDate) + "</td>");
                    break;
            }
            Response.Write("</tr>");
        }
        // Caption row. Every cell written until it closes is one column header, in the same
        // left-to-right order as the data cells below.
        Response.Write("<tr height='21' style='height:15.75pt;mso-height-source:userset;mso-height-alt:315;'>");
        // Serial number written into the first cell of each data row. It starts at 1 and is
        // incremented once per DataRow, so after the loop it is one more than the row count.
        int cnt = 1;

        // Fixed first caption. Each data row writes a matching serial cell when i is 0, which
        // shifts every data column one place to the right of its DataTable position.
        Response.Write("<td height='21' class='xl69' style='height: 15.75pt;' x:str>Sl.No.</td>");
        // Counts the captions already kept. Limits are tested before the increment, so a limit of
        // 15 keeps the captions counted 0 to 15, that is 16 columns, and skips every later column.
        int colCount = 0;
        // Captions follow DataTable column order, the same order in which the row loop writes
        // cells.
        foreach (DataColumn dc in dtExcelData.Columns)
        {
            // This skip is keyed on the raw ReportName, not the rewritten rptName. The row loop
            // applies its own index limits, so changes to one set of limits need matching changes
            // to the other for captions and data to line up.
            switch (ReportName)
            {
                case "Daily Wages Penalty Summary":
                case "Daily Wages Penalty Detail":
                    // For the Daily Wages Penalty reports only the MONTHNO caption is dropped
                    // here; their data cells are cut after index 9 in the row loop.
                    if (dc.ColumnName.ToUpper() == "MONTHNO")
                        continue;
                    break;
                case "Worked Days":
                    if (dc.ColumnName.ToUpper() == "TOTAL DAYS WORKED1")
                        continue;
                    break;
                case "Monthly Attendance":
                    // Applies only when reportType is not 1 and the session packageID is "161".
                    // Captions after the 25th kept one are skipped, in line with the row loop's i
                    // > 24 cut.
                    if ((reportType != 1) && (Convert.ToString(Session["packageID"]) != "") && (Convert.ToString(Session["packageID"]) == "161") && colCount > Convert.ToInt32(24))
                        continue;
                    break;
                case "Labour - Monthly Attendance":
                    // Keeps 16 captions, in line with the row loop's i > 15 cut.
                    if (colCount > 15)
                    {
                        continue;
                    }
                    break;
                case "OverTimeSanction":
                    // Keeps 31 captions, in line with the row loop's i > 30 cut.
                    if (colCount > 30)
                        continue;
                    break;
                default:
                    break;
            }
            // Counted only for columns that survived the switch above.
            colCount++;

            // OverTimeSanction takes its three base OT captions from the Text of page controls. A
            // continue inside this switch moves the foreach to the next column, so the generic
            // caption is not written as well.
            if (rptName == "OverTimeSanction")
            {
                switch (dc.ColumnName.ToUpper())
                {
                    case "HRSOT":
                        Response.Write("<td class='xl68'>" + Convert.ToString(HRSOT.Text) + "</td>");
                        continue;
                    case "OFFOT":
                        Response.Write("<td class='xl68'>" + Convert.ToString(OFFOT.Text) + "</td>");
                        continue;
                    case "HOLOT":
                        Response.Write("<td class='xl68'>" + Convert.ToString(HOLOT.Text) + "</td>");
                        continue;
                }
            }
            // Canteen columns get fixed captions here. As above, continue skips all later checks
            // for that column.
            if (rptName == "Canteen")
            {
                switch (dc.ColumnName.ToUpper())
                {
                    case "EMPLOYEE_CODE_ID":
                        Response.Write("<td class='xl68'>Employee ID</td>");
                        continue;
                    case "PUNCHDATE":
                    case "CLK_DATE":
                        Response.Write("<td class='xl68'>Date</td>");
                        continue;
                    case "PUNCHTYPENAME":
                        Response.Write("<td class='xl68'>Occasion Description</td>");
                        continue;
                    case "DEPTWISEPUNCHCOUNT":
                        Response.Write("<td class='xl68'>No. of Employee(s)</td>");
                        continue;
                    case "LEVEL NAME":
                    case "LEVELNAME":
                        Response.Write("<td class='xl68'>Department Name</td>");
                        continue;
                    case "SHIFT_SHORTNAME":
                        Response.Write("<td class='xl68'>Shift</td>");
                        continue;
                    case "EMPLOYEE_FIRSTNAME":
                        Response.Write("<td class='xl68'>Employee Name</td>");
                        continue;
                    case "CLK_PUNCHDATETIME":
                        Response.Write("<td class='xl68'>Punch Time</td>");
                        continue;
                    case "CLK_PUNCHTYPE":
                        Response.Write("<td class='xl68'>Occasion</td>");
                        continue;
                }
            }
            // For package "161", the in/out punch columns of Monthly Attendance get numbered
            // captions; its other columns fall through to GenerateExcelHeaders.
            if (rptName == "Monthly Attendance" && (Convert.ToString(Session["packageID"]) != "") && (Convert.ToString(Session["packageID"]) == "161"))
            {
                switch (dc.ColumnName.ToUpper())
                {
                    case "INTIME1":
                        Response.Write("<td class='xl68'>In Time 1</td>");
                        continue;
                    case "OUTTIME1":
                        Response.Write("<td class='xl68'>Out Time 1</td>");
                        continue;
                    case "INTIME2":
                        Response.Write("<td class='xl68'>In Time 2</td>");
                        continue;
                    case "OUTTIME2":
                        Response.Write("<td class='xl68'>Out Time 2</td>");
                        continue;
                    case "INTIME3":
                        Response.Write("<td class='xl68'>In Time 3</td>");
                        continue;
                    case "OUTTIME3":
                        Response.Write("<td class='xl68'>Out Time 3</td>");
                        continue;
                    case "INTIME4":
                        Response.Write("<td class='xl68'>In Time 4</td>");
                        continue;
                    case "OUTTIME4":
                        Response.Write("<td class='xl68'>Out Time 4</td>");
                        continue;
                    case "INTIME5":
                        Response.Write("<td class='xl68'>In Time 5</td>");
                        continue;
                    case "OUTTIME5":
                        Response.Write("<td class='xl68'>Out Time 5</td>");
                        continue;
                    case "ACUTALWORKEDHOURS":
                        Response.Write("<td class='xl68'>Acutal Worked Hours</td>");
                        continue;
                }
            }
            // Over Time captions distinguish the modified OT columns (HRSOT, OFFOT, HOLOT) from
            // the actual ones (ACT…). They take precedence over GenerateExcelHeaders' captions for
            // the same names.
            if (rptName == "Over Time")
            {
                switch (dc.ColumnName.ToUpper())
                {
                    case "HRSOT":
                        Response.Write("<td class='xl68'>Modified Week day OT</td>");
                        continue;
                    case "OFFOT":
                        Response.Write("<td class='xl68'>Modified Week Off OT</td>");
                        continue;
                    case "HOLOT":
                        Response.Write("<td class='xl68'>Modified Holiday OT</td>");
                        continue;
                    case "ACTHRSOT":
                        Response.Write("<td class='xl68'>Week day OT</td>");
                        continue;
                    case "ACTOFFOT":
                        Response.Write("<td class='xl68'>Weekly Off OT</td>");
                        continue;
                    case "ACTHOLOT":
                        Response.Write("<td class='xl68'>Holiday OT</td>");
                        continue;
                }
            }
            // Each optional pair of OverTimeSanction columns gets a caption only when its flag in
            // the first flags row is nonzero. Column names are matched here in exact case, unlike
            // the upper-cased matching used elsewhere.
            if (rptName == "OverTimeSanction")
            {
                if (dtOtAllowSpecial == null || dtOtAllowSpecial.Rows.Count <= 0)
                    continue;

                switch (dc.ColumnName)
                {
                    case "SPEC_NormOT1":
                    case "Modified_Spec_NormOTHrs1":
                        // isShownSpecialOT controls the first special weekday OT pair. Each
                        // following case likewise pairs an actual column and a modified column
                        // with one flag.
                        if (Convert.ToInt32(dtOtAllowSpecial.Rows[0]["isShownSpecialOT"]) == 0)
                            continue;
                        GenerateExcelHeaders(dc);
                        break;
                    case "SPEC_NormOT2":
                    case "Modified_Spec_NormOTHrs2":
                        if (Convert.ToInt32(dtOtAllowSpecial.Rows[0]["NormalSPOT2"]) == 0)
                            continue;

                        GenerateExcelHeaders(dc);
                        break;
                    case "SPEC_OffOT1":
                    case "Modified_Spec_OffOTHrs1":
                        if (Convert.ToInt32(dtOtAllowSpecial.Rows[0]["OffSPOT1"]) == 0)
                            continue;
                        GenerateExcelHeaders(dc);

                        break;
                    case "SPEC_OffOT2":
                    case "Modified_Spec_OffOTHrs2":
                        if (Convert.ToInt32(dtOtAllowSpecial.Rows[0]["OffSPOT2"]) == 0)
                            continue;
                        GenerateExcelHeaders(dc);

                        break;
                    case "SPEC_HOLOT1":
                    case "Modified_Spec_HolOTHrs1":
                        if (Convert.ToInt32(dtOtAllowSpecial.Rows[0]["HolidaySPOT1"]) == 0)
                            continue;
                        GenerateExcelHeaders(dc);

                        break;
                    case "SPEC_HOLOT2":
                    case "Modified_Spec_HolOTHrs2":
                        if (Convert.ToInt32(dtOtAllowSpecial.Rows[0]["HolidaySPOT2"]) == 0)
                            continue;

                        GenerateExcelHeaders(dc);
                        break;
                    case "Shift_Allow":
                    case "Modified_Shift_Allow":
                        if (Convert.ToInt32(dtOtAllowSpecial.Rows[0]["ShiftAllow"]) == 0)
                            continue;
                        GenerateExcelHeaders(dc);
                        break;
                    case "Food_Allow":
                    case "Modified_Food_Allow":
                        if (Convert.ToInt32(dtOtAllowSpecial.Rows[0]["FoodAllow"]) == 0)
                            continue;
                        GenerateExcelHeaders(dc);
                        break;
                    case "Meal_Allow":
                    case "Modified_Meal_Allow":
                        if (Convert.ToInt32(dtOtAllowSpecial.Rows[0]["MealAllow"]) == 0)
                            continue;

                        GenerateExcelHeaders(dc);
                        break;
                    case "SH_Allow":
                    case "Modified_SH_Allow":
                        if (Convert.ToInt32(dtOtAllowSpecial.Rows[0]["SHAllow"]) == 0)
                            continue;

                        GenerateExcelHeaders(dc);
                        break;
                    default:
                        GenerateExcelHeaders(dc);
                        break;
                }
                // Every OverTimeSanction caption is written inside the switch above, so this
                // continue stops the shared call below from adding a second caption.
                continue;
            }
            // Default path for every other report and column.
            GenerateExcelHeaders(dc);
        }
        Response.Write("</tr>");
        // empID holds the employee whose rows are being written. empID1 receives the next
        // employee's id once it differs, and that triggers the previous employee's subtotal.
        string empID = "";
        string empID1 = "";
        // One table row per DataRow, with the serial cell first.
        foreach (DataRow dr in dtExcelData.Rows)
        {
            Response.Write("<tr height='40' style='height:16.00pt;'>");

            // Cells are walked by index so the per-report limits can be stated as positions. The
            // index counts every DataTable column, including any whose caption the caption loop
            // skipped.
            for (int i = 0; i < dtExcelData.Columns.Count; i++)
            {
                // Per-report cut-offs by column index; break ends the cell loop for the current
                // row. The kept count plus the Sl.No. cell equals GetColspanValue: Worked Days
                // keeps i 0 to 5, so 6 cells plus serial makes 7; Raw Data gives 7 + 1 = 8;
                // General Monthly 13 + 1 = 14; Early Exit and Early Entry 10 + 1 = 11.
                if (((rptName == "Daily Wages Penalty Summary" || rptName == "Daily Wages Penalty Detail") && i > 9) ||
                    ((rptName == "Labour - Monthly Attendance") && i > 15) ||
                    (rptName == "Early Entry" && i > 9) || (rptName == "Early Exit" && i > 9) ||
                    (rptName == "Worked Days" && i > 5) || (rptName == "Punctuality" && i > 5) || (rptName == "General Monthly" && i > 12) || (rptName == "Raw Data" && i > 6)
                    || (rptName == "Monthly Attendance" && (reportType != 1) && (Convert.ToString(Session["packageID"]) != "") && (Convert.ToString(Session["packageID"]) == "161") && i > Convert.ToInt32(24))
                    || (rptName == "OverTimeSanction" && i > 30))
                {
                    break;
                }
                // OverTimeSanction cells are shown or hidden by position. The pairs 10–11, 12–13
                // and so on up to 28–29 each follow one flag, in the same order as the caption
                // switch, so the data table's column order must match that layout.
                if (rptName == "OverTimeSanction")
                {
                    // Without flags every cell is skipped, in line with the caption loop, which
                    // then wrote only Sl.No.
                    if (dtOtAllowSpecial == null || dtOtAllowSpecial.Rows.Count <= 0)
                        continue;
                    switch (i)
                    {
                        case 10:
                        case 11:
                            if (Convert.ToInt32(dtOtAllowSpecial.Rows[0]["isShownSpecialOT"]) != 1)
                            {
                                continue;
                            }
                            break;
                        case 12:
                        case 13:
                            if (Convert.ToInt32(dtOtAllowSpecial.Rows[0]["NormalSPOT2"]) != 1)
                            {
                                continue;
                            }
                            break;
                        case 14:
                        case 15:
                            if (Convert.ToInt32(dtOtAllowSpecial.Rows[0]["OffSPOT1"]) != 1)
                            {
                                continue;
                            }
                            break;
                        case 16:
                        case 17:
                            if (Convert.ToInt32(dtOtAllowSpecial.Rows[0]["OffSPOT2"]) != 1)
                            {
                                continue;
                            }
                            break;
                        case 18:
                        case 19:
                            if (Convert.ToInt32(dtOtAllowSpecial.Rows[0]["HolidaySPOT1"]) != 1)
                            {
                                continue;
                            }
                            break;
                        case 20:
                        case 21:
                            if (Convert.ToInt32(dtOtAllowSpecial.Rows[0]["HolidaySPOT2"]) != 1)
                            {
                                continue;
                            }
                            break;
                        case 22:
                        case 23:
                            if (Convert.ToInt32(dtOtAllowSpecial.Rows[0]["ShiftAllow"]) != 1)
                            {
                                continue;
                            }
                            break;
                        case 24:
                        case 25:
                            if (Convert.ToInt32(dtOtAllowSpecial.Rows[0]["FoodAllow"]) != 1)
                            {
                                continue;
                            }
                            break;
                        case 26:
                        case 27:
                            if (Convert.ToInt32(dtOtAllowSpecial.Rows[0]["MealAllow"]) != 1)
                            {
                                continue;
                            }
                            break;
                        case 28:
                        case 29:
                            if (Convert.ToInt32(dtOtAllowSpecial.Rows[0]["SHAllow"]) != 1)
                            {
                                continue;
                            }
                            break;
                        default:
                            break;
                    }
                    // Column 0 is never in the flagged range, so the serial cell always starts the
                    // row. Cell values are written without HTML encoding.
                    Response.Write((i == 0 ? "<td height='20' class='xl70' style='height: 16.00pt;' x:num>" + cnt + "</td>" : "") + "<td class='xl70'>" + dr[i].ToString() + "</td>");
                    // Skips the subtotal handling below, which applies only to Monthly Attendance.
                    continue;
                }
                // Trace for ids A, A, B: the first A sets empID, and the second A matches and
                // rewrites it. B differs, so empID1 becomes B and the check below fires.
                if (dtExcelData.Columns[i].ColumnName == "EMPLOYEE_ID")
                {
                    if (empID != "" && empID != dr[i].ToString())
                    {
                        empID1 = dr[i].ToString();
                    }
                    else
                        empID = dr[i].ToString();
                }
                // When IsSubTot_Rqurd shows "1" for Monthly Attendance and the employee changes,
                // the previous employee's totals are written and the current row is closed. Then a
                // new row opens and empID moves to the new id. With EMPLOYEE_ID as column 0, the
                // totals form a row of their own just before the new employee's first row.
                if (IsSubTot_Rqurd.Text == "1" && rptName == "Monthly Attendance" && empID != "" && empID1 != "" && empID != empID1)
                {
                    // The totals come from Tables[1], so a Monthly Attendance export with
                    // subtotals needs a second table that has an EMPLOYEE_ID column.
                    subTotalBind(dsData.Tables[1], empID);
                    empID = empID1;
                    empID1 = "";
                    // Reopens a row for the remaining cells of the current DataRow.
                    Response.Write("<tr>");
                }
                // The serial cell goes before the first data cell of each row.
                if (i == 0)
                {
                    Response.Write("<td height='20' class='xl70' style='height: 16.00pt;' x:num>" + cnt + "</td>");
                }
                Response.Write("<td class='xl70'>" + dr[i].ToString() + "</td>");
            }
            // Incremented once per DataRow, however many cells were written.
            cnt++;
            Response.Write("</tr>");
        }
        // After the loop, cnt − 1 equals the number of DataRows, so this writes the last
        // employee's totals, which no change of id could trigger inside the loop.
        if (IsSubTot_Rqurd.Text == "1" && rptName == "Monthly Attendance" && cnt - 1 == dtExcelData.Rows.Count)
        {
            subTotalBind(dsData.Tables[1], empID);
        }
        Response.Write("</BODY></HTML>");
        // Ends the request here so the page's own markup is not appended to the download.
        Response.End();
    }


    /// <summary>
    /// Writes the totals for one employee. Matching rows of the given table are copied out, and
    /// each becomes a silver blank cell spanning 6 columns followed by one 12-column cell listing
    /// label: value pairs. A single closing tr follows all of them, and the caller opens the next
    /// row itself.
    /// </summary>
    private void subTotalBind(DataTable dt, string empID)
    {
        // empID is placed unquoted in the filter expression, so it is compared as a numeric
        // literal. The filter stays on the table's DefaultView until the next call replaces it.
        dt.DefaultView.RowFilter = "EMPLOYEE_ID = " + empID;
        DataTable newDt = new DataTable();
        // ToTable copies the visible rows into a new table, so removing EMPLOYEE_ID next leaves
        // the source table intact for later employees.
        newDt = dt.DefaultView.ToTable();
        if (newDt.Columns.Contains("EMPLOYEE_ID"))
        {
            newDt.Columns.Remove("EMPLOYEE_ID");
        }
        foreach (DataRow dr in newDt.Rows)
        {
            // Blank silver cell spanning six columns, placed before the totals text.
            Response.Write("<td class='xl70' colspan='6' style='background-color:silver'></td>");
            // key and val restart for each totals row.
            string key = "";
            string val = "";

            for (int i = 0; i < newDt.Columns.Count; i++)
            {
                // Known column names get short labels; any other column is labelled with its own
                // name.
                switch (newDt.Columns[i].ColumnName)
                {
                    case "Prsnt_Days":
                        key = "P";
                        break;
                    case "Absnt_Days":
                        key = "A";
                        break;
                    case "Wkoff_Days":
                        key = "WO";
                        break;
                    case "H_Days":
                        key = "H";
                        break;
                    case "LOP_Days":
                        key = "LOP";
                        break;
                    case "Leave_Days":
                        key = "L";
                        break;
                    case "Totcalen_Days":
                        key = "CD";
                        break;
                    case "TotLate_Hours":
                        key = "Late Hours";
                        break;
                    case "TotEarlyOut_Hours":
                        key = "Early Exit Hours";
                        break;
                    case "TotOT_Hours":
                        key = "OT Hours";
                        break;
                    case "TotWrk_Hours":
                        key = "Worked Hours";
                        break;
                    default:
                        // Unmapped columns, such as any extra total column in the table, are
                        // labelled with their raw name.
                        key = newDt.Columns[i].ColumnName;
                        break;
                }
                // For Prsnt_Days 20 and Absnt_Days 2, the text grows to "P: 20;   A: 2;   ".
                // Values are written as their ToString output, without encoding.
                val += key + ": " + dr[i].ToString() + ";   ";
                // The text cell is written once, after the last column has been appended.
                if (i == newDt.Columns.Count - 1)
                {
                    Response.Write("<td class='xl70' colspan='12' style='background-color:silver'>" + val + "</td>");
                }
            }
        }
        // Closes the row the caller had open. When several rows match, all their cells land in
        // that one row.
        Response.Write("</tr>");
    }

    /// <summary>
    /// Drops helper columns from Tables[0] and renames others according to the raw report name,
    /// then returns the same DataSet. Every change is guarded by Contains, so an absent column is
    /// simply passed over. Renamed columns reach GenerateExcelHeaders under their new names: one it
    /// maps, such as "Out Date", gets that caption, and one it does not, such as "Department", is
    /// shown as written. Report names not listed pass through unchanged.
    /// </summary>
    private DataSet RemoveUnwantedFields(string rptName, DataSet dsEmp)
    {
        switch (rptName)
        {
            // The Absent and Absentees cases read Tables[0] without checking that it exists, so a
            // DataSet with no tables throws here.
            case "Absent":
            case "Absentees":
                if (dsEmp.Tables[0].Columns.Contains("Name"))
                {
                    // The column is renamed rather than removed, so it keeps its position and
                    // shows the caption "Department".
                    dsEmp.Tables[0].Columns["Name"].ColumnName = "Department";
                }
                if (dsEmp.Tables[0].Columns.Contains("Gender"))
                {
                    dsEmp.Tables[0].Columns.Remove("Gender");
                }
                if (dsEmp.Tables[0].Columns.Contains("Level1Name"))
                {
                    dsEmp.Tables[0].Columns.Remove("Level1Name");
                }
                if (dsEmp.Tables[0].Columns.Contains("Level2Name"))
                {
                    dsEmp.Tables[0].Columns.Remove("Level2Name");
                }
                if (dsEmp.Tables[0].Columns.Contains("Level3Name"))
                {
                    dsEmp.Tables[0].Columns.Remove("Level3Name");
                }
                if (dsEmp.Tables[0].Columns.Contains("Level4Name"))
                {
                    dsEmp.Tables[0].Columns.Remove("Level4Name");
                }
                if (dsEmp.Tables[0].Columns.Contains("Level5Name"))
                {
                    dsEmp.Tables[0].Columns.Remove("Level5Name");
                }
                if (dsEmp.Tables[0].Columns.Contains("Level4Details"))
                {
                    dsEmp.Tables[0].Columns.Remove("Level4Details");
                }
                if (dsEmp.Tables[0].Columns.Contains("Level5Details"))
                {
                    dsEmp.Tables[0].Columns.Remove("Level5Details");
                }
                break;
            // Both leave report names share the same clean-up.
            case "Leave_Angler":
            case "Leave":
                // The leave changes run only when Tables[0] has rows; with no rows, the original
                // column names stay in the caption row.
                if (dsEmp.Tables.Count > 0 && dsEmp.Tables[0].Rows.Count > 0)
                {
                    if (dsEmp.Tables[0].Columns.Contains("Remarks"))
                    {
                        dsEmp.Tables[0].Columns.Remove("Remarks");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("display"))
                    {
                        dsEmp.Tables[0].Columns.Remove("display");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("applicationDate"))
                    {
                        dsEmp.Tables[0].Columns.Remove("applicationDate");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("name"))
                    {
                        // Name lookups in a DataColumnCollection ignore case unless two columns
                        // differ only in case, so "name" here also finds a column called "Name".
                        dsEmp.Tables[0].Columns["name"].ColumnName = "Department Name";
                    }
                    if (dsEmp.Tables[0].Columns.Contains("Gender"))
                    {
                        dsEmp.Tables[0].Columns.Remove("Gender");
                    }
                    // fromDate, todate and the renames that follow produce spaced names that
                    // GenerateExcelHeaders does not map, so the spaced names themselves become the
                    // captions.
                    if (dsEmp.Tables[0].Columns.Contains("fromDate"))
                    {
                        dsEmp.Tables[0].Columns["fromDate"].ColumnName = "From Date";
                    }
                    if (dsEmp.Tables[0].Columns.Contains("todate"))
                    {
                        dsEmp.Tables[0].Columns["todate"].ColumnName = "To Date";
                    }
                    if (dsEmp.Tables[0].Columns.Contains("NumberOfDays"))
                    {
                        dsEmp.Tables[0].Columns["NumberOfDays"].ColumnName = "Number Of Days";
                    }
                    if (dsEmp.Tables[0].Columns.Contains("leavetype"))
                    {
                        dsEmp.Tables[0].Columns["leavetype"].ColumnName = "Leave Type";
                    }
                    if (dsEmp.Tables[0].Columns.Contains("Leave_SessionFrom"))
                    {
                        dsEmp.Tables[0].Columns["Leave_SessionFrom"].ColumnName = "From Session";
                    }
                    if (dsEmp.Tables[0].Columns.Contains("Leave_SessionTo"))
                    {
                        dsEmp.Tables[0].Columns["Leave_SessionTo"].ColumnName = "To Session";
                    }
                    if (dsEmp.Tables[0].Columns.Contains("Leave_SessionTo"))
                    {
                        dsEmp.Tables[0].Columns["Leave_SessionTo"].ColumnName = "To Session";
                    }
                }
                break;
            case "MonthlyAttendance":
            case "Present":
                // DefaultView.Table is Tables[0] itself, so these removals change the same table
                // as the direct Columns calls in other cases. This case runs whether or not the
                // table has rows.
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("EARLYOUT1"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("EARLYOUT1");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("LATEIN1"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("LATEIN1");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("NORMOT1"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("NORMOT1");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("OFFOT1"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("OFFOT1");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("HOLOT1"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("HOLOT1");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("Intime1"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("Intime1");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("Intime2"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("Intime2");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("Intime3"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("Intime3");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("Intime4"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("Intime4");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("OutTime1"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("OutTime1");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("OutTime2"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("OutTime2");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("OutTime3"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("OutTime3");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("OutTime4"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("OutTime4");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("OutTime5"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("OutTime5");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("AcutalWorkedHours"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("AcutalWorkedHours");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("Intime5"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("Intime5");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("Department"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("Department");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("SECONDSESSION"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("SECONDSESSION");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("BREAKHOURS"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("BREAKHOURS");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("LUNCHHOURS"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("LUNCHHOURS");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("BRANCHNAME"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("BRANCHNAME");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("SPEC_NormOT1"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("SPEC_NormOT1");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("SPEC_NormOT2"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("SPEC_NormOT2");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("OFFOT"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("OFFOT");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("SPEC_OffOT1"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("SPEC_OffOT1");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("SPEC_OffOT2"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("SPEC_OffOT2");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("HOLOT"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("HOLOT");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("SPEC_HOLOT1"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("SPEC_HOLOT1");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("SPEC_HOLOT2"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("SPEC_HOLOT2");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("SUPPOSEDWORKHOURS"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("SUPPOSEDWORKHOURS");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("TOTALMINSWORKED"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("TOTALMINSWORKED");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("StatusCode"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("StatusCode");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("NORMOTMIN"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("NORMOTMIN");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("OFFOTMIN"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("OFFOTMIN");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("HOLOTMIN"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("HOLOTMIN");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("LATEINMIN"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("LATEINMIN");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("EARLYOUTMIN"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("EARLYOUTMIN");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("TOTDEFWORKHRS"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("TOTDEFWORKHRS");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("TOTSUPWORKHRS"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("TOTSUPWORKHRS");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("OVERTIMESTATUS"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("OVERTIMESTATUS");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("NIGHTORMORN"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("NIGHTORMORN");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("LUNCHINTIME"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("LUNCHINTIME");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("LUNCHOUTTIME"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("LUNCHOUTTIME");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("INNOTATION"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("INNOTATION");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("OUTNOTATION"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("OUTNOTATION");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("SHIFT_STARTTIME"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("SHIFT_STARTTIME");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("SHIFT_ENDTIME"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("SHIFT_ENDTIME");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("BREAKHOURSMINS"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("BREAKHOURSMINS");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("LUNCHHOURSMINS"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("LUNCHHOURSMINS");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("WEEKDAY_WORKHRS"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("WEEKDAY_WORKHRS");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("WEEKNUMBER"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("WEEKNUMBER");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("FNATTENDANCECODE"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("FNATTENDANCECODE");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("ANATTENDANCECODE"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("ANATTENDANCECODE");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("DESIGNATION"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("DESIGNATION");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("processDate"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("processDate");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("processDay"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("processDay");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("processMonth"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("processMonth");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("OVERTIME"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("OVERTIME");
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("BRANCHNAME"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns["BRANCHNAME"].ColumnName = "Level";
                }
                // FirstSession becomes "Attendance", which has no caption mapping, so the caption
                // reads "Attendance".
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("FirstSession"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns["FirstSession"].ColumnName = "Attendance";
                }
                if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("NORMOT"))
                {
                    dsEmp.Tables[0].DefaultView.Table.Columns.Remove("NORMOT");
                }
                if (dsEmp.Tables[0].Columns.Contains("MonthNo"))
                {
                    dsEmp.Tables[0].Columns.Remove("MonthNo");
                }
                break;
            case "LateEntry":
                // LateEntry, like the other guarded cases, changes nothing when the table is
                // missing or empty.
                if (dsEmp.Tables.Count > 0 && dsEmp.Tables[0].Rows.Count > 0)
                {
                    if (dsEmp.Tables[0].Columns.Contains("Peocess_Rec_ID"))
                    {
                        dsEmp.Tables[0].Columns.Remove("Peocess_Rec_ID");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("Gender"))
                    {
                        dsEmp.Tables[0].Columns.Remove("Gender");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("LateInMins"))
                    {
                        dsEmp.Tables[0].Columns.Remove("LateInMins");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("format"))
                    {
                        dsEmp.Tables[0].Columns.Remove("format");
                    }
                }
                break;
            case "Punctuality":
                if (dsEmp.Tables.Count > 0 && dsEmp.Tables[0].Rows.Count > 0)
                {
                    // Removing columns shifts the later ones left, which changes which columns
                    // fall within Punctuality's limit of six data cells in the row loop.
                    if (dsEmp.Tables[0].Columns.Contains("shift_shortName"))
                    {
                        dsEmp.Tables[0].Columns.Remove("shift_shortName");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("shift_Id"))
                    {
                        dsEmp.Tables[0].Columns.Remove("shift_Id");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("Level Name"))
                    {
                        dsEmp.Tables[0].Columns.Remove("Level Name");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("TitleName"))
                    {
                        dsEmp.Tables[0].Columns.Remove("TitleName");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("format"))
                    {
                        dsEmp.Tables[0].Columns.Remove("format");
                    }
                }
                break;
            // EarlyExit is matched here in its raw form. The row loop later applies the ten-cell
            // limit under the rewritten "Early Exit" name, so the columns left after these
            // removals decide which ten are shown.
            case "EarlyExit":
                if (dsEmp.Tables.Count > 0 && dsEmp.Tables[0].Rows.Count > 0)
                {
                    if (dsEmp.Tables[0].Columns.Contains("Process_Rec_ID"))
                    {
                        dsEmp.Tables[0].Columns.Remove("Process_Rec_ID");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("Gender"))
                    {
                        dsEmp.Tables[0].Columns.Remove("Gender");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("LevelId"))
                    {
                        dsEmp.Tables[0].Columns.Remove("LevelId");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("format"))
                    {
                        dsEmp.Tables[0].Columns.Remove("format");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("shift_id"))
                    {
                        dsEmp.Tables[0].Columns.Remove("shift_id");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("EarlyOutMins"))
                    {
                        dsEmp.Tables[0].Columns.Remove("EarlyOutMins");
                    }
                }
                break;
            case "OnDutyEntry":
            case "OnDuty":
                // These renames give the on-duty columns names that GenerateExcelHeaders either
                // maps or shows directly: "Out Date" and "Out Time" map to the same captions,
                // "Level Name" maps to " Level Name", and "Entry Date" is shown as written.
                if (dsEmp.Tables.Count > 0 && dsEmp.Tables[0].Rows.Count > 0)
                {
                    if (dsEmp.Tables[0].Columns.Contains("Gender"))
                    {
                        dsEmp.Tables[0].Columns.Remove("Gender");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("Onduty_ID"))
                    {
                        dsEmp.Tables[0].Columns.Remove("Onduty_ID");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("name"))
                    {
                        dsEmp.Tables[0].Columns["name"].ColumnName = "Level Name";
                    }
                    if (dsEmp.Tables[0].Columns.Contains("Onduty_ToDate"))
                    {
                        dsEmp.Tables[0].Columns["Onduty_ToDate"].ColumnName = "Out Date";
                    }
                    if (dsEmp.Tables[0].Columns.Contains("Onduty_ToTime"))
                    {
                        dsEmp.Tables[0].Columns["Onduty_ToTime"].ColumnName = "Out Time";
                    }
                    if (dsEmp.Tables[0].Columns.Contains("Onduty_EntryDate"))
                    {
                        dsEmp.Tables[0].Columns["Onduty_EntryDate"].ColumnName = "Entry Date";
                    }
                }
                break;
            case "ShiftNotAllocated":
                // Tables[0] is read without checking the table count; the row check only skips the
                // work for an empty table.
                if (dsEmp.Tables[0].Rows.Count > 0)
                {
                    if (dsEmp.Tables[0].Columns.Contains("TotalMinsWorked"))
                    {
                        dsEmp.Tables[0].Columns.Remove("TotalMinsWorked");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("TotalLessMins"))
                    {
                        dsEmp.Tables[0].Columns.Remove("TotalLessMins");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("SHIFT_SHORTNAME"))
                    {
                        dsEmp.Tables[0].Columns.Remove("SHIFT_SHORTNAME");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("Gender"))
                    {
                        dsEmp.Tables[0].Columns.Remove("Gender");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("TOTALMINSALLOCATED"))
                    {
                        dsEmp.Tables[0].Columns.Remove("TOTALMINSALLOCATED");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("BRANCHNAME"))
                    {
                        dsEmp.Tables[0].Columns.Remove("BRANCHNAME");
                    }

                }
                break;
            case "Discrepancy":
                if (dsEmp.Tables[0].Rows.Count > 0)
                {
                    if (dsEmp.Tables[0].Columns.Contains("clk_id"))
                    {
                        dsEmp.Tables[0].Columns.Remove("clk_id");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("clk_EmpId"))
                    {
                        // The new name "Employee ID" upper-cases to EMPLOYEE ID, which
                        // GenerateExcelHeaders captions as " Employee ID".
                        dsEmp.Tables[0].Columns["clk_EmpId"].ColumnName = "Employee ID";
                    }
                    if (dsEmp.Tables[0].Columns.Contains("clk_InTime"))
                    {
                        dsEmp.Tables[0].Columns["clk_InTime"].ColumnName = "In Time";
                    }
                    if (dsEmp.Tables[0].Columns.Contains("clk_OutTime"))
                    {
                        dsEmp.Tables[0].Columns["clk_OutTime"].ColumnName = "Out Time";
                    }
                    if (dsEmp.Tables[0].Columns.Contains("ClockDate"))
                    {
                        // "Shift Date" and, below, "Level" have no caption mapping, so they appear
                        // as written.
                        dsEmp.Tables[0].Columns["ClockDate"].ColumnName = "Shift Date";
                    }
                    if (dsEmp.Tables[0].Columns.Contains("format"))
                    {
                        dsEmp.Tables[0].Columns.Remove("format");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("Gender"))
                    {
                        dsEmp.Tables[0].Columns.Remove("Gender");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("Level Name"))
                    {
                        dsEmp.Tables[0].Columns["Level Name"].ColumnName = "Level";
                    }
                }
                break;
            case "Attendance Summary":
                // Applies the same removals as the MonthlyAttendance case, but only when Tables[0]
                // exists and has rows.
                if (dsEmp.Tables.Count > 0 && dsEmp.Tables[0].Rows.Count > 0)
                {
                    if (dsEmp.Tables[0].Columns.Contains("EARLYOUT1"))
                    {
                        dsEmp.Tables[0].Columns.Remove("EARLYOUT1");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("LATEIN1"))
                    {
                        dsEmp.Tables[0].Columns.Remove("LATEIN1");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("NORMOT1"))
                    {
                        dsEmp.Tables[0].Columns.Remove("NORMOT1");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("OFFOT1"))
                    {
                        dsEmp.Tables[0].Columns.Remove("OFFOT1");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("HOLOT1"))
                    {
                        dsEmp.Tables[0].Columns.Remove("HOLOT1");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("Intime1"))
                    {
                        dsEmp.Tables[0].Columns.Remove("Intime1");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("Intime2"))
                    {
                        dsEmp.Tables[0].Columns.Remove("Intime2");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("Intime3"))
                    {
                        dsEmp.Tables[0].Columns.Remove("Intime3");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("Intime4"))
                    {
                        dsEmp.Tables[0].Columns.Remove("Intime4");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("OutTime1"))
                    {
                        dsEmp.Tables[0].Columns.Remove("OutTime1");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("OutTime2"))
                    {
                        dsEmp.Tables[0].Columns.Remove("OutTime2");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("OutTime3"))
                    {
                        dsEmp.Tables[0].Columns.Remove("OutTime3");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("OutTime4"))
                    {
                        dsEmp.Tables[0].Columns.Remove("OutTime4");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("OutTime5"))
                    {
                        dsEmp.Tables[0].Columns.Remove("OutTime5");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("AcutalWorkedHours"))
                    {
                        dsEmp.Tables[0].Columns.Remove("AcutalWorkedHours");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("Intime5"))
                    {
                        dsEmp.Tables[0].Columns.Remove("Intime5");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("Department"))
                    {
                        dsEmp.Tables[0].Columns.Remove("Department");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("SECONDSESSION"))
                    {
                        dsEmp.Tables[0].Columns.Remove("SECONDSESSION");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("BREAKHOURS"))
                    {
                        dsEmp.Tables[0].Columns.Remove("BREAKHOURS");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("LUNCHHOURS"))
                    {
                        dsEmp.Tables[0].Columns.Remove("LUNCHHOURS");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("BRANCHNAME"))
                    {
                        dsEmp.Tables[0].Columns.Remove("BRANCHNAME");
                    }
                    if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("NORMOT"))
                    {
                        dsEmp.Tables[0].DefaultView.Table.Columns.Remove("NORMOT");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("SPEC_NormOT1"))
                    {
                        dsEmp.Tables[0].Columns.Remove("SPEC_NormOT1");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("SPEC_NormOT2"))
                    {
                        dsEmp.Tables[0].Columns.Remove("SPEC_NormOT2");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("OFFOT"))
                    {
                        dsEmp.Tables[0].Columns.Remove("OFFOT");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("SPEC_OffOT1"))
                    {
                        dsEmp.Tables[0].Columns.Remove("SPEC_OffOT1");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("SPEC_OffOT2"))
                    {
                        dsEmp.Tables[0].Columns.Remove("SPEC_OffOT2");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("HOLOT"))
                    {
                        dsEmp.Tables[0].Columns.Remove("HOLOT");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("SPEC_HOLOT1"))
                    {
                        dsEmp.Tables[0].Columns.Remove("SPEC_HOLOT1");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("SPEC_HOLOT2"))
                    {
                        dsEmp.Tables[0].Columns.Remove("SPEC_HOLOT2");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("SUPPOSEDWORKHOURS"))
                    {
                        dsEmp.Tables[0].Columns.Remove("SUPPOSEDWORKHOURS");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("TOTALMINSWORKED"))
                    {
                        dsEmp.Tables[0].Columns.Remove("TOTALMINSWORKED");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("StatusCode"))
                    {
                        dsEmp.Tables[0].Columns.Remove("StatusCode");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("NORMOTMIN"))
                    {
                        dsEmp.Tables[0].Columns.Remove("NORMOTMIN");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("OFFOTMIN"))
                    {
                        dsEmp.Tables[0].Columns.Remove("OFFOTMIN");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("HOLOTMIN"))
                    {
                        dsEmp.Tables[0].Columns.Remove("HOLOTMIN");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("LATEINMIN"))
                    {
                        dsEmp.Tables[0].Columns.Remove("LATEINMIN");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("EARLYOUTMIN"))
                    {
                        dsEmp.Tables[0].Columns.Remove("EARLYOUTMIN");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("TOTDEFWORKHRS"))
                    {
                        dsEmp.Tables[0].Columns.Remove("TOTDEFWORKHRS");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("TOTSUPWORKHRS"))
                    {
                        dsEmp.Tables[0].Columns.Remove("TOTSUPWORKHRS");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("OVERTIMESTATUS"))
                    {
                        dsEmp.Tables[0].Columns.Remove("OVERTIMESTATUS");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("NIGHTORMORN"))
                    {
                        dsEmp.Tables[0].Columns.Remove("NIGHTORMORN");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("LUNCHINTIME"))
                    {
                        dsEmp.Tables[0].Columns.Remove("LUNCHINTIME");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("LUNCHOUTTIME"))
                    {
                        dsEmp.Tables[0].Columns.Remove("LUNCHOUTTIME");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("INNOTATION"))
                    {
                        dsEmp.Tables[0].Columns.Remove("INNOTATION");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("OUTNOTATION"))
                    {
                        dsEmp.Tables[0].Columns.Remove("OUTNOTATION");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("SHIFT_STARTTIME"))
                    {
                        dsEmp.Tables[0].Columns.Remove("SHIFT_STARTTIME");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("SHIFT_ENDTIME"))
                    {
                        dsEmp.Tables[0].Columns.Remove("SHIFT_ENDTIME");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("BREAKHOURSMINS"))
                    {
                        dsEmp.Tables[0].Columns.Remove("BREAKHOURSMINS");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("LUNCHHOURSMINS"))
                    {
                        dsEmp.Tables[0].Columns.Remove("LUNCHHOURSMINS");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("WEEKDAY_WORKHRS"))
                    {
                        dsEmp.Tables[0].Columns.Remove("WEEKDAY_WORKHRS");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("WEEKNUMBER"))
                    {
                        dsEmp.Tables[0].Columns.Remove("WEEKNUMBER");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("FNATTENDANCECODE"))
                    {
                        dsEmp.Tables[0].Columns.Remove("FNATTENDANCECODE");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("ANATTENDANCECODE"))
                    {
                        dsEmp.Tables[0].Columns.Remove("ANATTENDANCECODE");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("DESIGNATION"))
                    {
                        dsEmp.Tables[0].Columns.Remove("DESIGNATION");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("processDate"))
                    {
                        dsEmp.Tables[0].Columns.Remove("processDate");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("processDay"))
                    {
                        dsEmp.Tables[0].Columns.Remove("processDay");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("processMonth"))
                    {
                        dsEmp.Tables[0].Columns.Remove("processMonth");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("OVERTIME"))
                    {
                        dsEmp.Tables[0].Columns.Remove("OVERTIME");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("MonthNo"))
                    {
                        dsEmp.Tables[0].Columns.Remove("MonthNo");
                    }
                    if (dsEmp.Tables[0].Columns.Contains("BRANCHNAME"))
                    {
                        dsEmp.Tables[0].Columns["BRANCHNAME"].ColumnName = "Level";
                    }
                    if (dsEmp.Tables[0].DefaultView.Table.Columns.Contains("FirstSession"))
                    {
                        dsEmp.Tables[0].DefaultView.Table.Columns["FirstSession"].ColumnName = "Attendance";
                    }
                }
                break;
            default:
                break;
        }
        // The returned DataSet is the same instance as the argument, with its Tables[0] already
        // changed.
        return dsEmp;
    }

    /// <summary>
    /// Returns the span for the title cells. For each listed name, the value equals the data
    /// columns the row loop keeps plus Sl.No.; for example, Worked Days keeps 6 data columns, and 6
    /// + 1 = 7. The name passed in is the one from before the caption rewrite, so an unspaced name
    /// such as "EarlyExit" does not match "Early Exit" and gets the default.
    /// </summary>
    private static int GetColspanValue(string rptName)
    {
        // 9 means no fixed span; ExportToExcel replaces it with the data column count plus one.
        int result = 9;
        switch (rptName)
        {
            case "Less Hours Worked - Summary":
                result = 10;
                break;
            case "All Swipes":
                result = 17;
                break;
            case "All Swipes First and Last Punch Details":
            case "All Swipes Report With Matched Punches":
            case "Other All Swipes Details":
                result = 14;
                break;
            case "All Swipes Report Without Matched Punches":
                result = 16;
                break;
            // 17 is the 16 data columns the row loop keeps (i 0 to 15) plus Sl.No.
            case "Labour - Monthly Attendance":
                result = 17;
                break;
            case "General Monthly":
                result = 14;
                break;
            case "Raw Data":
                result = 8;
                break;
            case "Worked Days":
            case "Punctuality":
                result = 7;
                break;
            case "Less Hours Worked - Detail":

            case "Early Exit":
            case "Early Entry":
            case "Daily Wages Penalty Detail":
            case "Daily Wages Penalty Summary":
                result = 11;
                break;
            case "OverTimeSanction":
                // OverTimeSanction writes no organisation or title row, so ExportToExcel never
                // uses this span.
                result = 30;
                break;
        }
        return result;
    }


    /// <summary>
    /// Writes exactly one caption cell for a column. The upper-cased column name selects either a
    /// fixed caption or the Text of a page control. When nothing matches, or the chosen control's
    /// Text is empty, the column name itself is written, without encoding. The caption loop calls
    /// this once per kept column, so each call has to produce exactly one cell to keep captions
    /// aligned with the data.
    /// </summary>
    private void GenerateExcelHeaders(DataColumn dc)
    {
        string tempDC = "";
        switch (dc.ColumnName.ToUpper())
        {
            case "SHIFT_ALLOW":
                // Allowance captions come from page label Text, so they follow whatever text is
                // set on those labels.
                tempDC = Convert.ToString(lblshift.Text);
                break;
            case "FOOD_ALLOW":
                tempDC = Convert.ToString(lblfood.Text);
                break;
            case "MEAL_ALLOW":
                tempDC = Convert.ToString(lblmeal.Text);
                break;
            case "SH_ALLOW":
                tempDC = Convert.ToString(lblSH.Text);
                break;

            case "MONTH OF DEDUCTION":
                tempDC = "Month";
                break;
            case "TOTALLATEIN":
                tempDC = "Late Hours";
                break;
            case "TOTALEARLYOUT":
                tempDC = "Early Exit Hours";
                break;
            case "LATEINDEDUCTION":
            case "EARLYOUTDEDUCTION":
                tempDC = "Deduction Wages";
                break;
            case "SLNO":
                tempDC = " Sl.No.";
                break;
            case "EMPLOYEE NAME":
            case "EMPNAME":
            case "EMPLOYEENAME":
            case "EMPLOYEE_FIRSTNAME":
            case "EMPLOYEE_NAME":
                tempDC = "Employee Name";
                break;
            // Several source spellings of the employee id share one caption, including the
            // "Employee ID" produced by the Discrepancy rename. The leading space is part of the
            // caption text.
            case "EMPLOYEE ID":
            case "EMPLOYEE_ID":
            case "EMPLOYEE_CODE_ID":
            case "CARDNO":
            case "ONDUTY_EMPLOYEE_ID":
            case "MANUALTIMEENTRY_EMPLOYEE_ID":
                tempDC = " Employee ID";
                break;
            case "DESIGNATION":
            case "TITLENAME":
                tempDC = " Designation";
                break;
            case "LEVEL NAME":
            case "BRANCHNAME":
            case "LEVELNAME":
            case "DEPTNAME":
                tempDC = " Level Name";
                break;
            case "SHIFTOUT":
                tempDC = "Shift Out Time";
                break;
            case "EARLYOUT":
            case "EARLYBY":
                tempDC = "Early by Hrs";
                break;
            case "GENDER":
                tempDC = "Gender";
                break;
            case "TOTAL DAYS WORKED":
                tempDC = "Total Days Worked (Present)";
                break;
            // All shift short-name spellings share "Shift Timing". For Canteen, the report's own
            // switch writes "Shift" for SHIFT_SHORTNAME before this method is reached.
            case "SHIFT_SHORTNAME":
            case "SHFTSHRTNAME":
            case "SHIFT_SHARTNAME":
            case "SSN":
                tempDC = "Shift Timing";
                break;
            case "DATE":
                tempDC = "Date";
                break;
            case "IN READER ID":
                tempDC = "In ReaderID";
                break;
            case "IN DATE":
            case "INDATE":
            case "MANUALTIMEENTRY_INDATE":
                tempDC = "In Date";
                break;
            case "IN TIME":
            case "INTIME":
            case "MANUALTIMEENTRY_INTIME":
                tempDC = "In Time";
                break;
            case "IN PUNCH TYPE":
            case "CLK_INPUNCHTYPE":
                tempDC = "In Punch Type";
                break;
            case "OUT PUNCH TYPE":
            case "CLK_OUTPUNCHTYPE":
                tempDC = "Out Punch Type";
                break;
            case "OUT READER ID":
                tempDC = "Out ReaderID";
                break;
            case "OUT DATE":
            case "MANUALTIMEENTRY_OUTDATE":
            case "OUTDATE":
            case "ONDUTY_TODATE":
                tempDC = "Out Date";
                break;
            case "OUT TIME":
            case "OUTTIME":
            case "ONDUTY_TOTIME":
            case "MANUALTIMEENTRY_OUTTIME":
                tempDC = "Out Time";
                break;
            case "REMARKS":
                tempDC = "Remarks";
                break;
            case "HRSWORK":
                tempDC = "Hours Worked";
                break;
            case "EXCESS":
                tempDC = "Excess / Discrepancy Hours(hh:mm)";
                break;
            case "TERMINAL_NAME":
                tempDC = "Terminal ID";
                break;
            case "SHIFT_TOTALWORKINGHOURS":
                tempDC = "Defined Work Hours";
                break;
            case "TOTALLESSHRS":
                tempDC = "Less Hours";
                break;
            case "PUNCHDATE":
                tempDC = "Punch Date";
                break;
            case "PUNCHTIME":
                tempDC = "Punch Time";
                break;
            case "PUNCHTYPE":
                tempDC = "Punch Type (Value)";
                break;
            case "PROCESS":
            case "ONDUTY_STATUS":
            case "MANUALTIMEENTRY_STATUS":
            case "OVERTIMESTATUS":
                tempDC = "Status";
                break;
            case "BREAKHOURS":
                tempDC = "TBH";
                break;
            case "LUNCHHOURS":
                tempDC = "TLH";
                break;
            case "OVERTIMEHOURS":
                tempDC = "OT";
                break;
            case "LATEIN":
                tempDC = "Late In";
                break;
            case "FIRSTSESSION":
            case "FIRST SESSION":
                tempDC = "First Session";
                break;
            case "SECONDSESSION":
            case "SECOND SESSION":
                tempDC = "Second Session";
                break;
            case "SHIFTIN":
                tempDC = "Shift Time";
                break;
            case "OUTPUNCH":
            case "INPUNCH":
                tempDC = "Punch Type";
                break;
            case "PRESENT":
                tempDC = "Present";
                break;
            case "ABSENT":
                tempDC = "Absent";
                break;
            case "TOTAL LATE DAYS":
                tempDC = "Total Late Days";
                break;
            case "TOTAL LATE HOURS":
                tempDC = "Total Late Hours";
                break;
            case "TOTAL EARLY EXIT DAYS":
                tempDC = "Total Early Exit Days";
                break;
            case "TOTAL EARLY EXIT HOURS":
                tempDC = "Total Early Exit Hours";
                break;
            case "TOTAL OT DAYS":
                tempDC = "Total OT Days";
                break;
            case "TOTAL OT HOURS":
                tempDC = "Total OT Hours";
                break;
            // OFFOT, HOLOT and NORMOT get generic captions here. The OverTimeSanction and Over
            // Time branches write their own captions for OFFOT and HOLOT before this method is
            // reached.
            case "OFFOT":
                tempDC = "WO-OT Hours";
                break;
            case "HOLOT":
                tempDC = "H-OT Hours";
                break;
            case "NORMOT":
                tempDC = "WD-OT Hours";
                break;
            case "NORM OT HRS":
                tempDC = "Norm OT Hrs";
                break;
            case "WEEKOFF OT HRS":
                tempDC = "WeekOff OT Hrs";
                break;
            case "HOLIDAY OT HRS":
                tempDC = "Holiday OT Hrs";
                break;
            case "OTHERS":
                tempDC = "Others";
                break;
            case "TOTAL_HOURSWORKINMINS":
                tempDC = "Total Hours Worked";
                break;
            case "SHIFT_STARTTIME":
                tempDC = "Shift In Time";
                break;
            case "ONDUTY_FROMDATE":
                tempDC = "From Date";
                break;
            case "ONDUTY_FROMTIME":
                tempDC = "From Time";
                break;
            case "ONDUTY_REASON":
            case "MANUALTIMEENTRY_REASON":
                tempDC = "Reason";
                break;
            case "CREATED_BY":
                tempDC = "Created By";
                break;
            case "CREATED_DATETIME":
                tempDC = "Created on";
                break;
            case "TOTALMINSALLOCATED":
                tempDC = "Total Hours Allocated";
                break;
            case "TOTALLESSHRSCOUNTDAYS":
                tempDC = "Less Hours - Days";
                break;
            case "WORKINGDAYS":
                tempDC = "Working Days";
                break;
            case "ACTHRSOT":
                tempDC = Convert.ToString(ACTHRSOT.Text);
                break;
            // HRSOT gets this fixed caption only for reports other than OverTimeSanction and Over
            // Time, which caption it earlier.
            case "HRSOT":
                tempDC = "Modified Week Day OT Hrs";
                break;
            case "ACTOFFOT":
                tempDC = Convert.ToString(ACTOFFOT.Text);
                break;
            case "ACTHOLOT":
                tempDC = Convert.ToString(ACTHOLOT.Text);
                break;
            // Special OT captions come from page controls named after the columns. For
            // OverTimeSanction, this is reached only when the matching flag allows the column.
            case "SPEC_NORMOT1":
                tempDC = Convert.ToString(SPEC_NormOT1.Text);
                break;
            case "MODIFIED_SPEC_NORMOTHRS1":
                tempDC = Convert.ToString(Modified_Spec_NormOTHrs1.Text);
                break;
            case "SPEC_NORMOT2":
                tempDC = Convert.ToString(SPEC_NormOT2.Text);
                break;
            case "MODIFIED_SPEC_NORMOTHRS2":
                tempDC = Convert.ToString(Modified_Spec_NormOTHrs2.Text);
                break;
            case "SPEC_OFFOT1":
                tempDC = Convert.ToString(SPEC_OffOT1.Text);
                break;
            case "MODIFIED_SPEC_OFFOTHRS1":
                tempDC = Convert.ToString(Modified_Spec_OffOTHrs1.Text);
                break;
            case "SPEC_OFFOT2":
                tempDC = Convert.ToString(SPEC_OffOT2.Text);
                break;
            case "MODIFIED_SPEC_OFFOTHRS2":
                tempDC = Convert.ToString(Modified_Spec_OffOTHrs2.Text);
                break;
            case "SPEC_HOLOT1":
                tempDC = Convert.ToString(SPEC_HOLOT1.Text);
                break;
            case "MODIFIED_SPEC_HOLOTHRS1":
                tempDC = Convert.ToString(Modified_Spec_HolOTHrs1.Text);
                break;
            case "SPEC_HOLOT2":
                tempDC = Convert.ToString(SPEC_HOLOT2.Text);
                break;
            case "MODIFIED_SPEC_HOLOTHRS2":
                tempDC = Convert.ToString(Modified_Spec_HolOTHrs2.Text);
                break;

            // Modified allowance captions come from the matching modified labels.
            case "MODIFIED_SHIFT_ALLOW":
                tempDC = Convert.ToString(lblshiftModified.Text);
                break;
            case "MODIFIED_FOOD_ALLOW":
                tempDC = Convert.ToString(lblfoodModified.Text);
                break;
            case "MODIFIED_MEAL_ALLOW":
                tempDC = Convert.ToString(lblmealModified.Text);
                break;
            case "MODIFIED_SH_ALLOW":
                tempDC = Convert.ToString(lblSHmodified.Text);
                break;


            case "AF ATTENDANCE":
                tempDC = "AN Attendance";
                break;
            case "HRSEXTRA":
                tempDC = "Extra Hours";
                break;
            case "MODIFIED_BY":
                tempDC = "Modify By";
                break;
            case "MODIFIED_DATETIME":
                tempDC = "Modify On";
                break;
            case "NOTALLOCATEDDATES":
                tempDC = "Not Allocated Dates";
                break;
        }

        // An empty caption, including an empty control Text, falls back to the column name, so no
        // caption cell is left blank.
        if (tempDC != "")
        {
            Response.Write("<td class='xl68'> " + tempDC + "</td>");
        }
        else Response.Write("<td class='xl68'> " + dc.ColumnName + "</td>");

    }
}
