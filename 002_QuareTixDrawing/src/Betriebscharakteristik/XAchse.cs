/*
 * Draws the temperature X axis with one equally wide slot per whole degree. InitSize fixes the
 * axis height from the text and label sizes. InitDraw then divides the width into slots and builds
 * one tickmark per degree, hiding labels that would crowd each other. Draw renders the axis line,
 * slot boundaries, shown values and the centred label. GetTemperature inverts the slot layout for
 * a screen x coordinate.
 */
using System;
using QuareTix.Common.UnitConversion;
using QuareTix.Drawing.Diagrams;

namespace QuareTix.Drawing.Betriebscharakteristik
{
    public class XAchse : AbstractXAchse
    {
        public double PixelProGrad { get; private set; }

        private Size2D _labelSize;

        public string Label { get; set; }

        public XAchse(AbstractDiagramProperties properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Every slot has the same width, so the tick number is ignored.
        /// </summary>
        public override double TickmarkBreiteInPixel(int tickmarkNumber = -1) => this.PixelProGrad;

        public override double TickmarkPositionInPixel(int tickmarkNumber = -1) => throw new NotSupportedException();

        public override void InitSize(ModelDrawingContext dc)
        {
            this._labelSize = dc.TextExtent(this.Label, _properties.DefaultText);
            // The height is a 10-pixel tick, one line of value text, the label height and 10
            // pixels of spacing.
            this.Size = new Size2D(this.Size.Width, 10 + dc.TextLineHeight(_properties.DefaultText) + this._labelSize.Height + 10);
        }

        protected override void InitTickmarks(ModelDrawingContext dc)
        {
            this.Tickmarks.Clear();
            BetriebscharakteristikProperties properties = (BetriebscharakteristikProperties)this._properties;

            double x = this.Position.X;
            // Slots run left to right from the axis position, each one PixelProGrad wide.
            for (int temperatur = properties.StartTemperatur; temperatur <= properties.StopTemperatur; temperatur++)
            {
                this.Tickmarks.Add(new XTickmark()
                {
                    Links = x,
                    Rechts = x + this.PixelProGrad,
                    Wert = temperatur,
                    WertAnzeigen = true
                });
                x += this.PixelProGrad;
            }

            string minText = string.Format("{0:0}", UnitConvert.ToUserValue(properties.StartTemperatur, Quantity.Temperatur));
            string maxText = string.Format("{0:0}", UnitConvert.ToUserValue(properties.StopTemperatur, Quantity.Temperatur));
            // The interval compares the larger text extent of the two end values against one slot
            // width.
            double widthMinText = dc.TextExtent(minText, this._properties.DefaultText).Height;
            double widthMaxText = dc.TextExtent(maxText, this._properties.DefaultText).Height;

            // The result is rounded to the nearest whole number; for example, a 22-pixel text over
            // 6-pixel slots gives 4.
            int intervall = Convert.ToInt32((widthMinText > widthMaxText ? widthMinText : widthMaxText) / this.Tickmarks[this.Tickmarks.Count - 1].Breite + 0.5);
            // A result of zero keeps every label and avoids a modulo by zero below.
            if (intervall == 0) { return; }

            // Intervals of 1 and 2 stay as they are, 3 to 5 become 5, and anything larger becomes
            // 10; the 4 from the example above therefore shows every fifth label.
            if (intervall > 5)
            {
                intervall = 10;
            }
            else if (intervall > 2)
            {
                intervall = 5;
            }

            for (int i = 0; i < this.Tickmarks.Count; i++)
            {
                // Only slots whose index is a multiple of the interval keep their label, counting
                // from the first slot.
                if (i % intervall > 0)
                {
                    this.Tickmarks[i].WertAnzeigen = false;
                }
            }
        }

        public override void InitDraw(ModelDrawingContext dc)
        {
            // For example, a width of 540 over 18 temperatures gives 30 pixels per degree.
            this.PixelProGrad = this.Size.Width / ((BetriebscharakteristikProperties)this._properties).AnzahlTemperaturen;
            this.InitTickmarks(dc);
        }

        public override void Draw(ModelDrawingContext dc)
        {
            Point2D point1 = this.Position;
            Point2D point2 = new Point2D(point1.X + this.Size.Width, point1.Y);
            dc.AddLine(point1, point2, this._properties.DefaultLinie);

            // This draws a tick at the left edge of the axis; the loop below draws each tick at
            // the right edge of its slot.
            Point2D startPoint = new Point2D(Position.X, point1.Y);
            Point2D nextPoint = new Point2D(startPoint.X, startPoint.Y + 10);
            dc.AddLine(startPoint, nextPoint, this._properties.DefaultLinie);

            foreach (XTickmark tick in this.Tickmarks)
            {
                startPoint = new Point2D(tick.Rechts, point1.Y);
                nextPoint = new Point2D(startPoint.X, startPoint.Y + 10);
                dc.AddLine(startPoint, nextPoint, this._properties.DefaultLinie);

                // Tick values are SI temperatures and are shown in user units without decimals,
                // centred under their slot.
                string text = string.Format("{0:0}", UnitConvert.ToUserValue(tick.Wert, Quantity.Temperatur));
                Point2D pTextOben = new Point2D(tick.Mitte, nextPoint.Y);
                if (tick.WertAnzeigen)
                {
                    dc.AddText(pTextOben, text, ModelDrawingAnchor.TopCenter, this._properties.DefaultText);
                }
            }

            double mitte = ((point2.X - point1.X) / 2) + point1.X;
            // Centres the label horizontally below the ticks, offset by 1.2 label heights.
            Point2D pText = new Point2D(mitte - (this._labelSize.Width / 2), nextPoint.Y + 1.2 * this._labelSize.Height);
            dc.AddText(pText, this.Label, ModelDrawingAnchor.TopLeft, this._properties.DefaultText);
        }

        public int GetTemperature(double sx)
        {
            // For example, a start of 2, an axis at x 100, 30 pixels per degree and sx 175 give 2
            // + (int)2.5 = 4. Points left of the axis clamp to the start, but points to the right
            // are not limited.
            return ((BetriebscharakteristikProperties)this._properties).StartTemperatur + Math.Max(0, (int)((sx - this.Position.X) / this.PixelProGrad));
        }
    }
}
