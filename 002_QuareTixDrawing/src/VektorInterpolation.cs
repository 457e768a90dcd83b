/*
 * Estimates Z at a 2D position from a list of 3D sample points. Each Interpoliere call first sorts
 * indices by 2D distance to the query, then tries a non-degenerate triangle that contains the
 * point, then a pair of points collinear with it. With extrapolation enabled, it next uses the
 * line or plane through the nearest points; otherwise it returns the nearest point's Z. _indices
 * is rewritten on every call and read by FindTriangle and FindLine, so PunkteSortieren must run
 * first.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace QuareTix.Drawing
{
    public class VektorInterpolation : List<Point3D>
    {
        #region Constructors

        public VektorInterpolation(
            IEnumerable<Point3D> collection,
            bool mitExtrapolation)
            : base(collection)
        {
            _mitExtrapolation = mitExtrapolation;
        }

        #endregion

        #region Fields

        private readonly bool _mitExtrapolation;

        private int[] _indices;

        #endregion

        #region Public Methods

        public double Interpoliere(
            double x,
            double y)
        {
            // The triangle search and the fallbacks read the three nearest indices, so fewer than
            // three points are rejected.
            if (Count < 3)
            {
                throw new Exception("Anzahl Punkte muss min. 3 betragen.");
            }

            var v = new Point3D(x, y, 0);
            PunkteSortieren(v);
            Point3D v1;
            Point3D v2;
            Point3D v3;

            if (FindTriangle(v, out v1, out v2, out v3))
            {
                return DrawingHelper.InterpolationDreieck(v, v1, v2, v3);
            }

            if (FindLine(v, out v1, out v2))
            {
                var (z, found) = DrawingHelper.InterpolationLinie(v, v1, v2);
                if (found)
                {
                    return z;
                }
            }

            // The fallbacks work only with the three points closest to the query.
            v1 = this[_indices[0]];
            v2 = this[_indices[1]];
            v3 = this[_indices[2]];

            // The found flag is discarded here, so the line result is used whatever it reports.
            if (_mitExtrapolation && DrawingHelper.InEinerLinie2D(v, v1, v2))
            {
                var (z, _) = DrawingHelper.InterpolationLinie(v, v1, v2);
                return z;
            }

            // A plane needs three points that are not collinear in 2D.
            if (_mitExtrapolation && !DrawingHelper.InEinerLinie2D(v1, v2, v3))
            {
                return DrawingHelper.InterpolationDreieck(v, v1, v2, v3);
            }

            // With no other result, the nearest point's height is returned.
            return v1.Z;
        }

        #endregion

        #region Non-Public Methods

        private void PunkteSortieren(Point3D v)
        {
            var entfernungen = new List<(double Abstand, int Index)>();

            for (var i = 0; i < Count; i++)
            {
                var p = this[i];
                // Squared distance keeps the same order without a square root; v at (0,0) and p at
                // (3,4) give 25.
                var a = ((v.X - p.X) * (v.X - p.X)) + ((v.Y - p.Y) * (v.Y - p.Y));
                entfernungen.Add((a, i));
            }

            // List.Sort is unstable, so points at equal distance may come out in any order.
            entfernungen.Sort((a, b) => a.Abstand.CompareTo(b.Abstand));

            _indices = (from x in entfernungen
                select x.Index).ToArray();
        }

        private bool FindLine(
            Point3D v,
            out Point3D v1,
            out Point3D v2)
        {
            v1 = new Point3D();
            v2 = new Point3D();

            // Pairs are checked nearest first, and the first pair collinear with v wins; on
            // failure the out values hold the last pair checked.
            for (var i = 0; i < Count - 1; i++)
            {
                v1 = this[_indices[i]];

                for (var j = i + 1; j < Count; j++)
                {
                    v2 = this[_indices[j]];

                    if (DrawingHelper.InEinerLinie2D(v, v1, v2))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private bool FindTriangle(
            Point3D v,
            out Point3D v1,
            out Point3D v2,
            out Point3D v3)
        {
            // v1 stays the nearest point, so only triangles that include it are tried. For four
            // points, the pairs (v2, v3) come in the order (2,1), (3,1), (3,2).
            v1 = this[_indices[0]];
            v2 = this[_indices[1]];
            v3 = this[_indices[2]];

            for (var i = 2; i < Count; i++)
            {
                v2 = this[_indices[i]];

                for (var j = 1; j < i; j++)
                {
                    v3 = this[_indices[j]];

                    if (DrawingHelper.PunktImDreieck(v, v1, v2, v3) &&
                        !DrawingHelper.InEinerLinie2D(v1, v2, v3))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion
    }
}
