/*
 * Wraps a 4×4 homogeneous matrix together with its inverse, so points and vectors can be mapped
 * forwards or backwards without inverting again. Factories build translations, scales, rotations,
 * a look-at frame and point-to-point maps. Products apply the right operand first and get their
 * inverse by inverting the product. Points use the translation column and are divided by w unless
 * w is 1; vectors use only the upper-left 3×3 block.
 */
using System;

namespace QuareTix.Drawing
{
    public class Transformation
    {
        /// <summary>
        /// _inverse is expected to invert _matrix; the constructor does not check this.
        /// </summary>
        private Matrix4D _matrix;
        private Matrix4D _inverse;

        public Transformation(Matrix4D matrix, Matrix4D inverse)
        {
            _matrix = matrix;
            _inverse = inverse;
        }

        /// <summary>
        /// Swaps the two stored matrices, so no inversion is computed.
        /// </summary>
        public Transformation Inverse()
        {
            return new Transformation(_inverse, _matrix);
        }

        public Point3D Apply(Point3D v)
        {
            double x1 = _matrix[0, 0] * v.X + _matrix[0, 1] * v.Y + _matrix[0, 2] * v.Z + _matrix[0, 3];
            double y1 = _matrix[1, 0] * v.X + _matrix[1, 1] * v.Y + _matrix[1, 2] * v.Z + _matrix[1, 3];
            double z1 = _matrix[2, 0] * v.X + _matrix[2, 1] * v.Y + _matrix[2, 2] * v.Z + _matrix[2, 3];
            double w1 = _matrix[3, 0] * v.X + _matrix[3, 1] * v.Y + _matrix[3, 2] * v.Z + _matrix[3, 3];

            // When w is 1 the map is affine and the divide is skipped. Other values of w carry a
            // perspective divide.
            return w1 == 1 ? new Point3D(x1, y1, z1) : new Point3D(x1, y1, z1) / w1;
        }

        /// <summary>
        /// Translation and the w row are ignored, so a direction is only rotated or scaled.
        /// </summary>
        public Vector3D Apply(Vector3D v)
        {
            double x1 = _matrix[0, 0] * v.X + _matrix[0, 1] * v.Y + _matrix[0, 2] * v.Z;
            double y1 = _matrix[1, 0] * v.X + _matrix[1, 1] * v.Y + _matrix[1, 2] * v.Z;
            double z1 = _matrix[2, 0] * v.X + _matrix[2, 1] * v.Y + _matrix[2, 2] * v.Z;

            return new Vector3D(x1, y1, z1);
        }
        
        /// <summary>
        /// Same as Apply but uses the stored inverse; Camera.GenerateRay relies on this to
        /// unproject pixels.
        /// </summary>
        public Point3D ApplyInverse(Point3D v)
        {
            double x1 = _inverse[0, 0] * v.X + _inverse[0, 1] * v.Y + _inverse[0, 2] * v.Z + _inverse[0, 3];
            double y1 = _inverse[1, 0] * v.X + _inverse[1, 1] * v.Y + _inverse[1, 2] * v.Z + _inverse[1, 3];
            double z1 = _inverse[2, 0] * v.X + _inverse[2, 1] * v.Y + _inverse[2, 2] * v.Z + _inverse[2, 3];
            double w1 = _inverse[3, 0] * v.X + _inverse[3, 1] * v.Y + _inverse[3, 2] * v.Z + _inverse[3, 3];

            return w1 == 1 ? new Point3D(x1, y1, z1) : new Point3D(x1, y1, z1) / w1;
        }

        public Vector3D ApplyInverse(Vector3D v)
        {
            double x1 = _inverse[0, 0] * v.X + _inverse[0, 1] * v.Y + _inverse[0, 2] * v.Z;
            double y1 = _inverse[1, 0] * v.X + _inverse[1, 1] * v.Y + _inverse[1, 2] * v.Z;
            double z1 = _inverse[2, 0] * v.X + _inverse[2, 1] * v.Y + _inverse[2, 2] * v.Z;

            return new Vector3D(x1, y1, z1);
        }

