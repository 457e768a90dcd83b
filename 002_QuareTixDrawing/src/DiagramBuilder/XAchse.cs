/*
 * Turns the time window into horizontal pixels and builds the labelled tickmarks along the bottom
 * of the diagram. InitDraw must run before anything else: it sets the pixels-per-second scale from
 * the axis width and the total duration, then builds the tickmarks. Draw, the tickmark width and
 * position methods, and GetTime all use that scale. The drawing area reads the tickmark widths and
 * centres computed here, so bars, dots and line points line up with the labels.
 */
using System;
using System.Drawing;
using QuareTix.Drawing.Diagrams;
using QuareTix.Common;
using System.Linq;


namespace QuareTix.Drawing.DiagramBuilder
{
    public class XAchse : AbstractXAchse
    {
        /// <summary>
        /// Stays zero until InitDraw has run.
        /// </summary>
        public Double PixelProSekunde { get; private set; }

        public XAchse(AbstractDiagramProperties properties)
            : base(properties)
        {
        }

        public override Double TickmarkBreiteInPixel(Int32 index = -1)
        {
            DiagramProperties p = (DiagramProperties)_properties;
            // With a Monat resolution each tickmark has the pixel width of its own month, looked
            // up by index. Any other resolution gives a fixed width for every index.
            return p.Aufloesung == Intervall.Monat ? PixelProSekunde * TimeHelper.GetSecondsOfMonth(index) : PixelProSekunde * TimeHelper.TotalSeconds(p.Aufloesung);
        }

        public override Double TickmarkPositionInPixel(Int32 index = -1)
        {
            // For Monat the centre comes from the seconds up to the middle of the month. Otherwise
            // it is (index + 0.5) tickmark widths, so index 2 at a 40 px width gives 100 px.
            return ((DiagramProperties)_properties).Aufloesung == Intervall.Monat ? PixelProSekunde * TimeHelper.GetSecondsUntilMidOfMonth(index) : (index + 0.5) * this.TickmarkBreiteInPixel(index);
        }

        public override void InitSize(ModelDrawingContext dc)
        {
            // Keeps the width and sets the height to one text line with 10 px above and below.
            Size = new Size2D(Size.Width, 10d + dc.TextLineHeight(_properties.DefaultText) + 10d);
        }

        protected override void InitTickmarks(ModelDrawingContext dc)
        {
            Tickmarks.Clear();
            DiagramProperties p = (DiagramProperties)_properties;
            Int32 time;
            Double width;
            Double height;

            // In the Monat case exactly 12 tickmarks are built, each as wide as its month. Wert is
            // set halfway through the month, so the label time falls in the middle of it.
            if (p.Anzeigeintervall == Intervall.Monat)
            {
                Double baseWidth = Position.X;
                time = p.StartTime;
                for (int i = 0; i < 12; i++)
                {
                    Int32 monthSeconds = TimeHelper.GetSecondsOfMonth(i);

                    width = PixelProSekunde * monthSeconds;
                    time += monthSeconds / 2;
                    Tickmarks.Add(new XTickmark { Links = baseWidth, Rechts = baseWidth + width, Wert = time, WertAnzeigen = true});
                    time += monthSeconds / 2;
                    baseWidth += width;
                }
            }
            else
            {
                // Every other interval uses tickmarks of equal width, starting at the axis origin
                // with Wert at the middle of the first one.
                Int32 tickmarkSeconds = TimeHelper.TotalSeconds(p.Anzeigeintervall);
                Double tickmarkWidth = PixelProSekunde * tickmarkSeconds;

                Double x = Position.X;
                time = p.StartTime + (tickmarkSeconds / 2);
                // A tickmark is added only while its right edge stays within the bounds. The 1e-05
                // tolerance keeps a last tickmark that ends exactly on the edge from being lost to
                // rounding.
                while (x + tickmarkWidth <= Bounds.Right + 1e-05)
                {
                    Tickmarks.Add(new XTickmark { Links = x, Rechts = x + tickmarkWidth, Wert = time, WertAnzeigen = true });

                    x += tickmarkWidth;
                    time += tickmarkSeconds;
                }
            }

            // The last tickmark sets the label size, so at least one tickmark must exist here, or
            // the index throws.
            String text = GetText(Tickmarks[Tickmarks.Count - 1]);
            height = dc.TextExtent(text, _properties.DefaultText).Height;
            Double width_correction = p.Anzeigeintervall == Intervall.Monat ? 1 : 0.5;
            // This compares the label height with one tickmark width and rounds to a step n. With
            // a 30 px label and 20 px ticks, 30/20 + 0.5 = 2, so every second tickmark keeps its
            // label.
            Int32 tickmark_on_stepcount = Convert.ToInt32((height / Tickmarks[Tickmarks.Count - 1].Breite) + width_correction);

            // nur jeden n-ten Tickmark mit Beschriftung versehen
            for (int i = 0; i < Tickmarks.Count; i++)
            {
                // Index 0 is always labelled, and after that only every n-th index.
                if ((i % tickmark_on_stepcount) > 0)
                {
                    Tickmarks[i].WertAnzeigen = false;
                }
            }
        }

