// Stand-in for DevExpress.Web.ASPxGridViewExporter (DevExpress ASP.NET WebForms, not served by any
// registry). Writes the rows of the grid named by GridViewID to the response: xlsx and xls through
// NPOI, csv as text, pdf as a plain table through iTextSharp. The page layout settings are kept as
// given; the pdf uses paper, orientation, margins and the page header's centre text.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using iTextSharp.text;
using iTextSharp.text.pdf;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace DevExpress.Web
{
    /// <summary>Left, centre and right text of an exported page header.</summary>
    public class GridViewExporterHeaderFooter
    {
        public string Left { get; set; } = "";
        public string Center { get; set; } = "";
        public string Right { get; set; } = "";
    }

    [ParseChildren(true), PersistChildren(false)]
    public partial class ASPxGridViewExporter : Control
    {
        /// <summary>ID of the grid to export, found in the exporter's naming container.</summary>
        public string GridViewID { get; set; } = "";
        public string FileName { get; set; } = "";
        public GridViewExportedRowType ExportedRowType { get; set; } = GridViewExportedRowType.All;
        public bool Landscape { get; set; }
        public PaperKind PaperKind { get; set; } = PaperKind.Letter;
        /// <summary>Margins in hundredths of an inch.</summary>
        public int LeftMargin { get; set; } = -1;
        public int RightMargin { get; set; } = -1;
        public int TopMargin { get; set; } = -1;
        public int BottomMargin { get; set; } = -1;
        /// <summary>
        /// MaxColumnWidth is kept but never read in this stub, whereas the real exporter uses it to
        /// cap the width of exported columns.
        /// </summary>
        public int MaxColumnWidth { get; set; } = 300;

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridViewExporterHeaderFooter PageHeader { get; } = new GridViewExporterHeaderFooter();

        public void WriteXlsxToResponse() { Write(ToWorkbook(new XSSFWorkbook()), "xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", null); }
        public void WriteXlsToResponse() { WriteXlsToResponse(null); }
        public void WriteXlsToResponse(string fileName) { Write(ToWorkbook(new HSSFWorkbook()), "xls", "application/vnd.ms-excel", fileName); }
        public void WriteCsvToResponse() { WriteCsvToResponse(null); }
        public void WriteCsvToResponse(string fileName) { Write(ToCsv(), "csv", "text/csv", fileName); }
        public void WritePdfToResponse() { Write(ToPdf(), "pdf", "application/pdf", null); }

        ASPxGridView Grid()
        {
            Control c = NamingContainer?.FindControl(GridViewID) ?? Find(Page, GridViewID);
            return c as ASPxGridView ?? throw new HttpException("ASPxGridViewExporter: no grid with ID '" + GridViewID + "'.");
        }

        static Control Find(Control root, string id)
        {
            if (root == null) return null;
            foreach (Control c in root.Controls)
            {
                if (c.ID == id) return c;
                Control found = Find(c, id);
                if (found != null) return found;
            }
            return null;
        }

        void Data(out List<GridViewDataColumn> columns, out List<DataRow> rows)
        {
            ASPxGridView grid = Grid();
            columns = grid.ExportColumns();
            rows = new List<DataRow>(grid.ExportRows(ExportedRowType));
        }

        static string Caption(GridViewDataColumn c) => c.Caption.Length > 0 ? c.Caption : c.FieldName;

        static string Text(object value) => value is DateTime d ? d.ToString(d.TimeOfDay == TimeSpan.Zero ? "d" : "g") : Convert.ToString(value);

        /// <summary>
        /// Each cell gets only its raw value, plus one fixed date format for DateTime values,
        /// unlike the real exporter, which carries the grid's column display formats and styles
        /// into the workbook.
        /// </summary>
        byte[] ToWorkbook(IWorkbook book)
        {
            Data(out var columns, out var rows);
            ISheet sheet = book.CreateSheet("Sheet1");
            ICellStyle dateStyle = book.CreateCellStyle();
            dateStyle.DataFormat = book.CreateDataFormat().GetFormat("yyyy-mm-dd hh:mm");
            IRow header = sheet.CreateRow(0);
            for (int c = 0; c < columns.Count; c++) header.CreateCell(c).SetCellValue(Caption(columns[c]));
            for (int r = 0; r < rows.Count; r++)
            {
                IRow row = sheet.CreateRow(r + 1);
                for (int c = 0; c < columns.Count; c++)
                {
                    object v = rows[r][columns[c].FieldName];
                    ICell cell = row.CreateCell(c);
                    switch (v)
                    {
                        case DBNull _: break;
                        case bool b: cell.SetCellValue(b); break;
                        case DateTime d: cell.SetCellValue(d); cell.CellStyle = dateStyle; break;
                        case byte _: case short _: case int _: case long _: case float _: case double _: case decimal _:
                            cell.SetCellValue(Convert.ToDouble(v, CultureInfo.InvariantCulture)); break;
                        default: cell.SetCellValue(Convert.ToString(v)); break;
                    }
                }
            }
            using (var ms = new MemoryStream())
            {
                book.Write(ms, false);
                return ms.ToArray();
            }
        }

        byte[] ToCsv()
        {
            Data(out var columns, out var rows);
            var sb = new StringBuilder();
            sb.AppendLine(string.Join(",", columns.ConvertAll(c => Quote(Caption(c)))));
            foreach (DataRow row in rows) sb.AppendLine(string.Join(",", columns.ConvertAll(c => Quote(Text(row[c.FieldName])))));
            return Encoding.UTF8.GetBytes("\uFEFF" + sb);
        }

        static string Quote(string s) => s.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? s : "\"" + s.Replace("\"", "\"\"") + "\"";

        byte[] ToPdf()
        {
            Data(out var columns, out var rows);
            // Only A3, A4 and Legal are mapped here; every other PaperKind falls back to Letter,
            // while the real exporter honours the full range of paper kinds.
            Rectangle size = PaperKind == PaperKind.A3 ? PageSize.A3 : PaperKind == PaperKind.A4 ? PageSize.A4 : PaperKind == PaperKind.Legal ? PageSize.Legal : PageSize.Letter;
            if (Landscape) size = size.Rotate();
            float Points(int hundredths) => hundredths < 0 ? 36f : hundredths * 72f / 100f;
            using (var ms = new MemoryStream())
            {
                var doc = new Document(size, Points(LeftMargin), Points(RightMargin), Points(TopMargin), Points(BottomMargin));
                PdfWriter.GetInstance(doc, ms);
                doc.Open();
                var font = FontFactory.GetFont(FontFactory.HELVETICA, 8);
                // The three header parts are joined into one centred bold line on the first page
                // only, unlike the real exporter, which prints the left, centre and right texts in
                // their places as a header on every page.
                string title = string.Join("   ", new[] { PageHeader.Left, PageHeader.Center, PageHeader.Right }).Trim();
                if (title.Length > 0) doc.Add(new Paragraph(title, FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 11)) { Alignment = Element.ALIGN_CENTER, SpacingAfter = 8 });
                var pdfTable = new PdfPTable(Math.Max(columns.Count, 1)) { WidthPercentage = 100, HeaderRows = 1 };
                foreach (GridViewDataColumn c in columns) pdfTable.AddCell(new Phrase(Caption(c), FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 8)));
                foreach (DataRow row in rows)
                    foreach (GridViewDataColumn c in columns) pdfTable.AddCell(new Phrase(Text(row[c.FieldName]), font));
                if (columns.Count == 0) pdfTable.AddCell(new Phrase("", font));
                doc.Add(pdfTable);
                doc.Close();
                return ms.ToArray();
            }
        }

        void Write(byte[] content, string extension, string contentType, string fileName)
        {
            string name = (fileName ?? (FileName.Length > 0 ? FileName : GridViewID)) + "." + extension;
            HttpResponse response = Page.Response;
            response.Clear();
            response.ContentType = contentType;
            response.AddHeader("Content-Disposition", "attachment; filename=\"" + name.Replace("\"", "") + "\"");
            response.BinaryWrite(content);
            response.End();
        }
    }
}
