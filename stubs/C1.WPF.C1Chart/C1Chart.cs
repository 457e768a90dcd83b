// Stand-in for ComponentOne's C1.WPF.C1Chart: a chart control that draws its data series plainly
// (bars, lines, filled areas, high/low symbols) on its view's axes, and a legend listing the
// series of the chart given as its DataContext.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Markup;

namespace C1.WPF.C1Chart
{
    public enum ChartType { Line, Bar, Column, Area, AreaSpline, HighLowOpenClose }

    public enum SeriesDisplay { ShowNaNGap, SkipNaN, HideLegend }

    public enum AxisType { X, Y }

    public enum AxisPosition { Near, Far }

    public class Axis : FrameworkElement
    {
        public object Title { get; set; }
        public AxisType AxisType { get; set; } = AxisType.X;
        public AxisPosition Position { get; set; }
        public double Min { get; set; } = double.NaN;
        public double Max { get; set; } = double.NaN;
        public bool IsTime { get; set; }
        public string AnnoFormat { get; set; }
        public double MajorUnit { get; set; } = double.NaN;
    }

    public class ChartView
    {
        public Axis AxisX { get; set; } = new Axis { AxisType = AxisType.X };
        public Axis AxisY { get; set; } = new Axis { AxisType = AxisType.Y };
        public ObservableCollection<Axis> Axes { get; } = new ObservableCollection<Axis>();
    }

    public class ChartData
    {
        public ObservableCollection<DataSeries> Children { get; } = new ObservableCollection<DataSeries>();
    }

    public class DataSeries
    {
        public string Label { get; set; }
        public IEnumerable ValuesSource { get; set; }
        public ChartType? ChartType { get; set; }
        public string AxisY { get; set; }
        public Brush ConnectionFill { get; set; }
        public SeriesDisplay Display { get; set; }

        internal static double[] Numbers(IEnumerable source) =>
            source == null ? new double[0] : source.Cast<object>().Select(v => v == null ? double.NaN : Convert.ToDouble(v, CultureInfo.InvariantCulture)).ToArray();

        internal virtual double[] X(int count) => Enumerable.Range(0, count).Select(i => (double) i).ToArray();
    }

    public class XYDataSeries : DataSeries
    {
        public IEnumerable XValuesSource { get; set; }

        internal override double[] X(int count) => XValuesSource == null ? base.X(count) : Numbers(XValuesSource);
    }

    public class HighLowOpenCloseSeries : XYDataSeries
    {
        public IEnumerable HighValuesSource { get; set; }
        public IEnumerable LowValuesSource { get; set; }
        public IEnumerable OpenValuesSource { get; set; }
        public IEnumerable CloseValuesSource { get; set; }
        public double SymbolStrokeThickness { get; set; } = 1;
        public Brush SymbolStroke { get; set; }
    }

    [ContentProperty(nameof(Data))]
    public class C1Chart : Control
    {
        private int _updating;

        public ChartData Data { get; set; } = new ChartData();
        public ChartView View { get; set; } = new ChartView();
        public Brush[] CustomPalette { get; set; }

        public C1Chart()
        {
            Data.Children.CollectionChanged += (s, e) => { if (_updating == 0) InvalidateVisual(); };
        }

        public void BeginUpdate() => _updating++;

        public void EndUpdate()
        {
            if (_updating > 0) _updating--;
            if (_updating == 0) InvalidateVisual();
        }

        internal Brush BrushOf(int index) =>
            CustomPalette != null && CustomPalette.Length > 0 ? CustomPalette[index % CustomPalette.Length] : Brushes.SteelBlue;