        public override void InitDraw(ModelDrawingContext dc)
        {
            // Example: a 700 px wide axis over 700000 seconds gives 0.001 px per second.
            PixelProSekunde = Size.Width / ((DiagramProperties)_properties).GesamtZeit;
            InitTickmarks(dc);
        }

        private String GetText(XTickmark tickmark)
        {
            DiagramProperties p = (DiagramProperties)_properties;
            String text;

            switch (p.Anzeigeintervall)
            {
                case Intervall.Stunde:
                    text = TimeHelper.ToString(tickmark.Wert, "%H");
                    break;
                case Intervall.Tag:
                    // Inside a Woche range the day ticks get a different format string than in
                    // Monat ranges.
                    text = p.Anzeigebereich == Intervall.Woche ? TimeHelper.ToString(tickmark.Wert, "ddd") : TimeHelper.ToString(tickmark.Wert, "%d");
                    break;
                case Intervall.Monat:
                    text = TimeHelper.ToString(tickmark.Wert, "MMM");
                    break;
                // The message names Anzeigebereich even though the switch tests Anzeigeintervall.
                default:
                    throw new Exception("Not supported IntervallTyp: " + p.Anzeigebereich.ToString());
            }

            return text;
        }
        /// <summary>
        /// Draws the axis line, a 10 px mark at its left end and one at each tickmark's right edge.
        /// Labels are centred under marks that kept WertAnzeigen.
        /// </summary>
        public override void Draw(ModelDrawingContext dc)
        {
            DiagramProperties p = (DiagramProperties)_properties;

            // x-Achse zeichnen
            Point2D from = Position;
            Point2D to = new Point2D(from.X + Size.Width, from.Y);
            dc.AddLine(from, to, p.DefaultLinie);

            // vertikaler Strich links in die x-Achse einzeichnen
            from = new Point2D(Position.X, from.Y);
            to = new Point2D(from.X, from.Y + 10d);
            dc.AddLine(from, to, p.DefaultLinie);

            // vertikale Tickmarkstriche in die x-Achse einzeichen
            foreach (XTickmark t in Tickmarks)
            {
                from = new Point2D(t.Rechts, from.Y);
                to = new Point2D(from.X, from.Y + 10d);
                dc.AddLine(from, to, p.DefaultLinie);

                // Weitere Tickmarks mit Beschriftung versehen
                if (t.WertAnzeigen)
                {
                    String text = GetText(t);

                    // Tickmark Beschriftung
                    Point2D pos = new Point2D(t.Mitte, to.Y);
                    dc.AddText(pos, text, ModelDrawingAnchor.TopCenter, p.DefaultText);
                }
            }
        }

        /// <summary>
        /// Inverse of the scale: (sx - Position.X) / PixelProSekunde + StartTime, cut to an int. At
        /// 0.001 px/s, 100 px right of the origin is 100000 seconds after StartTime.
        /// </summary>
        public int GetTime(Double sx)
        {
            DiagramProperties p = (DiagramProperties)_properties;
            return (int)(p.StartTime + (sx - Position.X) / PixelProSekunde);
        }
    }
}
