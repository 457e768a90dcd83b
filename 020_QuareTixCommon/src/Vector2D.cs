using System;

namespace QuareTix.Common
{
    /// <summary>
    /// Ein zweidimensionaler Vektor.
    /// </summary>
    public readonly struct Vector2D
    {
        public double X { get; }
        public double Y { get; }

        public Vector2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double Length => global::System.Math.Sqrt(X * X + Y * Y);

        /// <summary>
        /// Vektor der Länge 1 in gleicher Richtung; der Nullvektor bleibt der Nullvektor.
        /// </summary>
        public Vector2D Normalized
        {
            get
            {
                double length = Length;
                return length > 0 ? this / length : this;
            }
        }

        /// <summary>
        /// Um 90° gegen den Uhrzeigersinn gedrehter Vektor (bei nach oben zeigender y-Achse).
        /// </summary>
        public Vector2D Orthogonal => new Vector2D(-Y, X);

        public double Dot(Vector2D v) => X * v.X + Y * v.Y;

        /// <summary>
        /// z-Komponente des Kreuzprodukts.
        /// </summary>
        public double Cross(Vector2D v) => X * v.Y - Y * v.X;

        public bool IsNullWithin(double eps) => global::System.Math.Abs(X) < eps && global::System.Math.Abs(Y) < eps;

        public bool IsNull => X == 0 && Y == 0;

        /// <summary>
        /// Um den Winkel (Bogenmaß, gegen den Uhrzeigersinn bei nach oben zeigender y-Achse) gedrehter Vektor.
        /// </summary>
        public Vector2D Rotate(double angle)
        {
            double s = global::System.Math.Sin(angle);
            double c = global::System.Math.Cos(angle);
            return new Vector2D(X * c - Y * s, X * s + Y * c);
        }

        public override string ToString() => $"{X:F3} / {Y:F3}";

        public static Vector2D operator +(Vector2D a, Vector2D b) => new Vector2D(a.X + b.X, a.Y + b.Y);

        public static Vector2D operator -(Vector2D a, Vector2D b) => new Vector2D(a.X - b.X, a.Y - b.Y);

        public static Vector2D operator -(Vector2D v) => new Vector2D(-v.X, -v.Y);

        public static Vector2D operator *(Vector2D v, double s) => new Vector2D(v.X * s, v.Y * s);

        public static Vector2D operator *(double s, Vector2D v) => v * s;

        public static Vector2D operator /(Vector2D v, double s) => new Vector2D(v.X / s, v.Y / s);
    }
}
