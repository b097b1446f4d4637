// Stand-in for the DevExpress chart event types (DevExpress.XtraCharts, not served by any registry).
// The dashboards draw their charts in the browser; these are only the types their unused
// server-side colouring handlers name, with the members those handlers call.
using System;
using System.Drawing;

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// Bare property holders for chart drawing options, labels, series and event arguments, with no
    /// drawing behind them; the only logic is the exploded-points list, where toggling a point
    /// removes it if present and adds it otherwise.
    /// </summary>
    public enum FillMode { Empty, Solid, Gradient, Hatch }
    public enum FillMode3D { Empty, Solid, Gradient }
    public enum PieSeriesLabelPosition { Inside, Outside, TwoColumns, Radial, Tangent }

    public class FillOptionsBase { }
    public class GradientFillOptionsBase : FillOptionsBase { }
    public class FillStyle2D { public FillMode FillMode { get; set; } public FillOptionsBase Options { get; set; } = new GradientFillOptionsBase(); }
    public class FillStyle3D { public FillMode3D FillMode { get; set; } }

    public class DrawOptions { public Color Color { get; set; } }
    public class PieDrawOptions : DrawOptions { public FillStyle2D FillStyle { get; } = new FillStyle2D(); }
    public class Pie3DDrawOptions : DrawOptions { public FillStyle3D FillStyle { get; } = new FillStyle3D(); }

    public partial class SeriesLabelBase { }
    public class PieSeriesLabel : SeriesLabelBase { public PieSeriesLabelPosition Position { get; set; } }
    public partial class SeriesPoint { public object Argument { get; set; } }
    public class ExplodedSeriesPointCollection
    {
        public System.Collections.Generic.List<SeriesPoint> Points { get; } = new System.Collections.Generic.List<SeriesPoint>();
        public void ToggleExplodedState(SeriesPoint point) { if (!Points.Remove(point)) Points.Add(point); }
    }
    public class SeriesViewBase { }
    public class PieSeriesViewBase : SeriesViewBase { public ExplodedSeriesPointCollection ExplodedPoints { get; } = new ExplodedSeriesPointCollection(); }
    public partial class Series { public SeriesLabelBase Label { get; set; } public SeriesViewBase View { get; set; } }

    public class CustomDrawSeriesPointEventArgs : EventArgs
    {
        public DrawOptions SeriesDrawOptions { get; set; }
        public DrawOptions LegendDrawOptions { get; set; }
        public SeriesPoint SeriesPoint { get; set; }
        public Series Series { get; set; }
    }
    public class HotTrackEventArgs : EventArgs
    {
        public object Object { get; set; }
        public object AdditionalObject { get; set; }
        public bool Cancel { get; set; }
    }
}
