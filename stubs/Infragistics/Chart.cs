// Stand-in for the Infragistics chart control (Infragistics.Win.UltraWinChart.UltraChart) that
// the heat-pump program's diagrams use. It draws its series plainly on a Graphics: value axis
// with labels, line/spline series, grouped columns, titles, legend and text annotations. The
// drawn items form a scene graph that FillSceneGraph and ChartDrawItem handlers may change.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.Win.UltraWinChart
{
    public class AxisCollectionAppearance
    {
        public AxisAppearance X { get; } = new AxisAppearance();
        public AxisAppearance Y { get; } = new AxisAppearance();
        /// <summary>
        /// X2 and Y2 are never read, so the stub draws no secondary axes, whereas Infragistics'
        /// chart shows them when they are made visible.
        /// </summary>
        public AxisAppearance X2 { get; } = new AxisAppearance();
        public AxisAppearance Y2 { get; } = new AxisAppearance();
    }

    public class UltraChart : Control, System.ComponentModel.ISupportInitialize
    {
        private object dataSource;
        private DataTable boundTable;

        public UltraChart() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true); }

        public ChartType ChartType { get; set; } = ChartType.ColumnChart;
        public AxisCollectionAppearance Axis { get; } = new AxisCollectionAppearance();
        /// <summary>
        /// Border and BorderStyle are never read, so the stub draws no chart border, unlike
        /// Infragistics' chart.
        /// </summary>
        public BorderAppearance Border { get; } = new BorderAppearance();
        public ColorAppearance ColorModel { get; } = new ColorAppearance();
        public LegendAppearance Legend { get; } = new LegendAppearance();
        public LineChartAppearance LineChart { get; } = new LineChartAppearance();
        public SplineChartAppearance SplineChart { get; } = new SplineChartAppearance();
        public DataAppearance Data { get; } = new DataAppearance();
        public CompositeChartAppearance CompositeChart { get; } = new CompositeChartAppearance();
        public AnnotationsCollection Annotations { get; } = new AnnotationsCollection();
        /// <summary>
        /// Tooltips is never read, so the stub shows no tooltips over the data, unlike
        /// Infragistics' chart, which can show them when the mouse hovers.
        /// </summary>
        public TooltipsAppearance Tooltips { get; } = new TooltipsAppearance();
        public TitleAppearance TitleTop { get; } = new TitleAppearance();
        public TitleAppearance TitleBottom { get; } = new TitleAppearance();
        public TitleAppearance TitleLeft { get; } = new TitleAppearance();
        public TitleAppearance TitleRight { get; } = new TitleAppearance();
        public TextRenderingHint TextRenderingHint { get; set; } = TextRenderingHint.SystemDefault;
        public SmoothingMode SmoothingMode { get; set; } = SmoothingMode.Default;
        public BorderStyle BorderStyle { get; set; }
        public object DataSource { get => dataSource; set => dataSource = value; }

        public event FillSceneGraphEventHandler FillSceneGraph;
        public event ChartDrawItemEventHandler ChartDrawItem;

        /// <summary>Takes the rows of the data source (a DataTable or DataView) for drawing.</summary>
        public void DataBind()
        {
            // Only a DataTable or a DataView is taken. Any other data source leaves the table null
            // and nothing is drawn, whereas Infragistics' chart also binds other sources, such as
            // arrays and lists.
            boundTable = dataSource as DataTable ?? (dataSource as DataView)?.ToTable();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode;
            e.Graphics.TextRenderingHint = TextRenderingHint;
            Render(e.Graphics, ClientRectangle);
        }

        /// <summary>Draws the whole chart, at the control's size, on the given Graphics.</summary>
        public void RenderPdfFriendlyGraphics(Graphics g)
        {
            g.SmoothingMode = SmoothingMode;
            g.TextRenderingHint = TextRenderingHint;
            using (var b = new SolidBrush(BackColor)) g.FillRectangle(b, 0, 0, Width, Height);
            Render(g, new Rectangle(0, 0, Width, Height));
        }

        // A series ready to draw: its label, values, point labels, paint and line look.
        private class Plot
        {
            public string Label;
            public double?[] Values;
            public string[] PointLabels;
            public PaintElement PE;
            public LineAppearance Line;
            public bool IsLine;
            public int Index;
        }

        private class Layer
        {
            public List<Plot> Plots = new List<Plot>();
            public bool Lines;
            public bool Spline;
            public AxisAppearance AxisX;
            public AxisAppearance AxisY;
            public ChartArea Area;
            public ChartLayerAppearance Source;
        }

        private void Render(Graphics g, Rectangle bounds)
        {
            var font = Font;
            var graph = new SceneGraph();
            var layers = BuildLayers();
            var areaBounds = bounds;
            var area = layers.Select(l => l.Area).FirstOrDefault(a => a != null);
            if (area != null) areaBounds = Percent(area.BoundsMeasureType, area.Bounds, bounds);

            var axisX = layers.Select(l => l.AxisX).FirstOrDefault() ?? Axis.X;
            var axisY = layers.Select(l => l.AxisY).FirstOrDefault() ?? Axis.Y;

            // Room for the titles, the top legend and the axis labels.
            int top = areaBounds.Top + 8, left = areaBounds.Left + 8, right = areaBounds.Right - 12, bottom = areaBounds.Bottom - 8;
            if (TitleTop.Visible && TitleTop.Text.Length > 0) top += (TitleTop.Font ?? font).Height + 4;
            if (TitleLeft.Visible && TitleLeft.Text.Length > 0) left += (TitleLeft.Font ?? font).Height + 4;
            if (TitleBottom.Visible && TitleBottom.Text.Length > 0) bottom -= (TitleBottom.Font ?? font).Height + 4;
            bool topLegend = Legend.Visible && ChartType != ChartType.Composite;
            int legendHeight = topLegend ? Math.Max(font.Height + 4, bounds.Height * Legend.SpanPercentage / 100) : 0;
            if (topLegend)
            {
                if (Legend.Location == LegendLocation.Bottom) bottom -= legendHeight; else top += legendHeight;
            }
            left += axisY.Extent > 0 ? axisY.Extent : 50;
            bottom -= axisX.Extent > 0 ? axisX.Extent : 2 * font.Height;
            var plotRect = Rectangle.FromLTRB(left, top, Math.Max(left + 1, right), Math.Max(top + 1, bottom));

            // The value range over every series, widened to round steps.
            var values = layers.SelectMany(l => l.Plots).SelectMany(p => p.Values).Where(v => v.HasValue).Select(v => v.Value).ToList();
            foreach (var a in Annotations) if (a.Location.Type == LocationType.AxisCoordinates) values.Add(a.Location.ValueY);
            double min = values.Count > 0 ? values.Min() : 0, max = values.Count > 0 ? values.Max() : 1;
            if (Data.ZeroAligned || layers.Any(l => !l.Lines)) { min = Math.Min(min, 0); max = Math.Max(max, 0); }
            if (max - min < 1e-9) { max += 1; min -= min == 0 ? 0 : 1; }
            double step = NiceStep((max - min) / 6);
            min = Math.Floor(min / step) * step;
            max = Math.Ceiling(max / step) * step;
            Func<double, int> yOf = v => plotRect.Bottom - (int)Math.Round((v - min) / (max - min) * plotRect.Height);

            int count = layers.SelectMany(l => l.Plots).Select(p => p.Values.Length).DefaultIfEmpty(0).Max();
            bool anyColumns = layers.Any(l => !l.Lines);
            double slot = count == 0 ? plotRect.Width : (double)plotRect.Width / (anyColumns ? count : Math.Max(1, count - 1));
            Func<int, int> xOf = i => plotRect.Left + (int)Math.Round(anyColumns ? (i + 0.5) * slot : i * slot);

            // Grid lines and value labels.
            var yLabelStyle = new LabelStyle { Font = axisY.Labels.Font ?? font, FontColor = axisY.Labels.FontColor, HorizontalAlign = StringAlignment.Far, VerticalAlign = StringAlignment.Center, Dx = axisY.Labels.LabelStyle.Dx };
            for (double v = min; v <= max + step / 2; v += step)
            {
                int y = yOf(v);
                if (axisY.MajorGridLines.Visible)
                    graph.Add(new Polyline(new[] { new DataPoint(new Point(plotRect.Left, y)), new DataPoint(new Point(plotRect.Right, y)) }) { Path = "Grid.Y", PE = new PaintElement { Stroke = axisY.MajorGridLines.Color } });
                if (axisY.Labels.Visible)
                    graph.Add(new Text(new Rectangle(areaBounds.Left, y - font.Height, plotRect.Left - areaBounds.Left - 4, 2 * font.Height), axisY.Labels.Format(v), yLabelStyle) { Path = "Axis.Y.Labels" });
            }

            // Columns: one group per point, one column per series.
            int row = 0;
            var columnPlots = layers.Where(l => !l.Lines).SelectMany(l => l.Plots).ToList();
            if (columnPlots.Count > 0)
            {
                double width = slot * 0.8 / columnPlots.Count;
                for (int s = 0; s < columnPlots.Count; s++, row++)
                {
                    var plot = columnPlots[s];
                    for (int i = 0; i < plot.Values.Length; i++)
                    {
                        if (!plot.Values[i].HasValue) continue;
                        int x = plotRect.Left + (int)Math.Round(i * slot + slot * 0.1 + s * width);
                        int y0 = yOf(Math.Max(0, Math.Min(0, max) < min ? min : 0)), y1 = yOf(plot.Values[i].Value);
                        var rect = Rectangle.FromLTRB(x, Math.Min(y0, y1), x + Math.Max(1, (int)width), Math.Max(y0, y1));
                        graph.Add(new Box(rect) { Path = "Border.Title.Grid.Chart.ColumnChart.Box", Row = s, Column = i, PE = new PaintElement(plot.PE.Fill) { FillOpacity = plot.PE.FillOpacity, Stroke = plot.PE.Stroke } });
                    }
                }
            }

            // Lines: one polyline per series through its non-empty points.
            foreach (var layer in layers.Where(l => l.Lines))
                foreach (var plot in layer.Plots)
                {
                    var pts = new List<DataPoint>();
                    for (int i = 0; i < plot.Values.Length; i++)
                        if (plot.Values[i].HasValue) pts.Add(new DataPoint(new Point(xOf(i), yOf(plot.Values[i].Value))));
                    var line = plot.Line ?? new LineAppearance();
                    var poly = new Polyline(pts.ToArray())
                    {
                        Path = "Border.Title.Grid.Chart.LineChart.Line",
                        Row = plot.Index,
                        PE = new PaintElement(plot.PE.Fill) { Stroke = plot.PE.Fill, StrokeWidth = line.Thickness },
                        Tension = layer.Spline ? line.SplineTension : 0,
                        Icon = line.IconAppearance.Icon,
                        IconSize = line.IconAppearance.IconSize == SymbolIconSize.Large ? 10 : line.IconAppearance.IconSize == SymbolIconSize.Medium ? 7 : 5,
                    };
                    poly.lineStyle.DrawStyle = line.LineStyle.DrawStyle;
                    graph.Add(poly);
                }

            // Axis lines and category labels.
            graph.Add(new Polyline(new[] { new DataPoint(new Point(plotRect.Left, plotRect.Top)), new DataPoint(new Point(plotRect.Left, plotRect.Bottom)) }) { Path = "Axis.Y.Line", PE = new PaintElement { Stroke = axisY.LineColor } });
            graph.Add(new Polyline(new[] { new DataPoint(new Point(plotRect.Left, yOf(Math.Max(min, Math.Min(0, max))))), new DataPoint(new Point(plotRect.Right, yOf(Math.Max(min, Math.Min(0, max))))) }) { Path = "Axis.X.Line", PE = new PaintElement { Stroke = axisX.LineColor } });
            var labels = layers.SelectMany(l => l.Plots).Select(p => p.PointLabels).FirstOrDefault(l => l != null && l.Length == count);
            if (labels != null && axisX.Labels.Visible)
            {
                var xFont = axisX.Labels.Font ?? font;
                int widest = labels.Select(l => TextRenderer.MeasureText(l ?? string.Empty, xFont).Width).DefaultIfEmpty(10).Max() + 6;
                int every = Math.Max(1, (int)Math.Ceiling(widest / Math.Max(1.0, slot)));
                var xStyle = new LabelStyle { Font = xFont, FontColor = axisX.Labels.FontColor, HorizontalAlign = StringAlignment.Center, Dx = axisX.Labels.LabelStyle.Dx };
                for (int i = 0; i < count; i += every)
                    graph.Add(new Text(new Rectangle(xOf(i) - widest / 2, plotRect.Bottom + 4, widest, xFont.Height + 2), labels[i], xStyle) { Path = "Axis.X.Labels", Column = i });
            }

            AddTitles(graph, bounds, plotRect, font);
            if (topLegend)
            {
                var band = Legend.Location == LegendLocation.Bottom
                    ? new Rectangle(bounds.Left + Legend.Margins.Left, bounds.Bottom - legendHeight, bounds.Width - Legend.Margins.Left - Legend.Margins.Right, legendHeight)
                    : new Rectangle(bounds.Left + Legend.Margins.Left, top - legendHeight + Legend.Margins.Top, bounds.Width - Legend.Margins.Left - Legend.Margins.Right, legendHeight);
                AddLegend(graph, band, layers.SelectMany(l => l.Plots), Legend.Font ?? font, Legend.FontColor);
            }
            foreach (var legend in CompositeChart.Legends)
            {
                var band = Percent(legend.BoundsMeasureType, legend.Bounds, bounds);
                var plots = legend.ChartLayers.SelectMany(cl => layers.Where(l => l.Source == cl)).SelectMany(l => l.Plots);
                AddLegend(graph, band, plots, legend.LabelStyle.Font ?? font, legend.LabelStyle.FontColor);
            }
            foreach (var a in Annotations)
            {
                var style = a.TextStyle;
                Point at = a.Location.Type == LocationType.AxisCoordinates
                    ? new Point(xOf((int)Math.Round(a.Location.ValueX)), yOf(a.Location.ValueY))
                    : new Point(bounds.Left + (int)(bounds.Width * a.Location.LocationX / 100), bounds.Top + (int)(bounds.Height * a.Location.LocationY / 100));
                var f = style.Font ?? font;
                var size = TextRenderer.MeasureText(a.Text ?? string.Empty, f);
                graph.Add(new Text(new Rectangle(at, new Size(size.Width + 4, size.Height + 2)), a.Text, new LabelStyle { Font = f, FontColor = style.FontColor, Dx = style.Dx, Dy = style.Dy }) { Path = "Annotations.Box" });
            }

            FillSceneGraph?.Invoke(this, new FillSceneGraphEventArgs(graph));
            foreach (var p in graph)
            {
                ChartDrawItem?.Invoke(this, new ChartDrawItemEventArgs(p));
                if (p.Visible) p.Draw(g);
            }
        }

        private void AddTitles(SceneGraph graph, Rectangle bounds, Rectangle plotRect, Font font)
        {
            if (TitleTop.Visible && TitleTop.Text.Length > 0)
                graph.Add(TitleText(TitleTop, new Rectangle(bounds.Left + 4, bounds.Top + 4, bounds.Width - 8, (TitleTop.Font ?? font).Height + 2), font, "Title.Top"));
            if (TitleBottom.Visible && TitleBottom.Text.Length > 0)
                graph.Add(TitleText(TitleBottom, new Rectangle(plotRect.Left, bounds.Bottom - (TitleBottom.Font ?? font).Height - 4, plotRect.Width, (TitleBottom.Font ?? font).Height + 2), font, "Title.Bottom"));
            if (TitleLeft.Visible && TitleLeft.Text.Length > 0)
            {
                var t = TitleText(TitleLeft, new Rectangle(bounds.Left + 2, plotRect.Top, (TitleLeft.Font ?? font).Height + 2, plotRect.Height), font, "Title.Left");
                t.labelStyle.Orientation = TitleLeft.Orientation == TextOrientation.Horizontal ? TextOrientation.Horizontal : TextOrientation.VerticalLeftFacing;
                if (t.labelStyle.Orientation == TextOrientation.Horizontal) t.bounds = new Rectangle(bounds.Left + 2, plotRect.Top - (TitleLeft.Font ?? font).Height - 2, plotRect.Left - bounds.Left, (TitleLeft.Font ?? font).Height + 2);
                graph.Add(t);
            }
        }

        private static Text TitleText(TitleAppearance title, Rectangle rect, Font font, string path)
        {
            var style = new LabelStyle { Font = title.Font ?? font, FontColor = title.FontColor, HorizontalAlign = title.HorizontalAlign, VerticalAlign = StringAlignment.Center, Orientation = title.Orientation };
            return new Text(rect, title.Text, style) { Path = path };
        }

        /// <summary>One entry per series: a short line or a square in its colour, then its label.</summary>
        private static void AddLegend(SceneGraph graph, Rectangle band, IEnumerable<Plot> plots, Font font, Color color)
        {
            int x = band.Left, y = band.Top + 2, lineHeight = font.Height + 4;
            var style = new LabelStyle { Font = font, FontColor = color, VerticalAlign = StringAlignment.Center };
            foreach (var plot in plots)
            {
                if (string.IsNullOrEmpty(plot.Label)) continue;
                int textWidth = TextRenderer.MeasureText(plot.Label, font).Width + 4;
                if (x > band.Left && x + 28 + textWidth > band.Right) { x = band.Left; y += lineHeight; }
                int mid = y + lineHeight / 2;
                if (plot.IsLine)
                {
                    var pl = new Polyline(new[] { new DataPoint(new Point(x, mid)), new DataPoint(new Point(x + 10, mid)), new DataPoint(new Point(x + 20, mid)) })
                    { Path = "ChartLegend.LegendItemLine", PE = new PaintElement(plot.PE.Fill) { Stroke = plot.PE.Fill, StrokeWidth = plot.Line?.Thickness ?? 2 } };
                    if (plot.Line != null) pl.lineStyle.DrawStyle = plot.Line.LineStyle.DrawStyle;
                    graph.Add(pl);
                }
                else graph.Add(new Box(new Rectangle(x + 4, mid - 5, 10, 10)) { Path = "ChartLegend.LegendItemBox", PE = new PaintElement(plot.PE.Fill) { FillOpacity = plot.PE.FillOpacity } });
                graph.Add(new Text(new Rectangle(x + 24, y, textWidth, lineHeight), plot.Label, style) { Path = "ChartLegend.LegendItemText" });
                x += 28 + textWidth + 8;
            }
        }

        private static Rectangle Percent(MeasureType type, Rectangle r, Rectangle bounds)
        {
            if (type != MeasureType.Percentage) return r;
            return new Rectangle(bounds.Left + bounds.Width * r.X / 100, bounds.Top + bounds.Height * r.Y / 100, bounds.Width * r.Width / 100, bounds.Height * r.Height / 100);
        }

        private static double NiceStep(double raw)
        {
            if (raw <= 0 || double.IsNaN(raw)) return 1;
            double mag = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double n = raw / mag;
            return (n <= 1 ? 1 : n <= 2 ? 2 : n <= 5 ? 5 : 10) * mag;
        }


        /// <summary>The series to draw: from the composite layers, else from the bound table.</summary>
        private List<Layer> BuildLayers()
        {
            var result = new List<Layer>();
            if (ChartType == ChartType.Composite)
            {
                foreach (var cl in CompositeChart.ChartLayers)
                {
                    // Any layer type other than ColumnChart or BarChart is drawn as lines, and
                    // BarChart is drawn as upright columns. Infragistics draws BarChart with
                    // horizontal bars and draws types such as area or pie charts in their own way.
                    bool lines = cl.ChartType != ChartType.ColumnChart && cl.ChartType != ChartType.BarChart;
                    var layer = new Layer { Lines = lines, Spline = cl.ChartType == ChartType.SplineChart, AxisX = cl.AxisX, AxisY = cl.AxisY, Area = cl.ChartArea, Source = cl };
                    var looks = (cl.ChartTypeAppearance as LineChartAppearance)?.LineAppearances;
                    int n = 0;
                    foreach (var s in cl.Series.OfType<NumericSeries>().Where(s => s.Visible))
                    {
                        var pe = s.PEs.Count > 0 ? s.PEs[0] : ColorModel.ForSeries(n);
                        layer.Plots.Add(new Plot
                        {
                            Label = s.Label,
                            Values = s.Points.Select(p => p.Empty ? (double?)null : p.Value).ToArray(),
                            PointLabels = s.Points.Select(p => p.Label).ToArray(),
                            PE = pe,
                            Line = looks != null && looks.Count > 0 ? looks[Math.Min(n, looks.Count - 1)] : null,
                            IsLine = lines,
                            Index = n,
                        });
                        n++;
                    }
                    result.Add(layer);
                }
                return result;
            }
            if (boundTable == null) return result;
            // Just as for composite layers, BarChart comes out as upright columns here and every
            // other type except ColumnChart comes out as lines or splines, unlike Infragistics'
            // chart.
            bool isLine = ChartType != ChartType.ColumnChart && ChartType != ChartType.BarChart;
            var single = new Layer { Lines = isLine, Spline = ChartType == ChartType.SplineChart };
            var lineLooks = ChartType == ChartType.SplineChart ? SplineChart.LineAppearances : LineChart.LineAppearances;
            int labelColumn = Data.UseRowLabelsColumn ? Data.RowLabelsColumn : -1;
            var dataColumns = Enumerable.Range(0, boundTable.Columns.Count).Where(c => c != labelColumn).ToList();
            var rows = boundTable.Rows.Cast<DataRow>().ToList();
            var rowLabels = rows.Select((r, i) => labelColumn >= 0 ? Convert.ToString(r[labelColumn]) : (i + 1).ToString()).ToArray();
            if (Data.SwapRowsAndColumns)
            {
                // Each column is a series; each row is a point.
                for (int n = 0; n < dataColumns.Count; n++)
                {
                    int c = dataColumns[n];
                    single.Plots.Add(new Plot
                    {
                        Label = boundTable.Columns[c].ColumnName,
                        Values = rows.Select(r => ToValue(r[c])).ToArray(),
                        PointLabels = rowLabels,
                        PE = ColorModel.ForSeries(n),
                        Line = lineLooks.Count > 0 ? lineLooks[Math.Min(n, lineLooks.Count - 1)] : null,
                        IsLine = isLine,
                        Index = n,
                    });
                }
            }
            else
            {
                // Each row is a series; each column is a point.
                for (int n = 0; n < rows.Count; n++)
                    single.Plots.Add(new Plot
                    {
                        Label = rowLabels[n],
                        Values = dataColumns.Select(c => ToValue(rows[n][c])).ToArray(),
                        PointLabels = dataColumns.Select(c => boundTable.Columns[c].ColumnName).ToArray(),
                        PE = ColorModel.ForSeries(n),
                        Line = lineLooks.Count > 0 ? lineLooks[Math.Min(n, lineLooks.Count - 1)] : null,
                        IsLine = isLine,
                        Index = n,
                    });
            }
            result.Add(single);
            return result;
        }

        private static double? ToValue(object o) => o == null || o is DBNull ? (double?)null : Convert.ToDouble(o);

        /// <summary>
        /// BeginInit and EndInit are empty in this stub, so nothing is held back between them;
        /// changes take effect at once.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }
}
