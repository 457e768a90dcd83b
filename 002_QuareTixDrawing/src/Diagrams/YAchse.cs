/*
 * Draws a vertical value axis on the left or right side for the plotting series assigned to it.
 * InitSize needs the axis height to be set already, because it builds the tickmarks from it and
 * derives the width from their labels. InitDraw then attaches the tick lines to the edge facing
 * the plot. Draw renders the unit and the ticks. GetValue maps a screen y back to a value. The
 * series order can be changed, or swapped with another list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuareTix.Common;
using QuareTix.Common.UnitConversion;
using QuareTix.Drawing.DiagramBuilder;

namespace QuareTix.Drawing.Diagrams
{
    public class YAchse : AbstractDiagramEntity
    {
        private readonly YAchseLocation _location;
        /// <summary>
        /// Fraction of the range added as padding at any end that is not zero.
        /// </summary>
        private const double _margin = 0.05;
        public List<AbstractPlottingReihe> Datenreihen { get; private set; }
        public double PixelProWert { get; private set; }
        public List<YTickmark> Tickmarks { get; private set; }
        public double MinValue { get; private set; }
        public double MaxValue { get; private set; }
        public double Bereich { get { return this.MaxValue - this.MinValue; } }

        public YAchse(AbstractDiagramProperties properties, YAchseLocation location)
            : base(properties)
        {
            Tickmarks = new();
            this._location = location;
            Datenreihen = new();
        }

        /// <summary>
        /// The unit is taken from the first series only; QuantityValid is the check that keeps
        /// further series on the same quantity.
        /// </summary>
        public string Einheit
        {
            get
            {
                return this.Datenreihen.Any()
                    ? UnitConvert.GetStandardUnit(this.Datenreihen[0].Quantity).Symbol
                    : string.Empty;
            }
        }

        /// <summary>
        /// Swaps contents, so the caller's list receives this axis's series and this axis receives
        /// the caller's former ones. The copy is needed because the caller's list is cleared before
        /// it is refilled.
        /// </summary>
        public void ExchangeDatenreihen(List<AbstractPlottingReihe> datenreihen)
        {
            List<AbstractPlottingReihe> temp = datenreihen.ToList();
            datenreihen.Clear();
            datenreihen.AddRange(this.Datenreihen);
            this.Datenreihen.Clear();
            this.Datenreihen.AddRange(temp);
        }

        public void DatenreiheNachHinten(string path)
        {
            // Moves the series one place towards the end. If the series is not found nothing
            // happens, and a series that is already last is reinserted in the same place.
            int index = this.Datenreihen.FindIndex((AbstractPlottingReihe r) => r.Path.Equals(path));
            if (index < 0) { return; }

            AbstractPlottingReihe temp = this.Datenreihen[index];
            this.Datenreihen.RemoveAt(index);
            this.Datenreihen.Insert(Math.Min(this.Datenreihen.Count, index + 1), temp);
        }

        public void DatenreiheNachVorne(string path)
        {
            int index = this.Datenreihen.FindIndex((AbstractPlottingReihe r) => r.Path.Equals(path));
            // An index of 0 or below covers both a missing series and one that is already first.
            if (index <= 0) { return; }

            AbstractPlottingReihe temp = this.Datenreihen[index];
            this.Datenreihen.RemoveAt(index);
            this.Datenreihen.Insert(Math.Max(0, index - 1), temp);
        }

        public override void InitSize(ModelDrawingContext dc)
        {
            this.InitTickmarks(dc);

            // Without ticks the width is 10 pixels. Otherwise it is 10 plus the widest label plus
            // 5, but at least the width of the unit text.
            double width = 10;
            if (this.Tickmarks.Count > 0)
            {
                double einheitWidth = dc.TextExtent(this.Einheit, _properties.DefaultText).Width;
                width = Math.Max(
                    10 + this.Tickmarks.Max(t => t.TextExtent.Width + 5),
                    einheitWidth);
            }

            this.Size = new Size2D(width, this.Size.Height);
        }

        public override void InitDraw(ModelDrawingContext dc)
        {
            foreach (YTickmark tick in Tickmarks)
            {
                // A left axis takes its tick lines from its right edge and a right axis from its
                // left edge, so both point away from the plot.
                tick.LineFrom = new Point2D(this._location == YAchseLocation.Left ? this.Bounds.Right : this.Bounds.Left, tick.LineFrom.Y);
            }
        }

        public override void Draw(ModelDrawingContext dc)
        {
            if (this.Datenreihen.Count == 0) { return; }

            string einheit = this.Einheit;
            // The unit sits centred half a text line above the axis top.
            Point2D einheitPosition = this.Bounds.CenterTop
                .Add(0, -dc.TextLineHeight(_properties.DefaultText) * 0.5);
            dc.AddText(einheitPosition, einheit, ModelDrawingAnchor.BottomCenter, _properties.DefaultText);

            foreach (YTickmark tick in Tickmarks)
            {
                dc.AddLine(tick.LineFrom, tick.LineTo, _properties.DefaultText);
                dc.AddText(tick.TextPos, tick.Text, ModelDrawingAnchor.MiddleLeft, _properties.DefaultText);
            }
        }

        public bool QuantityValid(AbstractPlottingReihe data)
        {
            // An empty axis accepts any quantity; otherwise the quantity must match that of the
            // first series.
            return this.Datenreihen.Count == 0
                || this.Datenreihen[0].Quantity.Equals(data.Quantity);
        }

        public double GetValue(double sy)
        {
            // Reverses the tick placement; for example, a bottom of 400, sy 300, a MinValue of 0
            // and 2 pixels per value give 50.
            double v = this.Bounds.Bottom - sy;
            return this.MinValue + (v / this.PixelProWert);
        }

        private void InitTickmarks(ModelDrawingContext dc)
        {
            this.Tickmarks.Clear();
            if (this.Datenreihen.Count == 0) { return; }

            double maxValue;
            double minValue;

            // With two or more stacked bars, the top is the sum of their maxima, which bounds any
            // stacked column, and the axis starts at zero unless another series goes below it.
            if (this.Datenreihen.Count(r => r.DiagramType == DiagramType.StackedBar) > 1)
            {
                // This sums the maxima of the stacked series, but a non-stacked series with a
                // larger maximum sets the top instead.
                double maxStackedBarValue = this.Datenreihen.Where(r => r.DiagramType == DiagramType.StackedBar).Sum(x => x.MaxPlottingValue);
                double maxBarValue = this.Datenreihen.Count(r => r.DiagramType != DiagramType.StackedBar) > 0
                    ? this.Datenreihen.Where(r => r.DiagramType != DiagramType.StackedBar).Max(x => x.MaxPlottingValue)
                    : double.MinValue;

                maxValue = maxStackedBarValue > maxBarValue ? maxStackedBarValue : maxBarValue;
                // The bottom comes only from non-stacked series and is never above zero.
                minValue = Math.Min(0, this.Datenreihen.Where(r => r.DiagramType != DiagramType.StackedBar).Select(x => x.MinPlottingValue).DefaultIfEmpty(0).Min());
            }
            else
            {
                maxValue = this.Datenreihen.Max(x => x.MaxPlottingValue);
                minValue = this.Datenreihen.Min(x => x.MinPlottingValue);
            }

            // A range that is flat to five significant places is widened by 5 percent each way, so
            // 40 and 40 become 38 and 42. A zero value becomes -1 or 1 instead.
            if (MathHelper.AreSameWithSignificantPlaces(minValue, maxValue, 5))
            {
                minValue = MathHelper.AreClose(minValue, 0.0, 0)
                         ? -1.0
                         : minValue - Math.Abs(minValue) * 0.05;

                maxValue = MathHelper.AreClose(maxValue, 0.0, 0)
                         ? 1.0
                         : maxValue + Math.Abs(maxValue) * 0.05;
            }

            // The padding leaves a zero end in place, so min 0 and max 100 become 0 and 105.
            if (!MathHelper.AreClose(0, minValue, 0))
            {
                minValue = minValue - _margin * (maxValue - minValue);
            }

            if (!MathHelper.AreClose(0, maxValue, 0))
            {
                maxValue = maxValue + _margin * (maxValue - minValue);
            }

            double textHoehe = dc.TextLineHeight(_properties.DefaultText);
            // The target step is the range divided by the number of text lines that fit, at most
            // 10. For example, a range of 105 over a height of 300 with 15-pixel text gives 10.5.
            double deltaSollLang = (maxValue - minValue) / Math.Min(10.0, Math.Round(this.Size.Height / textHoehe));
            // The target step is rounded to a power of ten on a log scale; 10.5 gives 10.
            double deltaSoll = Math.Pow(10, Math.Round(Math.Log(deltaSollLang, 10)));
            int faktor = 0;
            // The step grows to the first 1, 2 or 5 multiple of that power that reaches the
            // target, and faktor is set to 5, 2 or 1 to match. In the example, 10 is too small and
            // 20 is taken, with faktor 5.
            while (true)
            {
                if (deltaSoll >= deltaSollLang) { faktor = 1; break; }
                if ((deltaSoll * 2) >= deltaSollLang) { deltaSoll *= 2; faktor = 5; break; }
                if ((deltaSoll * 5) > deltaSollLang) { deltaSoll *= 5; faktor = 2; break; }
                deltaSoll *= 10;
            }

            // The bounds are snapped outward to multiples of deltaMinor / faktor. In the example
            // deltaMinor is 100, so 0 stays 0 and 105 becomes ceil(5.25) * 100 / 5 = 120.
            double deltaMinor = Math.Pow(10, Math.Round(Math.Log10(deltaSoll * faktor)));
            minValue = (Math.Floor((minValue * faktor) / deltaMinor) * deltaMinor) / faktor;
            maxValue = (Math.Ceiling((maxValue * faktor) / deltaMinor) * deltaMinor) / faktor;
            string textFormat = MathHelper.GetFormatString(deltaSoll, 0);

            this.MinValue = minValue;
            this.MaxValue = maxValue;
            // The example scale is 300 / 120 = 2.5 pixels per value.
            this.PixelProWert = this.Size.Height / this.Bereich;

            // The small tolerance keeps the top tick despite rounding in the repeated additions,
            // so the example gives ticks 0, 20, up to 120.
            for (double d = minValue; d <= maxValue + 0.00001; d = d + deltaSoll)
            {
                YTickmark tickmark = new YTickmark(this._location)
                {
                    Text = d.ToString(textFormat)
                };
                tickmark.TextExtent = dc.TextExtent(tickmark.Text, _properties.DefaultText);
                tickmark.IsZero = MathHelper.AreClose(0, d, 0);
                // The x coordinate is a placeholder until InitDraw sets it; y is measured up from
                // the bottom of the axis.
                tickmark.LineFrom = new Point2D(
                    0.0,
                    this.Position.Y + this.Size.Height - (d - minValue) * this.PixelProWert);
                this.Tickmarks.Add(tickmark);
            }
        }
    }

    /// <summary>
    /// A Y-axis tick whose line runs LENGTH pixels away from the plot, with its label placed beyond
    /// the end of the line.
    /// </summary>
    public class YTickmark
    {
        public const int LENGTH = 5;
        private readonly YAchseLocation _location;

        public string Text { get; set; }
        public Size2D TextExtent { get; set; }
        public bool IsZero { get; set; }
        public Point2D LineFrom { get; set; }
        public Point2D LineTo
        {
            get { return this._location == YAchseLocation.Left ? new Point2D(this.LineFrom.X - LENGTH, this.LineFrom.Y) : new Point2D(this.LineFrom.X + LENGTH, this.LineFrom.Y); }
        }

        public Point2D TextPos
        {
            // On a left axis the label ends where the tick line ends; on a right axis it starts
            // there.
            get { return this._location == YAchseLocation.Left ? new Point2D(this.LineTo.X - this.TextExtent.Width, this.LineTo.Y) : new Point2D(this.LineTo.X, this.LineTo.Y); }
        }

        public YTickmark(YAchseLocation location)
        {
            this.Text = string.Empty;
            this.LineFrom = Point2D.Null;
            this.TextExtent = Size2D.Null;
            _location = location;
        }
    }
}
