/*
 * Base for storage tank components: it provides a fixed set of named ports, a size taken from the
 * "size" attribute, and two drawing helpers that subclasses call. DrawSpeicher fills a tank
 * outline with domed ends using a warm-to-cold vertical gradient, and DrawWT draws a heat
 * exchanger as a stack of horizontal strokes. Both take their stroke data from DefaultVerbindung
 * and work inside Bounds, so PrepareDraw must have set Size before either runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using QuareTix.Drawing.SVG;

namespace QuareTix.Drawing.Anlagenbilder {
    abstract class AbstractSpeicher : DrawingComponent {
        protected bool _small;

        public AbstractSpeicher() {
            // Port X and Y are fractions of the bounds, and the number in a side port's name is
            // its height in percent from the bottom: Rechts95 sits at Y 0.05 and Links10 at Y
            // 0.90.
            AddPort(new DrawingPort(this, Direction.Up) { Name = "Oben", X = 0.5, Y = 0 });
            AddPort(new DrawingPort(this, Direction.Right) { Name = "Rechts95", X = 0.9, Y = 0.05 });
            AddPort(new DrawingPort(this, Direction.Right) { Name = "Rechts90", X = 0.9, Y = 0.10 });
            AddPort(new DrawingPort(this, Direction.Right) { Name = "Rechts80", X = 0.9, Y = 0.20 });
            AddPort(new DrawingPort(this, Direction.Right) { Name = "Rechts70", X = 0.9, Y = 0.30 });
            AddPort(new DrawingPort(this, Direction.Right) { Name = "Rechts60", X = 0.9, Y = 0.40 });
            AddPort(new DrawingPort(this, Direction.Right) { Name = "Rechts50", X = 0.9, Y = 0.50 });
            AddPort(new DrawingPort(this, Direction.Right) { Name = "Rechts40", X = 0.9, Y = 0.60 });
            AddPort(new DrawingPort(this, Direction.Right) { Name = "Rechts30", X = 0.9, Y = 0.70 });
            AddPort(new DrawingPort(this, Direction.Right) { Name = "Rechts20", X = 0.9, Y = 0.80 });
            AddPort(new DrawingPort(this, Direction.Right) { Name = "Rechts10", X = 0.9, Y = 0.90 });
            AddPort(new DrawingPort(this, Direction.Left) { Name = "Links95", X = 0.1, Y = 0.05 });
            AddPort(new DrawingPort(this, Direction.Left) { Name = "Links90", X = 0.1, Y = 0.10 });
            AddPort(new DrawingPort(this, Direction.Left) { Name = "Links80", X = 0.1, Y = 0.20 });
            AddPort(new DrawingPort(this, Direction.Left) { Name = "Links70", X = 0.1, Y = 0.30 });
            AddPort(new DrawingPort(this, Direction.Left) { Name = "Links60", X = 0.1, Y = 0.40 });
            AddPort(new DrawingPort(this, Direction.Left) { Name = "Links50", X = 0.1, Y = 0.50 });
            AddPort(new DrawingPort(this, Direction.Left) { Name = "Links40", X = 0.1, Y = 0.60 });
            AddPort(new DrawingPort(this, Direction.Left) { Name = "Links30", X = 0.1, Y = 0.70 });
            AddPort(new DrawingPort(this, Direction.Left) { Name = "Links20", X = 0.1, Y = 0.80 });
            AddPort(new DrawingPort(this, Direction.Left) { Name = "Links10", X = 0.1, Y = 0.90 });
            AddPort(new DrawingPort(this, Direction.Left) { Name = "WTObenEintritt", X = 0.25, Y = 0.10 });
            AddPort(new DrawingPort(this, Direction.Left) { Name = "WTObenAustritt", X = 0.25, Y = 0.40 });
            AddPort(new DrawingPort(this, Direction.Left) { Name = "WTUntenEintritt", X = 0.25, Y = 0.60 });
            AddPort(new DrawingPort(this, Direction.Left) { Name = "WTUntenAustritt", X = 0.25, Y = 0.90 });
        }

        public override void PrepareDraw() {
            TryGetAttribute("size", out string size);
            // A missing attribute leaves size null and gives the 160 height; only the exact string
            // "small" gives 115.
            _small = size != null && size.Equals("small");
            Size = new Size2D(60.5, _small ? 115 : 160);
        }

        protected void DrawSpeicher(ModelDrawingContext dc) {
            // w is half the stroke width and pulls the outline inward so the stroke stays inside
            // Bounds; h is the vertical radius of the domes. For example, height 160 and stroke
            // 3.6 give w 1.8 and h 6.6, so TL lies 8.4 below the top and the top dome peaks 1.8
            // below it.
            var bodenHohe = 0.03;
            var w = _properties.DefaultVerbindung.StrokeWidth / 2;
            var h = Convert.ToDouble(bodenHohe) * Size.Height + w;

            var TL = Bounds.TopLeft.Add(w, h + w);
            var BL = Bounds.BottomLeft.Add(w, -h - w);
            var BR = Bounds.BottomRight.Add(-w, -h - w);
            var TR = Bounds.TopRight.Add(-w, h + w);

            dc.AddLinearGradient(Name,
                (position: Bounds.CenterTop, color: _properties.Styles.SpeicherWarmColor),
                (position: Bounds.CenterBottom, color: _properties.Styles.SpeicherKaltColor)
            );
            var p = new SvgPath {
                Style = new SvgStyle(_properties.DefaultVerbindung) { IsFilled = true, Gradient = Name }
            };
            p.AddCommand(SvgPathCommandType.MoveToAbsolute, new List<double> { TL.X, TL.Y });
            p.AddCommand(SvgPathCommandType.LineToAbsolute, new List<double> { BL.X, BL.Y });
            // SVG arc arguments are radii, rotation, large-arc flag, sweep flag and end point;
            // with sweep 0 the arc from BL to BR bulges downward and the arc from TR to TL bulges
            // upward.
            p.AddCommand(SvgPathCommandType.ArcAbsolute, new List<double> { Size.Width / 2 - w, h, 0, 0, 0, BR.X, BR.Y });
            p.AddCommand(SvgPathCommandType.LineToAbsolute, new List<double> { TR.X, TR.Y });
            p.AddCommand(SvgPathCommandType.ArcAbsolute, new List<double> { Size.Width / 2 - w, h, 0, 0, 0, TL.X, TL.Y });
            p.AddCommand(SvgPathCommandType.ClosePath);
            dc.AddElement(p);
        }

        protected void DrawWT(ModelDrawingContext dc, double yUnten, double yOben, double breiteAnteil, bool transparent = false) {
            int col = _properties.DefaultVerbindung.Stroke.ToArgb();
            int col2 = col & 0xFFFFFF;
            var style = new SvgStyle(_properties.DefaultVerbindung) { StrokeLinecap = "round", Stroke = Color.FromArgb(transparent ? col2 | unchecked((int) 0x80000000) : col2 | unchecked((int) 0xFF000000)) };
            var sw = _properties.DefaultVerbindung.StrokeWidth;
            // The span is split into an odd number of stroke-width bands so that strokes and gaps
            // alternate, with a stroke at each end. For example, span 30 and stroke 3.6 give 8.33,
            // which rounds to 8 and is made odd as 7; the step is 5, and (7 + 1) / 2 = 4 strokes
            // fall at offsets 0, 10, 20 and 30. A span under half a stroke width rounds to 0,
            // becomes -1 and draws nothing.
            var heightDiff = Math.Round((yUnten - yOben) / sw);
            if (heightDiff % 2 == 0) {
                heightDiff--;
            }
            var y = yOben;
            var step = (yUnten - yOben) / (heightDiff - 1);
            // Each stroke leaves (1 - breiteAnteil) / 2 of the width free on both sides, about
            // 13.6 for width 60.5 and 0.55.
            var w = Bounds.Left + Size.Width * (1.0 - breiteAnteil) / 2;
            var e = Bounds.Right - Size.Width * (1.0 - breiteAnteil) / 2;
            for (var i = 0; i < Convert.ToInt32((heightDiff + 1) / 2); i++) {
                dc.AddLine(w, y, e, y, style);
                y += 2.0 * step;
            }
        }
    }
}