        /// <param name="from">Quell Koordinaten</param>
        /// <param name="to">Ziel Koordinaten</param>
        /// <returns>Transformation Matrix mit Inverser.</returns>
        public static Transformation PointsToPoints(Point3D[] from, Point3D[] to)
        {
            // Each column holds one point with w = 1.
            Matrix4D PointsToMatrix(Point3D[] p) => new Matrix4D
            (
                p[0].X, p[1].X, p[2].X, p[3].X,
                p[0].Y, p[1].Y, p[2].Y, p[3].Y,
                p[0].Z, p[1].Z, p[2].Z, p[3].Z,
                1, 1, 1, 1
            );

            var p1 = PointsToMatrix(from);
            var p2 = PointsToMatrix(to);

            // P2·P1⁻¹ sends every from[i] column to to[i]. This needs four non-coplanar points on
            // each side so that both matrices can be inverted. The bottom row stays (0,0,0,1), so
            // the result is affine.
            return new Transformation(p2 * p1.Inverse, p1 * p2.Inverse);
        }

        public static Transformation FromMatrix(Matrix4D matrix)
        {
            return new Transformation(matrix, matrix.Inverse);
        }

        public static Transformation Translation(Vector3D v)
        {
            Matrix4D matrix = new Matrix4D(
                1, 0, 0, v.X,
                0, 1, 0, v.Y,
                0, 0, 1, v.Z,
                0, 0, 0, 1
            );

            // Negating the offset gives the exact inverse without a matrix inversion.
            Matrix4D inverse = new Matrix4D(
                1, 0, 0, -v.X,
                0, 1, 0, -v.Y,
                0, 0, 1, -v.Z,
                0, 0, 0, 1
            );

            return new Transformation(matrix, inverse);
        }

        public static Transformation Scale(double sx, double sy, double sz)
        {
            Matrix4D matrix = new Matrix4D(
                sx, 0, 0, 0,
                0, sy, 0, 0,
                0, 0, sz, 0,
                0, 0, 0, 1
            );

            // A zero factor yields an infinite entry under double division.
            Matrix4D inverse = new Matrix4D(
                1.0 / sx, 0, 0, 0,
                0, 1.0 / sy, 0, 0,
                0, 0, 1.0 / sz, 0,
                0, 0, 0, 1
            );

            return new Transformation(matrix, inverse);
        }

        /// <summary>
        /// Angle is in radians; π/2 maps (1,0,0) to (0,0,-1).
        /// </summary>
        public static Transformation RotationY(double angle)
        {
            double s = Math.Sin(angle);
            double c = Math.Cos(angle);

            Matrix4D matrix = new Matrix4D
            (
                c, 0, s, 0,
                0, 1, 0, 0,
                -s, 0, c, 0,
                0, 0, 0, 1
            );

            return new Transformation(matrix, matrix.Inverse);
        }

        public static Transformation Rotation(Vector3D axis, double angle)
        {
            double s = Math.Sin(angle);
            double c = Math.Cos(angle);
            double k = 1.0 - c;

            Vector3D a = axis.Normalized;

            // Rotation about the normalized axis by the right-hand rule. Example: axis Z with π/2
            // maps (1,0,0) to (0,1,0).
            Matrix4D matrix = new Matrix4D
            (
                a.X * a.X * k + c, a.X * a.Y * k - a.Z * s, a.X * a.Z * k + a.Y * s, 0,
                a.X * a.Y * k + a.Z * s, a.Y * a.Y * k + c, a.Y * a.Z * k - a.X * s, 0,
                a.X * a.Z * k - a.Y * s, a.Y * a.Z * k + a.X * s, a.Z * a.Z * k + c, 0,
                0, 0, 0, 1
            );

            return new Transformation(matrix, matrix.Inverse);
        }

        public static Transformation LookAt(Point3D position, Point3D look, Vector3D up)
        {
            Vector3D d = (look - position).Normalized;
            // right = d × up and newUp = right × d, so the camera views along its own -Z axis.
            Vector3D right = d.Cross(up.Normalized);
            Vector3D newUp = right.Cross(d);

            // The columns are the camera axes and position, so the camera origin maps to position.
            Matrix4D m = new Matrix4D
            (
                right.X, newUp.X, -d.X, position.X,
                right.Y, newUp.Y, -d.Y, position.Y,
                right.Z, newUp.Z, -d.Z, position.Z,
                0, 0, 0, 1
            );

            return new Transformation(m, m.Inverse);
        }

        public static Transformation operator *(Transformation left, Transformation right)
        {
            // In left·right, right is applied first; the inverse is recomputed from the product.
            Matrix4D m = left._matrix * right._matrix;
            return new Transformation(m, m.Inverse);
        }
    }
}
