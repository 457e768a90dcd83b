using System;

namespace QuareTix.Drawing
{
    /// <summary>
    /// Ein zweidimensionales Rechteck.
    /// </summary>
    public readonly struct Rect2D
    {
        /// <summary>
        /// Linker Rand.
        /// </summary>
        public readonly double Left;

        /// <summary>
        /// Unterer Rand.
        /// </summary>
        public readonly double Bottom;

        /// <summary>
        /// Rechter Rand.
        /// </summary>
        public readonly double Right;

        /// <summary>
        /// Oberer Rand.
        /// </summary>
        public readonly double Top;

        /// <summary>
        /// Erzeugung eines neuen Rechtecks aus den Angaben der Ränder.
        /// </summary>
        /// <param name="left"></param>
        /// <param name="bottom"></param>
        /// <param name="right"></param>
        /// <param name="top"></param>
        public Rect2D(double left, double bottom, double right, double top)
        {
            Left = left;
            Bottom = bottom;
            Right = right;
            Top = top;
        }

        /// <summary>
        /// Erzeugt ein Rechteck aus zwei Eckpunten unter berücksichtigung der Y-Richtung.
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="yRichtung"></param>
        public Rect2D(Point2D p1, Point2D p2, YRichtung yRichtung)
        {
            // The edges are sorted, so the corner points may come in any order.
            if (p1.X < p2.X) { Left = p1.X; Right = p2.X; } else { Left = p2.X; Right = p1.X; };

            // In the Unten direction Y grows upward and Top holds the larger value; otherwise Top
            // holds the smaller.
            if (yRichtung == YRichtung.Unten)
            {
                if (p1.Y < p2.Y) { Bottom = p1.Y; Top = p2.Y; } else { Bottom = p2.Y; Top = p1.Y; };
            }
            else
            {
                if (p1.Y < p2.Y) { Top = p1.Y; Bottom = p2.Y; } else { Top = p2.Y; Bottom = p1.Y; }
            }
        }

        /// <summary>
        /// Erzeugt ein Rechteck aus einem Grundpunkt und der Größe.
        /// </summary>
        /// <param name="point"></param>
        /// <param name="size"></param>
        /// <param name="yRichtung"></param>
        public Rect2D(Point2D point, Size2D size, YRichtung yRichtung)
        {
            Left = point.X;
            Right = point.X + size.Width;
            if (yRichtung == YRichtung.Unten)
            {
                Top = point.Y + size.Height;
                Bottom = point.Y;
            }
            else
            {
                Top = point.Y;
                Bottom = point.Y + size.Height;
            }
        }

        public static Rect2D Null => new Rect2D(0, 0, 0, 0);

        /// <summary>
        /// Die Breite des Rechtecks.
        /// </summary>
        public double Width => Math.Abs(Right - Left);

        /// <summary>
        /// Die Höhe des Rechtecks.
        /// </summary>
        public double Height => Math.Abs(Bottom - Top);

        /// <summary>
        /// Die Größe des Rechtecks.
        /// </summary>
        public Size2D Size => new Size2D(Width, Height);

        /// <summary>
        /// Der obere linke Punkt des Rechtecks.
        /// </summary>
        public Point2D TopLeft => new Point2D(Left, Top);

        /// <summary>
        /// Der obere rechte Punkt des Rechtecks.
        /// </summary>
        public Point2D TopRight => new Point2D(Right, Top);

        /// <summary>
        /// Der untere linke Punkt des Rechtecks.
        /// </summary>
        public Point2D BottomLeft => new Point2D(Left, Bottom);

        /// <summary>
        /// Der untere rechte Punkt des Rechtecks.
        /// </summary>
        public Point2D BottomRight => new Point2D(Right, Bottom);

        /// <summary>
        /// Die X-Koordinate des Mittelpunktes.
        /// </summary>
        public double CenterX => (Left + Right) / 2;

        /// <summary>
        /// Die Y-Koordinate des Mittelpunktes.
        /// </summary>
        public double CenterY => (Top + Bottom) / 2;

        /// <summary>
        /// Der Mittelpunkt des Rechtecks.
        /// </summary>
        public Point2D Center => new Point2D(CenterX, CenterY);

        /// <summary>
        /// Der Mittelpunkt der oberen Kante des Rechtecks.
        /// </summary>
        public Point2D CenterTop => new Point2D(CenterX, Top);

        /// <summary>
        /// Der Mittelpunkt der unteren Kante des Rechtecks.
        /// </summary>
        public Point2D CenterBottom => new Point2D(CenterX, Bottom);

        /// <summary>
        /// Der Mittelpunkt der linken Kante des Rechtecks.
        /// </summary>
        public Point2D CenterLeft => new Point2D(Left, CenterY);

        /// <summary>
        /// Der Mittelpunkt der rechten Kante des Rechtecks.
        /// </summary>
        public Point2D CenterRight => new Point2D(Right, CenterY);

        /// <summary>
        /// Das Reckteck um 'wert' symetrisch vergrößern.
        /// </summary>
        /// <param name="wert"></param>
        /// <returns></returns>
        public Rect2D InflateAll(double wert) => Inflate(wert, wert, wert, wert);

        /// <summary>
        /// Das Rechteck in alle Richungen vergrößern bezogen auf die berücksichtigte Y-Richtung.
        /// </summary>
        /// <param name="deltaLeft"></param>
        /// <param name="deltaRight"></param>
        /// <param name="deltaTop"></param>
        /// <param name="deltaBottom"></param>
        /// <returns></returns>
        public Rect2D Inflate(double deltaLeft, double deltaRight, double deltaTop, double deltaBottom)
        {
            var left = Left - deltaLeft;
            var right = Right + deltaRight;
            // Growing means moving away from the centre, so the sign depends on whether Top lies
            // above or below Bottom numerically.
            var top = (Top < Bottom) ? Top - deltaTop : Top + deltaTop;
            var bottom = (Top < Bottom) ? Bottom + deltaBottom : Bottom - deltaBottom;
            return new Rect2D(left, bottom, right, top);
        }

        /// <summary>
        /// Liegt der Punkt im Rechteck.
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public bool Contains(Point2D p)
        {
            if (!(p.X >= Left && p.X <= Right)) return (false);

            // Handles both Y directions; edges count as inside.
            if (!(Top > Bottom)) return (p.Y <= Bottom && p.Y >= Top);
            return (p.Y <= Top && p.Y >= Bottom);
        }
        public static explicit operator System.Drawing.RectangleF(Rect2D rect)
        {
            // TopLeft is used as the origin whatever the Y direction is.
            return new System.Drawing.RectangleF((System.Drawing.PointF)rect.TopLeft, (System.Drawing.SizeF)rect.Size);
        }
    }
}
