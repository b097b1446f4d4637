// Stand-in for the DevExpress chart series and the ASP.NET chart control (DevExpress.XtraCharts and
// DevExpress.XtraCharts.Web, not served by any registry): the members the Quavilor dashboard calls.
// WebChartControl renders each series as a plain HTML table (argument, value), keeps its series in
// view state, and raises CustomDrawSeries / CustomDrawSeriesPoint as it draws.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// Series made in code or restored from view state carry argument and value objects, but only
    /// each point's first value is saved, formatted and shown. Restoring rebuilds every series as a
    /// bar series with just its name, pattern and sort choice.
    /// </summary>
    public enum ViewType { Bar, StackedBar, Line, Point, Area, Pie, Doughnut }
    public enum ScaleType { Auto, Qualitative, Numerical, DateTime }
    public enum PointView { Values, Argument, ArgumentAndValues, SeriesName, Undefined }
    public enum SeriesPointKey { Argument, Value_1, Value_2, Value_3, Value_4 }

    public class BarSeriesView : SeriesViewBase
    {
        public double BarWidth { get; set; } = 0.6;
        public bool ColorEach { get; set; }
    }

    public partial class SeriesLabelBase
    {
        public bool Visible { get; set; }
        public FillStyle2D FillStyle { get; } = new FillStyle2D();
    }

    public class PointOptions
    {
        public PointView PointView { get; set; }
        /// <summary>"{V:0}" formats the value with the format 0; "{A}" is the argument.</summary>
        public string Pattern { get; set; } = "";
    }

    public partial class SeriesPoint
    {
        public SeriesPoint() { }
        public SeriesPoint(object argument, params object[] values) { Argument = argument; Values = values ?? new object[0]; }
        public object[] Values { get; set; } = new object[0];
    }

    public class SeriesPointCollection : List<SeriesPoint> { }

    public partial class Series
    {
        public Series() { }
        public Series(string name, ViewType viewType)
        {
            Name = name;
            View = viewType == ViewType.Bar || viewType == ViewType.StackedBar ? new BarSeriesView() : new SeriesViewBase();
            Label = new SeriesLabelBase();
        }
        public string Name { get; set; }
        /// <summary>
        /// DataSource is stored but never read, so only points added to Points appear, unlike
        /// DevExpress, which builds points from the bound data.
        /// </summary>
        public object DataSource { get; set; }
        public ScaleType ArgumentScaleType { get; set; }
        public ScaleType ValueScaleType { get; set; }
        public SeriesPointCollection Points { get; } = new SeriesPointCollection();
        public PointOptions PointOptions { get; } = new PointOptions();
        public DevExpress.Utils.DefaultBoolean LabelsVisibility { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
        public SeriesPointKey SeriesPointsSortingKey { get; set; } = SeriesPointKey.Argument;

        /// <summary>The value as the point options' pattern shows it.</summary>
        internal string Text(object value)
        {
            Match m = Regex.Match(PointOptions.Pattern ?? "", @"\{V(?::([^}]*))?\}");
            // Only the value placeholder's format is used and the rest of the pattern is dropped,
            // so with "{A}: {V:0}" a value of 12.4 shows as "12"; DevExpress fills in the whole
            // pattern.
            if (!m.Success || !m.Groups[1].Success || !(value is IFormattable f))
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            return f.ToString(m.Groups[1].Value, CultureInfo.InvariantCulture);
        }
    }

    public class CustomDrawSeriesEventArgs : EventArgs
    {
        public Series Series { get; set; }
        public DrawOptions SeriesDrawOptions { get; set; }
        public DrawOptions LegendDrawOptions { get; set; }
    }

    public delegate void CustomDrawSeriesEventHandler(object sender, CustomDrawSeriesEventArgs e);
    public delegate void CustomDrawSeriesPointEventHandler(object sender, CustomDrawSeriesPointEventArgs e);

    public class Legend { public bool Visible { get; set; } = true; }
    public class SeriesCollection : List<Series> { }
}

namespace DevExpress.XtraCharts.Web
{
    /// <summary>A chart: one table per series, a row per point (argument, value), points in argument order when asked.</summary>
    public class WebChartControl : WebControl
    {
        public WebChartControl() : base(HtmlTextWriterTag.Div) { }

        public SeriesCollection Series { get; } = new SeriesCollection();
        public Legend Legend { get; } = new Legend();

        public event CustomDrawSeriesEventHandler CustomDrawSeries;
        public event CustomDrawSeriesPointEventHandler CustomDrawSeriesPoint;

        protected override object SaveViewState()
        {
            // name, pattern, sorted, then argument/value pairs (values as invariant text).
            object[] series = Series.Select(s => (object)new object[]
            {
                s.Name, s.PointOptions.Pattern, s.SeriesPointsSortingKey == SeriesPointKey.Argument,
                s.Points.SelectMany(p => new[] { Convert.ToString(p.Argument, CultureInfo.InvariantCulture),
                    p.Values.Length > 0 ? Convert.ToString(p.Values[0], CultureInfo.InvariantCulture) : "" }).ToArray(),
            }).ToArray();
            return new Pair(base.SaveViewState(), series);
        }

        protected override void LoadViewState(object savedState)
        {
            Pair pair = savedState as Pair;
            if (pair == null) { base.LoadViewState(savedState); return; }
            base.LoadViewState(pair.First);
            Series.Clear();
            foreach (object[] s in (object[])pair.Second)
            {
                Series series = new Series((string)s[0], ViewType.Bar);
                series.PointOptions.Pattern = (string)s[1];
                series.SeriesPointsSortingKey = (bool)s[2] ? SeriesPointKey.Argument : SeriesPointKey.Value_1;
                string[] points = (string[])s[3];
                for (int i = 0; i + 1 < points.Length; i += 2)
                    series.Points.Add(new SeriesPoint(points[i], decimal.TryParse(points[i + 1], NumberStyles.Any, CultureInfo.InvariantCulture, out decimal d) ? (object)d : points[i + 1]));
                Series.Add(series);
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int n = 0;
            foreach (Series s in Series)
            {
                // Both events get new draw options that are never read back, so colours set by
                // handlers are ignored, unlike DevExpress, which paints with them.
                CustomDrawSeries?.Invoke(this, new CustomDrawSeriesEventArgs { Series = s, SeriesDrawOptions = new DrawOptions(), LegendDrawOptions = new DrawOptions() });
                writer.Write("<table id=\"" + ClientID + "_S" + n++ + "\" class=\"chart-series\"><caption>" + HttpUtility.HtmlEncode(s.Name) + "</caption>");
                IEnumerable<SeriesPoint> points = s.SeriesPointsSortingKey == SeriesPointKey.Argument
                    ? s.Points.OrderBy(p => Convert.ToString(p.Argument, CultureInfo.InvariantCulture), StringComparer.Ordinal)
                    : (IEnumerable<SeriesPoint>)s.Points;
                foreach (SeriesPoint p in points)
                {
                    CustomDrawSeriesPoint?.Invoke(this, new CustomDrawSeriesPointEventArgs { Series = s, SeriesPoint = p, SeriesDrawOptions = new DrawOptions(), LegendDrawOptions = new DrawOptions() });
                    writer.Write("<tr><td>" + HttpUtility.HtmlEncode(Convert.ToString(p.Argument, CultureInfo.InvariantCulture)) + "</td><td>"
                        + HttpUtility.HtmlEncode(p.Values.Length > 0 ? s.Text(p.Values[0]) : "") + "</td></tr>");
                }
                writer.Write("</table>");
            }
        }
    }
}
