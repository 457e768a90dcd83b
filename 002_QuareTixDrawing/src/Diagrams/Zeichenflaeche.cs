/*
 * Draws the plot area of the diagram: grid lines first, then bars, then lines and dots. The x-axis
 * tickmarks give the horizontal positions, and each y-axis gives the vertical scale of its series.
 * Bars of every series share one tickmark slot, split into columns. A column counter passed by
 * reference is shared across the stacked and plain bar methods, so stacked groups take the first
 * columns and plain bars the rest. Line and dot series are drawn over the bars, first the left
 * axis and then the right.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuareTix.Drawing.DiagramBuilder;
using QuareTix.Drawing.SVG;


namespace QuareTix.Drawing.Diagrams
{
    public class Zeichenflaeche : AbstractDiagramEntity
    {
        public YAchse YAchseRechts { get; set; }
        public YAchse YAchseLinks { get; set; }
        public AbstractXAchse XAchse { get; set; }
        public GraphType GraphType { get; set; }
        private List<(Rect2D balken, SvgStyle style)> _markedBalken;
        /// <summary>
        /// Pixels taken off each tickmark slot so bar groups of neighbouring tickmarks don't touch.
        /// </summary>
        private const double GAP_WIDTH = 1.5;

        public Zeichenflaeche(AbstractDiagramProperties properties)
            : base(properties)
        {
        }

        public override void Draw(ModelDrawingContext dc)
        {
            _markedBalken = new List<(Rect2D balken, SvgStyle style)>();
            // The grid comes first so everything drawn later covers it.
            DrawGitterlinien(dc);

            // The column count is worked out once before drawing, so each bar method divides the
            // slot by the same total.
            int barCount = BarCount();
            int column = 0;
            DrawStackedBalkenDiagramme(dc, barCount, ref column);
            DrawBalkenDiagramme(dc, barCount, ref column);

            // Balkendiagramme sollen nicht überlappt werden
            if (GraphType == GraphType.TemperatureDiagram)
            {
                // With TemperatureDiagram, line and dot series are never drawn. The builder sets
                // TimeDiagram, so in that setup they are drawn.
                return;
            }

            DrawLinienDiagramme(dc, YAchseLinks);
            DrawPunktDiagramme(dc, YAchseLinks);
            DrawLinienDiagramme(dc, YAchseRechts);
            DrawPunktDiagramme(dc, YAchseRechts);
        }

        private void DrawGitterlinien(ModelDrawingContext dc)
        {
            // A vertical grid line at the left edge, then one at the right edge of every x
            // tickmark. Horizontal lines come only from the left axis tickmarks, and its zero tick
            // uses the normal line style.
            Point2D lu = new Point2D(Bounds.Left, Bounds.Top);
            Point2D lo = new Point2D(lu.X, Bounds.Bottom);
            dc.AddLine(lu, lo, _properties.DefaultGitternetzlinie);

            foreach (var tm in XAchse.Tickmarks)
            {
                lu = new Point2D(tm.Rechts, Bounds.Top);
                lo = new Point2D(lu.X, Bounds.Bottom);
                dc.AddLine(lu, lo, _properties.DefaultGitternetzlinie);
            }
            foreach (var tm in YAchseLinks.Tickmarks)
            {
                lu = new Point2D(Bounds.Left, tm.LineFrom.Y);
                lo = new Point2D(Bounds.Right, tm.LineFrom.Y);
                dc.AddLine(lu, lo, tm.IsZero ? _properties.DefaultLinie : _properties.DefaultGitternetzlinie);
            }
        }

        private int BarCount()
        {
            bool stackedBarDiagramsLeft = YAchseLinks.Datenreihen.Any(d => d.DiagramType == DiagramType.StackedBar);
            bool stackedBarDiagramsRight = YAchseRechts.Datenreihen.Any(d => d.DiagramType == DiagramType.StackedBar);
            int barDiagramsLeft = YAchseLinks.Datenreihen.Where(d => d.DiagramType == DiagramType.Bar).Count();
            int barDiagramsRight = YAchseRechts.Datenreihen.Where(d => d.DiagramType == DiagramType.Bar).Count();

            // Every stacked group on an axis shares one column, and each plain bar series gets its
            // own. Example: left with two stacked and one bar, right with one bar, gives 1 + 1 + 1
            // = 3.
            return (stackedBarDiagramsLeft ? 1 : 0) + (stackedBarDiagramsRight ? 1 : 0) + barDiagramsLeft + barDiagramsRight;
        }
        private void DrawBalkenDiagramme(ModelDrawingContext dc, int colCount, ref int colum)
        {
            IEnumerable<AbstractPlottingReihe> datenreihenLeft = YAchseLinks.Datenreihen.Where(d => d.DiagramType == DiagramType.Bar);
            IEnumerable<AbstractPlottingReihe> datenreihenRight = YAchseRechts.Datenreihen.Where(d => d.DiagramType == DiagramType.Bar);

            DrawBalkenDiagramme(dc, YAchseLinks, datenreihenLeft, colCount, ref colum);
            DrawBalkenDiagramme(dc, YAchseRechts, datenreihenRight, colCount, ref colum);

        }

        private void DrawBalkenDiagramme(
            ModelDrawingContext dc,
            YAchse yAchse,
            IEnumerable<AbstractPlottingReihe> datenreihen,
            int totalColCount,
            ref int column)
        {
            if (!datenreihen.Any())
            {
                return;
            }

            foreach (AbstractPlottingReihe r in datenreihen)
            {
                // Each series starts again at the left edge. The column it was given shifts it
                // sideways inside every tickmark slot.
                double x = Position.X + 1;
                for (int c = 0; c < r.PlottingCount; c++)
                {
                    double tickmarkWidth = XAchse.TickmarkBreiteInPixel(c) - GAP_WIDTH;
                    // Example: a 40 px tickmark leaves 38.5 px, which over 3 columns is about
                    // 12.83 px. Column 2 then starts about 25.67 px in, and one pixel is taken off
                    // its right edge.
                    double barWidth = tickmarkWidth / totalColCount;
                    double left = x + (barWidth * column);
                    double right = left + barWidth - 1;
                    double heightPos = Position.Y + Size.Height - (yAchse.PixelProWert * (r.PlottingValues[c] - yAchse.MinValue));
                    // This is the y of value zero on this axis. Each bar runs between zero and its
                    // value, so negative values hang below the zero line.
                    double heightNeg = Position.Y + Size.Height + (yAchse.PixelProWert * (yAchse.MinValue));

                    Point2D tl = new Point2D(left, heightPos < heightNeg ? heightPos : heightNeg);
                    Point2D br = new Point2D(right, heightPos < heightNeg ? heightNeg : heightPos);

                    var balken = new Rect2D(tl, br, YRichtung.Down);

                    // Bars whose corners the Point2D type reports as invalid are skipped, and x
                    // still moves on.
                    if (balken.TopLeft.IsValid && balken.BottomRight.IsValid)
                    {
                        if (r.Marked)
                        {
                            dc.AddRectangle(balken.TopLeft, balken.Size, r.InvertedStyle, true);
                        }
                        else
                        {
                            dc.AddRectangle(balken.TopLeft, balken.Size, r.Style, true);
                        }
                    }

                    // The gap is added back, so x moves on by the full tickmark width.
                    x += tickmarkWidth + GAP_WIDTH;
                }
                // The column moves on once per series, which puts the next series beside this one.
                column += 1;
            }
        }

        private void DrawStackedBalkenDiagramme(ModelDrawingContext dc, int colCount, ref int colum)
        {
            IEnumerable<AbstractPlottingReihe> datenreihenLeft = YAchseLinks.Datenreihen.Where(d => d.DiagramType == DiagramType.StackedBar);
            IEnumerable<AbstractPlottingReihe> datenreihenRight = YAchseRechts.Datenreihen.Where(d => d.DiagramType == DiagramType.StackedBar);

            DrawStackedBalkenDiagramme(dc, YAchseLinks, datenreihenLeft, colCount, ref colum);
            DrawStackedBalkenDiagramme(dc, YAchseRechts, datenreihenRight, colCount, ref colum);

        }

        private void DrawStackedBalkenDiagramme(
            ModelDrawingContext dc,
            YAchse yAchse,
            IEnumerable<AbstractPlottingReihe> datenreihen,
            int totalColCount,
            ref int column)
        {
            if (!datenreihen.Any())
            {
                return;
            }

            double x = Position.X + 1;

            // All series in the group are walked with the first series' PlottingCount. Each later
            // series needs at least that many values.
            for (int c = 0; c < datenreihen.First().PlottingCount; c++)
            {
                double tickmarkWidth = XAchse.TickmarkBreiteInPixel(c) - GAP_WIDTH;
                double barWidth = tickmarkWidth / totalColCount;
                double left = x + (barWidth * column);
                double right = left + barWidth - 1;

                // Stacking starts at the bottom of the area, not at the axis zero line.
                double heightStart = Position.Y + Size.Height;

                foreach (AbstractPlottingReihe r in datenreihen)
                {
                    double height = yAchse.PixelProWert * r.PlottingValues[c];
                    // Segments under one pixel, negative ones too, are skipped without moving the
                    // stack, so they add no height.
                    if (height < 1)
                    {
                        continue;
                    }
                    double heightEnd = heightStart - height;

                    Point2D tl = new Point2D(left, heightStart < heightEnd ? heightStart : heightEnd);
                    Point2D br = new Point2D(right, heightStart < heightEnd ? heightEnd : heightStart);

                    var balken = new Rect2D(tl, br, YRichtung.Down);

                    if (balken.TopLeft.IsValid && balken.BottomRight.IsValid && heightStart != heightEnd)
                    {
                        if (r.Marked)
                        {
                            dc.AddRectangle(balken.TopLeft, balken.Size, r.InvertedStyle, true);
                        }
                        else
                        {
                            dc.AddRectangle(balken.TopLeft, balken.Size, r.Style, true);
                        }
                    }

                    // The next series' segment starts on top of this one.
                    heightStart -= height;
                }

                x += tickmarkWidth + GAP_WIDTH;
            }
            // An entire stacked group takes only one column.
            column += 1;
        }

        private void DrawPunktDiagramme(ModelDrawingContext dc, YAchse yAchse)
        {
            IEnumerable<AbstractPlottingReihe> datenreihen = yAchse.Datenreihen.Where(d => d.DiagramType == DiagramType.Dot);

            foreach (AbstractPlottingReihe r in datenreihen)
            {
                SvgStyle color = r.Marked ? r.InvertedStyle : r.Style;
                for (int c = 0; c < r.PlottingCount; c++)
                {
                    // The value is scaled from the axis minimum up from the bottom of the area. x
                    // is the centre of tickmark c, the same as the bar slots.
                    double y = Position.Y + Size.Height - (yAchse.PixelProWert * (r.PlottingValues[c] - yAchse.MinValue));
                    double x = Position.X + ((DiagramBuilder.XAchse)XAchse).TickmarkPositionInPixel(c);
                    Point2D p = new Point2D(x, y);
                    if (p.IsValid)
                    {
                        dc.AddCircle(p, _properties.DotRadius, color, true);
                    }
                }
            }
        }

        private void DrawLinienDiagramme(ModelDrawingContext dc, YAchse yAchse)
        {
            IEnumerable<AbstractPlottingReihe> datenreihen = yAchse.Datenreihen.Where(d => d.DiagramType == DiagramType.Line);

            foreach (AbstractPlottingReihe r in datenreihen)
            {
                // PlottingValues[0] is read below, so at least one value is needed. With only one
                // value, no segment is drawn.
                double xAbstand = Size.Width / r.PlottingCount;
                // Only the first point uses an even spacing across the width. Later points use the
                // x-axis tickmark centres.
                double x1 = Position.X + (xAbstand / 2);
                double y1 = Position.Y + Size.Height - (yAchse.PixelProWert * (r.PlottingValues[0] - yAchse.MinValue));
                // A marked line keeps its normal style and is only drawn wider.
                var lineWith = r.Marked ?
                    _properties.MarkedLineWidth :
                    _properties.DefaultLineWidth;

                for (int c = 1; c < r.PlottingCount; c++)
                {
                    double y2 = Position.Y + Size.Height - (yAchse.PixelProWert * (r.PlottingValues[c] - yAchse.MinValue));
                    double x2 = Position.X + ((DiagramBuilder.XAchse)XAchse).TickmarkPositionInPixel(c);
                    Point2D p1 = new Point2D(x1, y1);
                    Point2D p2 = new Point2D(x2, y2);
                    // A segment with an invalid end is skipped. The end still becomes the next
                    // start, so any segment touching an invalid point is left out and the line
                    // shows a gap.
                    if (p1.IsValid && p2.IsValid)
                    {
                        dc.AddLine(p1, p2, r.Style, lineWith);
                    }
                    x1 = x2;
                    y1 = y2;
                }
            }
        }
    }
}
