/*
 * Builds an SMS log report as a legacy .xls workbook and streams it to the browser as a download.
 * ExportExcel asks the SMS notification object for log rows that match the given filters. It
 * writes a title row, a styled header row and one bordered row per log entry, then serializes the
 * workbook to memory and ends the response with it as an attachment. Page_Load only tests the
 * SMSLog query value and takes no action on it.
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
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using System.IO;
using NPOI.SS.Util;
using NPOI.SS.UserModel;
using BorderStyle = NPOI.SS.UserModel.BorderStyle;
using NPOI.XSSF.UserModel;
using System.Resources;
using System.Globalization;

public partial class Masters_ExportData : System.Web.UI.Page
{
    cls_Common objCommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    SMSNotification objsms = new SMSNotification();
    DataSet ds_Checkuser = new DataSet();
    private ResourceManager rm;
    private CultureInfo ci;
    string gstrUserGroupName = string.Empty;
    string strScript = string.Empty;
    DataSet ds_Templates = new DataSet();
    DataSet dsSMSLogDetails = new DataSet();
    private int EmployeeID;
    string source_Language;
    string strFromdate;
    string gstrDateFormat;
    string strTodate;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["SMSLog"] == "SMSLogDetails")
        {

        }

    }


    protected void ExportExcel(int parentId, string TemplateName, string receivers, string fromdate, string todate, int status, string userGroup, string grade)
    {
        // status is narrowed with Convert.ToInt16, so a value outside -32768..32767 throws
        // OverflowException before the query runs. The result replaces the page-level dataset
        // field.
        dsSMSLogDetails = objsms.SelectLogDetails(parentId, Convert.ToString(TemplateName), Convert.ToString(receivers), Convert.ToString(fromdate), Convert.ToString(todate), Convert.ToInt16(status), userGroup, grade);
        HSSFWorkbook workbook = new HSSFWorkbook();
        ISheet sheet1 = workbook.CreateSheet("SMS Log Details");

        int rowIndex = 0;

        IRow row1 = sheet1.CreateRow(rowIndex);

        // The title style and the header style share this one bold maroon 10-point font, so
        // changing it changes both.
        HSSFFont fontHdr = (HSSFFont)workbook.CreateFont();
        // set the font to bold and set the size to make it stand out from the other text
        fontHdr.Boldweight = (Int16)FontBoldWeight.Bold;
        fontHdr.Color = HSSFColor.Maroon.Index;
        fontHdr.FontHeightInPoints = 10;

        HSSFCellStyle style2 = (HSSFCellStyle)workbook.CreateCellStyle();
        style2.SetFont(fontHdr);
        style2.FillForegroundColor = IndexedColors.White.Index;
        style2.FillPattern = FillPattern.SolidForeground;
        style2.BorderTop = BorderStyle.Thin;
        style2.BorderBottom = BorderStyle.Thin;
        style2.BorderLeft = BorderStyle.Thin;
        style2.BorderRight = BorderStyle.Thin;

        // Title style: centred and bold, but with no fill or borders, unlike the header style
        // above.
        HSSFCellStyle style1 = (HSSFCellStyle)workbook.CreateCellStyle();
        style1.SetFont(fontHdr);
        style1.Alignment = HorizontalAlignment.Center;

        // Body style: thin borders on all sides and the default font.
        HSSFCellStyle style3 = (HSSFCellStyle)workbook.CreateCellStyle();
        style3.BorderTop = BorderStyle.Thin;
        style3.BorderBottom = BorderStyle.Thin;
        style3.BorderLeft = BorderStyle.Thin;
        style3.BorderRight = BorderStyle.Thin;

        ICell newCell1 = row1.CreateCell(0);
        newCell1.SetCellValue("SMS Log Details");
        newCell1.CellStyle = style1;
        rowIndex++;

        // Report Table Header
        row1 = sheet1.CreateRow(rowIndex);
        row1.CreateCell(0).SetCellValue("Sl.No");
        row1.CreateCell(1).SetCellValue("Template Name");
        row1.CreateCell(2).SetCellValue("Message");
        row1.CreateCell(3).SetCellValue("Triggered Time");
        row1.CreateCell(4).SetCellValue("Receivers");
        row1.CreateCell(5).SetCellValue("Status");
        // Cells 0 to 5 were all created just above, so GetCell never returns null here. Adding a
        // column means widening this bound and the one in the data loop.
        for (int index = 0; index <= 5; index++) { row1.GetCell(index).CellStyle = style2; }
        rowIndex++;

        // Table rows
        int slno = 0;
        // Only the first table is read, and it must have the TemplateName, Message,
        // TriggeredTimings, Receivers and Status columns. Convert.ToString turns DBNull into an
        // empty cell. An empty table yields a sheet with only the title and header rows.
        foreach (DataRow dtRow in dsSMSLogDetails.Tables[0].Rows)
        {
            row1 = sheet1.CreateRow(rowIndex);
            // Serial numbers count data rows from 1, independent of rowIndex: the first entry
            // lands on sheet row 2 with Sl.No 1.
            slno = slno + 1;

            row1.CreateCell(0).SetCellValue(slno);
            row1.CreateCell(1).SetCellValue(Convert.ToString(dtRow["TemplateName"]));
            row1.CreateCell(2).SetCellValue(Convert.ToString(dtRow["Message"]));
            row1.CreateCell(3).SetCellValue(Convert.ToString(dtRow["TriggeredTimings"]));
            row1.CreateCell(4).SetCellValue(Convert.ToString(dtRow["Receivers"]));
            row1.CreateCell(5).SetCellValue(Convert.ToString(dtRow["Status"]));

            for (int index = 0; index <= 5; index++)
            {
                row1.GetCell(index).CellStyle = style3;
                // Sizing runs again after every data row, and the last pass measures the content
                // of all rows in each column.
                sheet1.AutoSizeColumn(index);
            }

            rowIndex++;
        }

        using (var exportData = new MemoryStream())
        {
            workbook.Write(exportData);
            // {0:d} gives the current culture's short date. Any slashes in it would read as path
            // separators in the file name, so they become dashes.
            string saveAsFileName = string.Format("SMSLogDetails-{0:d}.xls", DateTime.Now).Replace("/", "-");
            Response.ContentType = "application/vnd.ms-excel";
            Response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}", saveAsFileName));
            Response.Clear();
            // ToArray copies only the written length, so no unused buffer bytes follow the
            // workbook.
            Response.BinaryWrite(exportData.ToArray());
            // Response.End stops page processing here, so no page markup is appended after the
            // workbook bytes.
            Response.End();
        }
    }
}
