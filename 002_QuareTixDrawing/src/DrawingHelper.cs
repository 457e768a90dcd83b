/*
 * Static 2D geometry helpers that work on the X and Y of points: segment intersection,
 * interpolation of Z over a triangle or along an edge, a point-in-triangle test, and a
 * collinearity test with a tolerance. For Point3D inputs, X and Y are the plane and Z is the value
 * being interpolated.
 */
using System;

namespace QuareTix.Drawing
{
    public class DrawingHelper
    {
        /// <summary>
        /// Schnittpunkt zweier im 2D gleichstufig verlaufender Geraden
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="q1"></param>
        /// <param name="q2"></param>
        /// <returns></returns>
        public static (bool, Point2D) Intersection(Point2D p1, Point2D p2, Point2D q1, Point2D q2)
        {
            var u = p2 - p1;
            var v = q2 - q1;

            var uN = u.Orthogonal;
            var vN = v.Orthogonal;

            // su is zero when the directions are parallel or a segment has zero length.
            var su = u.Dot(vN);
            var sv = v.Dot(uN);

            if (su == 0) return (false, Point2D.Null);  //< Parallel Lines

            // tu and tv are positions along each segment, with 0 at the start and 1 at the end.
            // Example: p1=(0,0), p2=(2,0), q1=(1,-1), q2=(1,1) gives tu = 0.5 and the result
            // (1,0).
            var tu = (q1 - p1).Dot(vN) / su;
            var tv = (p1 - q1).Dot(uN) / sv;

            // Endpoints count as intersections because the bounds are inclusive.
            if (tu < 0 || tu > 1 || tv < 0 || tv > 1) return (false, Point2D.Null);  //< Not intersecting

            return (true, p1 + tu * u);
        }

        /// <summary>
        /// Barycentrische Interpolation
        /// </summary>
        /// <param name="v"></param>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <param name="v3"></param>
        /// <returns></returns>
        public static Double InterpolationDreieck(Point3D v, Point3D v1, Point3D v2, Point3D v3)
        {
            // Twice the signed area of the triangle in XY. It is zero for collinear vertices.
            Double Determinante = (v2.X - v1.X) * (v3.Y - v2.Y) - (v2.Y - v1.Y) * (v3.X - v2.X);
            // E2 is the area of (v,v2,v3) relative to the whole triangle, so it weights v1; E3
            // weights v2, and E1 weights v3. With v at v1 the result is v1.Z.
            Double E2 = ((v2.X - v.X) * (v3.Y - v.Y) - (v3.X - v.X) * (v2.Y - v.Y)) / Determinante;
            Double E3 = ((v3.X - v.X) * (v1.Y - v.Y) - (v1.X - v.X) * (v3.Y - v.Y)) / Determinante;
            Double E1 = 1 - E2 - E3;
            return E2 * v1.Z + E3 * v2.Z + E1 * v3.Z;
        }

        /// <summary>
        /// Interpolation längs einer Kante 
        /// </summary>
        /// <param name="v"></param>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <returns></returns>
        public static (Double, bool) InterpolationLinie(Point3D v, Point3D v1, Point3D v2)
        {
            var vec = new Point2D(v2.X, v2.Y) - new Point2D(v1.X, v1.Y);
            var vec2 = new Point2D(v.X, v.Y) - new Point2D(v1.X, v1.Y);
            var IstInRichtung = vec2.Dot(vec) > 0;
            // Uses the distance from v1, not a projection, so v is taken to lie on the edge.
            // Example: v1=(0,0,10), v2=(4,0,20), v=(1,0) gives e1 = 0.75 and a result of 12.5.
            Double e1 = 1 - (IstInRichtung ? +1 : -1) * vec2.Length / vec.Length;
            Double e2 = 1 - e1;
            // The flag is true only strictly between the endpoints. A point beyond v1 makes e2
            // negative.
            return (e1 * v1.Z + e2 * v2.Z, e1 > 0 && e2 > 0);
        }

        public static bool PunktImDreieck(Point3D v, Point3D v1, Point3D v2, Point3D v3)
        {
            // Each sign is the orientation of v against one edge. The point is inside unless signs
            // of both directions occur, so points on an edge count as inside.
            int vAX = Math.Sign(v1.X * (v2.Y - v.Y) + v2.X * (v.Y - v1.Y) + v.X * (v1.Y - v2.Y));
            int vBX = Math.Sign(v2.X * (v3.Y - v.Y) + v3.X * (v.Y - v2.Y) + v.X * (v2.Y - v3.Y));
            int vCX = Math.Sign(v3.X * (v1.Y - v.Y) + v1.X * (v.Y - v3.Y) + v.X * (v3.Y - v1.Y));
            bool IstPositiv = ((vAX == 1) || ((vBX == 1) || (vCX == 1)));
            bool IstNegativ = ((vAX == -1) || ((vBX == -1) || (vCX == -1)));
            bool IstImDreieck = !(IstPositiv && IstNegativ);
            return IstImDreieck;
        }

        public static bool InEinerLinie2D(Point3D v1, Point3D v2, Point3D v3)
        {
            double d1 = v2.X - v1.X;
            double d2 = v3.X - v1.X;
            double d3 = v2.Y - v1.Y;
            double d4 = v3.Y - v1.Y;
            const double eps = 0.001;

            // Returns true when all three points share an X or share a Y, or when v2 or v3
            // coincides with v1.
            if ((Math.Abs(d1) + Math.Abs(d2) < eps) || (Math.Abs(d3) + Math.Abs(d4) < eps)) return (true);
            if ((Math.Abs(d1) + Math.Abs(d3) < eps) || (Math.Abs(d2) + Math.Abs(d4) < eps)) return (true);
            // A single near-zero difference here means exactly one point is aligned with v1 on one
            // axis, so the points cannot be collinear. The check also keeps the slope division
            // away from zero.
            if ((Math.Abs(d1) < eps) || (Math.Abs(d3) < eps) || (Math.Abs(d2) < eps) || (Math.Abs(d4) < eps)) return (false);

            // Compares slopes from v1 with an absolute tolerance. For example, (0,0), (1,2) and
            // (2,4) give 2 - 2 = 0, so the result is true.
            return (Math.Abs(d3 / d1 - d4 / d2) < eps);
        }
    }
}
