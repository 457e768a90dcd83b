/*
 * Builds a vertical value axis for a set of plotted series that share one quantity. InitSize picks
 * rounded limits and an even tick step from the series' plotting range, maps values to vertical
 * positions using the height already in Size.CY, and sets the axis width from the widest label.
 * InitDraw then pins each tick to the axis edge facing the plot, and Draw prints the unit symbol
 * above the axis plus every tick. GetValue inverts the same mapping, so it only holds after
 * InitSize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuareTix.Drawing;
using QuareTix.Common;
using QuareTix.Common.UnitConversion;
namespace QuareTix.Drawing.DiagramBuilder
{
    public class YAchse : AbstractDiagramEntity
    {
        private List<PlottingReihe> datenreihen;
        private double pixelProWert;
        private List<YTickmark> tickmarks;
        private double minValue;
        private double maxValue;
        private readonly YAchseLocation location;
        public List<PlottingReihe> Datenreihen
        {
            get
            {
                return this.datenreihen;
            }
            private set
            {
                this.datenreihen = value;
            }
        }
        public double PixelProWert
        {
            get
            {
                return this.pixelProWert;
            }
            private set
            {
                this.pixelProWert = value;
            }
        }
        public List<YTickmark> Tickmarks
        {
            get
            {
                return this.tickmarks;
            }
            private set
            {
                this.tickmarks = value;
            }
        }
        public double MinValue
        {
            get
            {
                return this.minValue;
            }
            private set
            {
                this.minValue = value;
            }
        }
        public double MaxValue
        {
            get
            {
                return this.maxValue;
            }
            private set
            {
                this.maxValue = value;
            }
        }
        public double Bereich
        {
            get
            {
                return this.MaxValue - this.MinValue;
            }
        }
        public YAchse(DiagramProperties properties, YAchseLocation location) : base(properties)
        {
            this.Tickmarks = new List<YTickmark>();
            this.location = location;
            this.Datenreihen = new List<PlottingReihe>();
        }
        public string Einheit
        {
            get
            {
                if (!Enumerable.Any<PlottingReihe>(this.Datenreihen))
                {
                    return string.Empty;
                }
                // Only the first series decides the unit; QuantityValid keeps later series to the
                // same quantity when callers check it.
                return UnitConvert.GetStandardUnit(this.Datenreihen[0].Quantity).Symbol;
            }
        }
        public void ExchangeDatenreihen(List<PlottingReihe> datenreihen)
        {
            // The argument's contents are copied first because that list is cleared before this
            // axis's old items are moved into it; afterwards the two lists hold each other's
            // former contents.
            List<PlottingReihe> list = Enumerable.ToList<PlottingReihe>(datenreihen);
            datenreihen.Clear();
            datenreihen.AddRange(Enumerable.AsEnumerable<PlottingReihe>(this.Datenreihen));
            this.Datenreihen.Clear();
            this.Datenreihen.AddRange(Enumerable.AsEnumerable<PlottingReihe>(list));
        }
        public void DatenreiheNachHinten(string path)
        {
            int num = this.Datenreihen.FindIndex(r => r.Path.Equals(path));
            if (num < 0)
            {
                return;
            }
            PlottingReihe item = this.Datenreihen[num];
            this.Datenreihen.RemoveAt(num);
            // Removing first shrinks the list, so Min keeps the target index in range; a series
            // that is already last goes back to the end.
            this.Datenreihen.Insert(System.Math.Min(this.Datenreihen.Count, num + 1), item);
        }
        public void DatenreiheNachVorne(string path)
        {
            int num = this.Datenreihen.FindIndex(r => r.Path.Equals(path));
            // Not found or already first: nothing to move.
            if (num <= 0)
            {
                return;
            }
            PlottingReihe item = this.Datenreihen[num];
            this.Datenreihen.RemoveAt(num);
            this.Datenreihen.Insert(System.Math.Max(0, num - 1), item);
        }
        public override void InitSize(ModelDrawingContext dc)
        {
            this.CalculateTickmarks(dc);
            if (System.Linq.Enumerable.Count<YTickmark>(this.Tickmarks) > 0)
            {
                double cX = dc.TextExtent(this.Einheit, base._properties.DefaultText).CX;
                // Width is 10 plus the widest tick label plus 5, but never narrower than the unit
                // text; labels 20 wide give a width of 35.
                double val = 10.0 + System.Linq.Enumerable.Max<YTickmark>(this.Tickmarks, t => t.TextExtent.CX + 5.0);
                base.Size.CX = System.Math.Max(val, cX);
                return;
            }
            base.Size.CX = 10.0;
        }
        public override void InitDraw(ModelDrawingContext dc)
        {
            foreach (YTickmark current in this.Tickmarks)
            {
                current.LineFrom.X = ((this.location == YAchseLocation.Left) ? base.Bounds.Right : base.Bounds.Left);
            }
        }
        public override void Draw(ModelDrawingContext dc)
        {
            if (this.Datenreihen.Count == 0)
            {
                return;
            }
            string einheit = this.Einheit;
            DrawingPoint position = base.Bounds.CenterTop;
            // The unit label sits half a line above the axis top, anchored by its bottom.
            position.Y -= (double)dc.TextLineHeight(base._properties.DefaultText) * 0.5;
            dc.DrawText(position, einheit, ModelDrawingAnchor.BottomCenter, base._properties.DefaultText, 0f);
            foreach (YTickmark current in this.Tickmarks)
            {
                dc.DrawLine(current.LineFrom, current.LineTo, base._properties.DefaultText);
                dc.DrawText(current.TextPos, current.Text, ModelDrawingAnchor.MiddleLeft, base._properties.DefaultText, 0f);
            }
        }
        public bool QuantityValid(PlottingReihe data)
        {
            return this.Datenreihen.Count == 0 || this.Datenreihen[0].Quantity.Equals(data.Quantity);
        }
        public double GetValue(double sy)
        {
            double num = base.Bounds.Bottom - sy;
            // With Bottom at 200, a height of 200 and limits 0 to 50, there are 4 units per value,
            // so sy 100 maps to 25.
            return this.MinValue + num / this.PixelProWert;
        }
        private void CalculateTickmarks(ModelDrawingContext d)
        {
            this.Tickmarks.Clear();
            if (this.Datenreihen.Count == 0)
            {
                return;
            }
            double num = System.Linq.Enumerable.Min<PlottingReihe>(this.Datenreihen, x => x.MinPlottingValue);
            double num2 = System.Linq.Enumerable.Max<PlottingReihe>(this.Datenreihen, x => x.MaxPlottingValue);
            // A flat range is widened to include zero, or to -1 to 1 when all values are zero, so
            // the span is never zero.
            if (MathHelper.AreClose(num, num2))
            {
                num = (MathHelper.AreClose(num, 0.0) ? -1.0 : System.Math.Min(num, 0.0));
                num2 = (MathHelper.AreClose(num2, 0.0) ? 1.0 : System.Math.Max(num2, 0.0));
            }
            // Each non-zero limit is pushed out by 5% of the span, while a zero limit stays
            // exactly on zero; the upper pad uses the already lowered minimum.
            if (!MathHelper.AreClose(0.0, num))
            {
                num -= 0.05 * (num2 - num);
            }
            if (!MathHelper.AreClose(0.0, num2))
            {
                num2 += 0.05 * (num2 - num);
            }
            // Aims at about ten intervals: the step starts at the power of ten nearest a tenth of
            // the span and grows through 2x and 5x until it covers that tenth. A span of 48.51
            // gives a target of 4.851 and a step of 10; a target of 0.25 goes through 0.1 and 0.2,
            // then settles on 0.5.
            double num3 = (num2 - num) / 10.0;
            double num4 = System.Math.Pow(10.0, System.Math.Round(System.Math.Log(num3, 10.0)));
            int num5 = 0;
            while (true)
            {
                if (num4 >= num3)
                {
                    num5 = 1;
                    break;
                }
                if (num4 * 2.0 >= num3)
                {
                    num4 *= 2.0;
                    num5 = 5;
                    break;
                }
                if (num4 * 5.0 > num3)
                {
                    num4 *= 5.0;
                    num5 = 2;
                    break;
                }
                num4 *= 10.0;
            }
            // num4 times num5 is always a power of ten, so num6/num5 equals the step and both
            // limits snap outward to multiples of it; 0.8 and 49.31 become 0 and 50.
            double num6 = System.Math.Pow(10.0, System.Math.Round(System.Math.Log10(num4 * (double)num5)));
            num = System.Math.Floor(num * (double)num5 / num6) * num6 / (double)num5;
            num2 = System.Math.Ceiling(num2 * (double)num5 / num6) * num6 / (double)num5;
            string formatString = MathHelper.GetFormatString(num4, 0);
            this.MinValue = num;
            this.MaxValue = num2;
            // Size.CY must already hold the axis height here, because InitSize only sets the
            // width; with a zero height every tick lands on the top edge.
            this.PixelProWert = base.Size.CY / this.Bereich;
            double num7 = num;
            // The small tolerance keeps the top limit despite rounding from repeated addition; 0
            // to 50 in steps of 10 yields six ticks.
            while (num7 <= num2 + 1E-05)
            {
                List<YTickmark> tickmarks = this.Tickmarks;
                YTickmark yTickmark = new YTickmark(this.location);
                yTickmark.Text = num7.ToString(formatString);
                yTickmark.TextExtent = d.TextExtent(yTickmark.Text, base._properties.DefaultText);
                yTickmark.IsZero = MathHelper.AreClose(0.0, num7);
                // Only Y is set here, with the minimum at the bottom and larger values higher up;
                // InitDraw supplies X.
                yTickmark.LineFrom = new DrawingPoint(){Y = base.Position.Y + base.Size.CY - (num7 - num) * this.PixelProWert};
                tickmarks.Add(yTickmark);
                num7 += num4;
            }
        }
    }
}
