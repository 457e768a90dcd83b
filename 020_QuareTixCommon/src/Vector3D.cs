using System;

namespace QuareTix.Common
{
    /// <summary>
    /// Ein dreidimensionaler Vektor.
    /// </summary>
    public readonly struct Vector3D
    {
        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public Vector3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Square root of the dot product with itself; (3, 4, 0) gives 5.
        /// </summary>
        public double Length => global::System.Math.Sqrt(Dot(this));

        /// <summary>
        /// Vektor der Länge 1 in gleicher Richtung; der Nullvektor bleibt der Nullvektor.
        /// </summary>
        public Vector3D Normalized
        {
            get
            {
                double length = Length;
                // Compared with zero, not with a tolerance, so even a tiny nonzero vector is
                // scaled to length 1. A NaN length fails the test, and the vector comes back
                // unchanged.
                return length > 0 ? this / length : this;
            }
        }

        public double Dot(Vector3D v) => X * v.X + Y * v.Y + Z * v.Z;

        /// <summary>
        /// Right-hand rule: (1, 0, 0) crossed with (0, 1, 0) gives (0, 0, 1).
        /// </summary>
        public Vector3D Cross(Vector3D v) => new Vector3D(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);

        public override string ToString() => $"{X:F3} / {Y:F3} / {Z:F3}";

        public static Vector3D operator +(Vector3D a, Vector3D b) => new Vector3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

        public static Vector3D operator -(Vector3D a, Vector3D b) => new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public static Vector3D operator -(Vector3D v) => new Vector3D(-v.X, -v.Y, -v.Z);

        public static Vector3D operator *(Vector3D v, double s) => new Vector3D(v.X * s, v.Y * s, v.Z * s);

        public static Vector3D operator *(double s, Vector3D v) => v * s;

        public static Vector3D operator /(Vector3D v, double s) => new Vector3D(v.X / s, v.Y / s, v.Z / s);

        public static explicit operator Point3D(Vector3D v) => new Point3D(v.X, v.Y, v.Z);
    }
}
