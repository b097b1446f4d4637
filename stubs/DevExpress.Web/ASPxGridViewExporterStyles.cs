// Stand-in for the DevExpress ASPxGridViewExporter's Styles (header and cell styles, whose font
// sizes the employee detail grid report sets before exporting). The styles are kept; the
// exported workbook and PDF keep their own fonts.
using System.Web.UI.WebControls;

namespace DevExpress.Web
{
    public partial class ASPxGridViewExporter
    {
        public GridViewExporterStyles Styles { get; } = new GridViewExporterStyles();
    }

    /// <summary>The exporter's header and cell styles.</summary>
    public class GridViewExporterStyles
    {
        public Style Header { get; } = new Style();
        public Style Cell { get; } = new Style();
    }
}