        private static double Limit(double given, IEnumerable<double> values, Func<IEnumerable<double>, double> pick, double fallback)
        {
            if (!double.IsNaN(given)) return given;
            var finite = values.Where(v => !double.IsNaN(v) && !double.IsInfinity(v)).ToList();
            return finite.Count == 0 ? fallback : pick(finite);
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            var w = ActualWidth;
            var h = ActualHeight;
            if (w <= 0 || h <= 0) return;
            dc.DrawRectangle(Brushes.White, new Pen(Brushes.Gray, 1), new Rect(0, 0, w, h));

            var series = Data.Children.ToList();
            var ys = series.Select(s => (s, y: Values(s))).ToList();
            var xs = ys.Select(t => t.s.X(t.y.Length)).ToList();
            var xMin = Limit(View.AxisX.Min, xs.SelectMany(x => x), Enumerable.Min, 0);
            var xMax = Limit(View.AxisX.Max, xs.SelectMany(x => x), Enumerable.Max, 1);
            if (xMax <= xMin) xMax = xMin + 1;

            for (int i = 0; i < ys.Count; i++)
            {
                var s = ys[i].s;
                var axis = s.AxisY == null ? View.AxisY : View.Axes.FirstOrDefault(a => a.Name == s.AxisY) ?? View.AxisY;
                var sameAxis = ys.Where(t => (t.s.AxisY ?? "") == (s.AxisY ?? "")).SelectMany(t => t.y).Concat(LowHigh(s)).ToList();
                var yMin = Limit(axis.Min, sameAxis, v => Math.Min(0, v.Min()), 0);
                var yMax = Limit(axis.Max, sameAxis, Enumerable.Max, 1);
                if (yMax <= yMin) yMax = yMin + 1;
                Point P(double x, double y) => new Point((x - xMin) / (xMax - xMin) * w, h - (y - yMin) / (yMax - yMin) * h);

                var brush = s is HighLowOpenCloseSeries hl ? hl.SymbolStroke ?? BrushOf(i) : BrushOf(i);
                var x = xs[i];
                var y = ys[i].y;
                if (s is HighLowOpenCloseSeries hloc)
                {
                    var pen = new Pen(brush, hloc.SymbolStrokeThickness);
                    var high = DataSeries.Numbers(hloc.HighValuesSource);
                    var low = DataSeries.Numbers(hloc.LowValuesSource);
                    var open = DataSeries.Numbers(hloc.OpenValuesSource);
                    var close = DataSeries.Numbers(hloc.CloseValuesSource);
                    for (int k = 0; k < Math.Min(high.Length, low.Length); k++)
                    {
                        if (double.IsNaN(high[k]) || double.IsNaN(low[k])) continue;
                        dc.DrawLine(pen, P(x[k], low[k]), P(x[k], high[k]));
                        if (k < open.Length && !double.IsNaN(open[k])) dc.DrawLine(pen, P(x[k] - 0.2, open[k]), P(x[k], open[k]));
                        if (k < close.Length && !double.IsNaN(close[k])) dc.DrawLine(pen, P(x[k], close[k]), P(x[k] + 0.2, close[k]));
                    }
                }
                else if ((s.ChartType ?? ChartType.Bar) == ChartType.Bar && !(s is XYDataSeries) && s.ChartType != ChartType.Line)
                {
                    var bars = ys.Count(t => !(t.s is XYDataSeries) && (t.s.ChartType ?? ChartType.Bar) == ChartType.Bar);
                    var slot = ys.Take(i).Count(t => !(t.s is XYDataSeries) && (t.s.ChartType ?? ChartType.Bar) == ChartType.Bar);
                    var width = 0.8 / Math.Max(1, bars);
                    for (int k = 0; k < y.Length; k++)
                        if (!double.IsNaN(y[k]))
                            dc.DrawRectangle(brush, null, new Rect(P(x[k] - 0.4 + slot * width, y[k]), P(x[k] - 0.4 + (slot + 1) * width, Math.Max(yMin, 0))));
                }
                else
                {
                    // NaN values are dropped before the line is drawn, so the line joins across
                    // them whatever Display says. In C1Chart, ShowNaNGap leaves a gap.
                    var points = Enumerable.Range(0, Math.Min(x.Length, y.Length)).Where(k => !double.IsNaN(y[k])).Select(k => P(x[k], y[k])).ToList();
                    if (points.Count < 2) continue;
                    var geometry = new StreamGeometry();
                    using (var g = geometry.Open())
                    {
                        g.BeginFigure(points[0], s.ChartType == ChartType.AreaSpline || s.ChartType == ChartType.Area, true);
                        g.PolyLineTo(points.Skip(1).ToList(), true, true);
                    }
                    dc.DrawGeometry(s.ConnectionFill, s.ConnectionFill == null ? new Pen(brush, 1.5) : null, geometry);
                }
            }
        }

        private static double[] Values(DataSeries s) => DataSeries.Numbers(s.ValuesSource);

        private static IEnumerable<double> LowHigh(DataSeries s) =>
            s is HighLowOpenCloseSeries h ? DataSeries.Numbers(h.LowValuesSource).Concat(DataSeries.Numbers(h.HighValuesSource)) : Enumerable.Empty<double>();
    }

    /// <summary>Lists label and colour of each series of the chart set as DataContext.</summary>
    public class C1ChartLegend : ItemsControl
    {
        public C1ChartLegend()
        {
            // The legend is only rebuilt when DataContext changes, so series added later do not
            // appear in it. C1Chart's legend follows changes to the chart's series.
            DataContextChanged += (s, e) => Refresh();
        }

        private void Refresh()
        {
            Items.Clear();
            if (!(DataContext is C1Chart chart)) return;
            int i = 0;
            foreach (var series in chart.Data.Children)
            {
                var brush = chart.BrushOf(i++);
                if (series.Display == SeriesDisplay.HideLegend) continue;
                var row = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(2) };
                row.Children.Add(new Border { Width = 12, Height = 12, Background = brush, Margin = new Thickness(0, 0, 4, 0) });
                row.Children.Add(new TextBlock { Text = series.Label });
                Items.Add(row);
            }
        }
    }
}
