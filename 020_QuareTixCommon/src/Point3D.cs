using System;

namespace QuareTix.Common
{
    /// <summary>
    /// Ein dreidimensionaler Punkt.
    /// </summary>
    public readonly struct Point3D
    {
        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public Point3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public override string ToString() => $"{X:F3} / {Y:F3} / {Z:F3}";

        /// <summary>
        /// The difference of two points is the vector from right to left, so right + (left - right)
        /// gives left again.
        /// </summary>
        public static Vector3D operator -(Point3D left, Point3D right) => new Vector3D(left.X - right.X, left.Y - right.Y, left.Z - right.Z);

        public static Point3D operator +(Point3D p, Vector3D v) => new Point3D(p.X + v.X, p.Y + v.Y, p.Z + v.Z);

        public static Point3D operator -(Point3D p, Vector3D v) => new Point3D(p.X - v.X, p.Y - v.Y, p.Z - v.Z);

        public static Point3D operator *(Point3D p, double s) => new Point3D(p.X * s, p.Y * s, p.Z * s);

        public static Point3D operator *(double s, Point3D p) => p * s;

        public static Point3D operator /(Point3D p, double s) => new Point3D(p.X / s, p.Y / s, p.Z / s);

        /// <summary>
        /// Explicit, because a point read as a vector means its offset from the origin.
        /// </summary>
        public static explicit operator Vector3D(Point3D p) => new Vector3D(p.X, p.Y, p.Z);
    }
}
