// Stand-in for the Crystal Reports web viewer (CrystalDecisions.Web.CrystalReportViewer), the parameter
// classes of CrystalDecisions.Shared and the ReportDocument members the report viewer page calls
// (PrintOptions, ExportToHttpResponse, Close/Clone/Dispose). No .rpt layout is read or rendered: the
// viewer shows the report's title (the loaded file's name, else the viewer's ID) and each data table
// bound to the report, except the header tables, as a plain HTML table with paging.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Shared
{
    public enum PaperSize { DefaultPaperSize, PaperA3, PaperA4, PaperCsheet, PaperLetter, PaperLegal }

    /// <summary>The report parameters given to the viewer.</summary>
    public class ParameterFields : List<ParameterField> { }

    public class ParameterField
    {
        public string Name { get; set; }
        public ParameterValues CurrentValues { get; } = new ParameterValues();
    }

    public class ParameterValues : List<ParameterValue> { }

    public abstract class ParameterValue { }

    public class ParameterDiscreteValue : ParameterValue
    {
        public object Value { get; set; }
    }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    public class PrintOptions
    {
        public PaperSize PaperSize { get; set; }
    }

    public partial class ReportDocument : IDisposable
    {
        public PrintOptions PrintOptions { get; } = new PrintOptions();

        /// <summary>The report's name: the loaded file's name without folder and extension (none for a folder).</summary>
        public string Name => string.IsNullOrEmpty(FileName) || !Path.HasExtension(FileName) ? null : Path.GetFileNameWithoutExtension(FileName);

        /// <summary>The data tables bound to the report, in the order they were first named.</summary>
        public IEnumerable<KeyValuePair<string, DataTable>> DataTables => Database.Tables.All.Where(t => t.Data != null).Select(t => new KeyValuePair<string, DataTable>(t.Name, t.Data));

        /// <summary>Sends the report as ExportToDisk writes it, named name, as an attachment or inline.</summary>
        public void ExportToHttpResponse(ExportFormatType formatType, HttpResponse response, bool asAttachment, string attachmentName)
        {
            string tmp = Path.GetTempFileName();
            ExportToDisk(formatType, tmp);
            response.Clear();
            response.ContentType = "text/tab-separated-values";
            response.AddHeader("Content-Disposition", (asAttachment ? "attachment" : "inline") + "; filename=" + attachmentName + ".txt");
            response.BinaryWrite(File.ReadAllBytes(tmp));
            File.Delete(tmp);
        }

        /// <summary>A subreport's parameter: kept under "subreport/name".</summary>
        public void SetParameterValue(string name, object val, string subreport) => SetParameterValue(subreport + "/" + name, val);

        public void Close() { }

        public object Clone() => MemberwiseClone();

        public void Dispose() { }
    }

    public partial class Table
    {
        /// <summary>Sets a data source given as an object (a DataTable, or a DataSet's first table).</summary>
        public void SetDataSource(object val)
        {
            if (val is DataSet ds) SetDataSource(ds.Tables.Count > 0 ? ds.Tables[0] : null);
            else SetDataSource(val as DataTable);
        }
    }
}

namespace CrystalDecisions.Web
{
    public enum ToolPanelViewType { None, GroupTree, ParameterPanel }

    public class NavigateEventArgs : EventArgs
    {
        public int CurrentPageNumber { get; set; }
        public int NewPageNumber { get; set; }
    }

    public delegate void NavigateEventHandler(object source, NavigateEventArgs e);

    /// <summary>Shows a ReportDocument's data tables as HTML tables, PageSize rows a page.</summary>
    public class CrystalReportViewer : WebControl
    {
        static readonly string[] HeaderTables = { "table_1", "header", "dt_header", "headerlabels" };

        public CrystalReportViewer() : base(HtmlTextWriterTag.Div) { }

        public ToolPanelViewType ToolPanelView { get; set; }
        public object ReportSource { get; set; }
        public ParameterFields ParameterFieldInfo { get; set; } = new ParameterFields();
        public int PageSize { get; set; } = 50;
        public bool HasToggleGroupTreeButton { get; set; }
        public bool HasCrystalLogo { get; set; }
        public bool DisplayGroupTree { get; set; }
        public bool EnableDatabaseLogonPrompt { get; set; }
        public bool EnableParameterPrompt { get; set; }

        public event NavigateEventHandler Navigate;

        int PageNumber { get => (int?)ViewState["Page"] ?? 1; set => ViewState["Page"] = value; }

        DataTable Main
        {
            get
            {
                var doc = ReportSource as ReportDocument;
                if (doc == null) return null;
                // The first data table with rows (a layout may fill its first table with an empty header).
                var data = doc.DataTables.Where(t => !HeaderTables.Contains(t.Key.ToLowerInvariant())).Select(t => t.Value).ToList();
                return data.FirstOrDefault(t => t.Rows.Count > 0) ?? data.FirstOrDefault();
            }
        }

        int PageCount => Math.Max(1, ((Main?.Rows.Count ?? 0) + PageSize - 1) / PageSize);

        void Go(int page)
        {
            page = Math.Max(1, Math.Min(PageCount, page));
            Navigate?.Invoke(this, new NavigateEventArgs { CurrentPageNumber = PageNumber, NewPageNumber = page });
            PageNumber = page;
        }

        public void ShowFirstPage() => Go(1);
        public void ShowPreviousPage() => Go(PageNumber - 1);
        public void ShowNextPage() => Go(PageNumber + 1);
        public void ShowLastPage() => Go(PageCount);
        public void ShowNthPage(int page) => Go(page);

        protected override void RenderContents(HtmlTextWriter w)
        {
            var doc = ReportSource as ReportDocument;
            if (doc == null) return;
            w.Write("<h2 class=\"report-title\">" + HttpUtility.HtmlEncode(doc.Name ?? ID) + "</h2>");
            foreach (var p in ParameterFieldInfo)
                w.Write("<div class=\"report-param\">" + HttpUtility.HtmlEncode(p.Name) + ": " +
                    HttpUtility.HtmlEncode(string.Join(", ", p.CurrentValues.OfType<ParameterDiscreteValue>().Select(v => Convert.ToString(v.Value)))) + "</div>");
            var main = Main;
            if (main == null) return;
            int page = Math.Min(PageNumber, PageCount);
            w.Write("<div class=\"report-page\">Page " + page + " of " + PageCount + "</div>");
            w.Write("<table class=\"report-data\" border=\"1\"><tr>");
            foreach (DataColumn c in main.Columns) w.Write("<th>" + HttpUtility.HtmlEncode(c.ColumnName) + "</th>");
            w.Write("</tr>");
            foreach (DataRow r in main.Rows.Cast<DataRow>().Skip((page - 1) * PageSize).Take(PageSize))
            {
                w.Write("<tr>");
                foreach (var v in r.ItemArray) w.Write("<td>" + HttpUtility.HtmlEncode(Convert.ToString(v)) + "</td>");
                w.Write("</tr>");
            }
            w.Write("</table>");
        }
    }
}
