using System;

namespace QuareTix.Drawing
{
    /// <summary>
    /// Ein zweidimensionaler Punkt.
    /// </summary>
    public readonly struct Point2D
    {
        public double X { get; }
        public double Y { get; }

        /// <summary>
        /// Neuer Punkt aus x- und y Koordinate.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }
        
        /// <summary>
        /// Ascii-Ausgabe
        /// </summary>
        /// <returns></returns>
        public override string ToString() { return (ToString(3)); }
        
        /// <summary>
        /// Ascii-Ausgabe, die Zahl der Stellen nach dem Komma bestimmt man in stellen.
        /// </summary>
        /// <param name="stellen"></param>
        /// <returns></returns>
        public string ToString(int stellen)
        {
            string pattern = $"F{stellen}";
            return (X.ToString(pattern) + " / " + Y.ToString(pattern));
        }

        /// <summary>
        /// Ist der Punkt definiert ( ungleich NaN )?
        /// </summary>
        public bool IsValid => ((!Double.IsNaN(X)) && (!Double.IsNaN(Y)));

        /// <summary>
        /// Ist der Punkt im Nullpunkt?
        /// </summary>
        /// <param name="eps"></param>
        /// <returns></returns>
        public bool IsNullWithin(double eps) { return ((Math.Abs(X) < eps) && (Math.Abs(Y) < eps)); }

        /// <summary>
        /// Ist der Punkt im Nullpunkt?
        /// </summary>
        public bool IsNull => ((X == 0) && (Y == 0));

        /// <summary>
        /// Ist der Punkt gleich dem übergebenen Punkt, fehlerrechnugn über eps.
        /// </summary>
        /// <param name="other"></param>
        /// <param name="eps"></param>
        /// <returns></returns>
        public bool IsEqualTo(Point2D other, double eps)
        {
            return (Math.Abs(other.X - X) <= eps && Math.Abs(other.Y - Y) <= eps);
        }

        /// <summary>
        /// Wie weit liegt der Punkt von der Linie?
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        public double DistanceToLine(Point2D p1, Point2D p2)
        {
            var vec = p2 - p1;
            // A segment shorter than 0.001 in both axes has no direction, so the distance is
            // reported as 0, not as the distance to the point.
            if (vec.IsNullWithin(0.001)) return (0);

            // The cross product over the segment length gives the signed perpendicular distance;
            // Math.Abs drops the side.
            var d = (this - p1).Cross(vec) / vec.Length;
            return Math.Abs(d);
        }

        public static Point2D Null => new Point2D(0, 0);

        /// <summary>
        /// Narrowing to float loses precision for large or finely resolved coordinates.
        /// </summary>
        public static explicit operator System.Drawing.PointF(Point2D p)
        {
            return new System.Drawing.PointF((float) p.X, (float) p.Y);
        }

        public static explicit operator Point2D(System.Drawing.PointF p)
        {
            return new Point2D(p.X, p.Y);
        }

        /// <summary>
        /// Convert.ToInt32 rounds half to even, so 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        public static explicit operator System.Drawing.Point(Point2D p)
        {
            return new System.Drawing.Point(Convert.ToInt32(p.X), Convert.ToInt32(p.Y));
        }

        public static explicit operator Point2D(System.Drawing.Point p)
        {
            return new Point2D(p.X, p.Y);
        }

        /// <summary>
        /// Ortsvektor des Punkts.
        /// </summary>
        public static explicit operator Vector2D(Point2D p)
        {
            return new Vector2D(p.X, p.Y);
        }

        public static Point2D operator -(Point2D left, Vector2D right) { return (new Point2D(left.X - right.X, left.Y - right.Y)); }

        public static Point2D operator +(Point2D left, Vector2D right) { return (new Point2D(left.X + right.X, left.Y + right.Y)); }

        public static Vector2D operator -(Point2D left, Point2D right) { return (new Vector2D(left.X - right.X, left.Y - right.Y)); }

        public static Point2D operator *(Point2D p, double s) { return (new Point2D(p.X * s, p.Y * s)); }
        public static Point2D operator *(double s, Point2D p) { return (new Point2D(p.X * s, p.Y * s)); }

        /// <summary>
        /// Liefert bei einem Teiler von Null einen Null-Punkt zurück.
        /// </summary>
        /// <param name="p"></param>
        /// <param name="s"></param>
        /// <returns></returns>
        public static Point2D operator /(Point2D p, double s)
        {
            // NaN fails the comparison too, so dividing by NaN also yields the origin.
            if (Math.Abs(s) > 0) { return new Point2D(p.X / s, p.Y / s); }
            return Null;
        }

        /// <summary>
        /// Eine Größe auf einen Punkt anwenden.
        /// </summary>
        /// <param name="p"></param>
        /// <param name="s"></param>
        /// <returns></returns>
        public static Point2D operator +(Point2D p, Size2D s) { return new Point2D(p.X + s.Width, p.Y + s.Height); }

        /// <summary>
        /// Einen Punkt koordinatenweise hinzufügen.
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public Point2D Add(Point2D p) { return (new Point2D(X + p.X, Y + p.Y)); }

        /// <summary>
        /// Hinzufügen einer Abweichung in X- und/oder Y-Richtung.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public Point2D Add(Double x = 0, Double y = 0) { return (new Point2D(X + x, Y + y)); }
    }
}
