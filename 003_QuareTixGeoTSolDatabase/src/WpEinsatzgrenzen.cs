/*
 * Holds the corner points of a heat pump's operating range as a polygon in the plane of source
 * temperature against sink temperature. Each Add or AddRange re-sorts the points by Idx, updates
 * the temperature bounds and, with four or more points, rebuilds a table of the allowed sink range
 * for each whole-degree source temperature. T_SenkeCelsiusBereich reads that table, while
 * PruefpunktImBereich and the convexity check work on the points directly and assume they run
 * counterclockwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuareTix.Common;
using QuareTix.Drawing;
using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol.Database
{
    public class WpEinsatzgrenzen : List<FbEinsatzgrenze>, IModelCopyable<WpEinsatzgrenzen>
    {
        /// <summary>
        /// Holds one (min, max) sink range per integer source temperature; index 0 belongs to
        /// T_InQuelleCelsius_min.
        /// </summary>
        private (int, int)[]? _T_SenkeCelsius;

        public int T_InQuelleCelsius_min { get; private set; }
        public int T_InQuelleCelsius_max { get; private set; }
        public int T_OutSenkeCelsius_min { get; private set; }
        public int T_OutSenkeCelsius_max { get; private set; }

        public bool Valid => this.Count >= 4 && TemperaturenLinksHerumKonvexesPolygon();

        /// <summary>
        /// These hide the List methods rather than override them, so adding through a
        /// List&lt;FbEinsatzgrenze&gt; reference skips Init and leaves the bounds and table as they
        /// were.
        /// </summary>
        public new void Add(FbEinsatzgrenze e)
        {
            base.Add(e);
            Init();
        }

        public new void AddRange(IEnumerable<FbEinsatzgrenze> e)
        {
            base.AddRange(e);
            Init();
        }

        private void Init()
        {
            this.Sort((FbEinsatzgrenze g1, FbEinsatzgrenze g2) => g1.Idx - g2.Idx);

            // With no points at all, Min throws, so Init needs at least one item.
            T_InQuelleCelsius_min = this.Min(x => x.T_InQuelleCelsius);
            T_InQuelleCelsius_max = this.Max(x => x.T_InQuelleCelsius);
            T_OutSenkeCelsius_min = this.Min(x => x.T_OutSenkeCelsius);
            T_OutSenkeCelsius_max = this.Max(x => x.T_OutSenkeCelsius);

            if (Count < 4)
                return;

            // Example: source bounds -5 and 20 give 26 entries, one for each degree from -5 to 20.
            _T_SenkeCelsius = new (int T_SenkeCelsiusMin, int T_SenkeCelsiusMax)[T_InQuelleCelsius_max - T_InQuelleCelsius_min + 1];
            for (int i = 0; i < _T_SenkeCelsius.Length; i++)
            {
                int T_InQuelleCelsius = T_InQuelleCelsius_min + i;
                _T_SenkeCelsius[i] = CalcTSenkeCelsiusMinMax(T_InQuelleCelsius);
            }
        }

        public WpEinsatzgrenzen Copy()
        {
            WpEinsatzgrenzen copy = new WpEinsatzgrenzen();

            this.ForEach(x => copy.Add(x.Copy()));
            return copy;
        }

        public (int T_SenkeCelsiusMin, int T_SenkeCelsiusMax) T_SenkeCelsiusBereich(int T_InQuelleCelsius)
        {
            // Outside the source bounds the result is (int.MaxValue, int.MinValue), a range whose
            // min exceeds its max, so any range check against it fails.
            if (T_InQuelleCelsius < T_InQuelleCelsius_min || T_InQuelleCelsius > T_InQuelleCelsius_max)
                return (int.MaxValue, int.MinValue);

            int i = T_InQuelleCelsius - T_InQuelleCelsius_min;

            return _T_SenkeCelsius![i];
        }

        // Kontrolle, ob ein Prüfpunkt im zulässigen Bereich liegt
        public bool PruefpunktImBereich(FbPruefpunkt p)
        {
            Point3D pm = new(p.T_InQuelleCelsius, p.T_OutSenkeCelsius, 0.0);

            for (int i = 0; i < this.Count(); i++)
            {
                int j = (i + 1) % this.Count();
                Point3D p1 = new(this[i].T_InQuelleCelsius, this[i].T_OutSenkeCelsius, 0.0);
                Point3D p2 = new(this[j].T_InQuelleCelsius, this[j].T_OutSenkeCelsius, 0.0);
                Vector3D v1 = p2 - p1;
                Vector3D vn = pm - p1;

                // A negative Z of the cross product puts the point to the right of edge i to i+1,
                // which is outside a counterclockwise polygon. Points on an edge count as inside,
                // and an empty list accepts every point.
                if (v1.Cross(vn).Z < 0.0)
                    return false;
            }
            return true;
        }

        public bool TemperaturenLinksHerumKonvexesPolygon()
        {
            // untersucht, ob die Temperaturen im Linksdrehsinn aufeinanderfolgen
            // es sind auch weitere Punkte innerhalb des Vielecks möglich (konvex)

            bool ERG = true;
            List<Point2D> p = this.Select(e => new Point2D(e.T_InQuelleCelsius, e.T_OutSenkeCelsius)).ToList();

            for (int i = 0; i < this.Count; i++)
            {
                int j = (i + 1) % this.Count;
                int k = (i + 2) % this.Count;
                // Edges of zero length, from equal neighbouring points, have no direction and are
                // skipped.
                if ((p[i] - p[j]).IsNull == false)
                {
                    // Rotating the edge by 90 degrees gives its left normal. A non-negative dot
                    // product with the next edge means a left turn or a straight continuation.
                    Vector2D vn = (p[j] - p[i]).Rotate(Math.PI / 2.0);
                    Vector2D vp = p[k] - p[j];

                    ERG &= (vn.Dot(vp) >= 0.0);
                }
            }
            return ERG;
        }

        private (int T_SenkeCelsiusMin, int T_SenkeCelsiusMax) CalcTSenkeCelsiusMinMax(int T_InQuelleCelsius)
        {
            (int, int) ERG_MinMax = new(-1000, 1000);
            for (int j = 0; j < this.Count(); j++)
            {
                int k = (j + 1) % this.Count();

                // The first edge whose source temperature rises across T_InQuelleCelsius gives the
                // minimum, because such edges form the lower boundary of a counterclockwise
                // polygon. Example: edge (0, 20) to (10, 30) at source 4 gives slope 1 and 20 + 4
                // = 24. Vertical edges are left out so the slope never divides by zero.
                if (T_InQuelleCelsius >= this[j].T_InQuelleCelsius && T_InQuelleCelsius <= this[k].T_InQuelleCelsius
                    && this[j].T_InQuelleCelsius != this[k].T_InQuelleCelsius)

                {
                    double slope = (double)(this[k].T_OutSenkeCelsius - this[j].T_OutSenkeCelsius) / (double)(this[k].T_InQuelleCelsius - this[j].T_InQuelleCelsius);
                    ERG_MinMax.Item1 = (int)Math.Round((double)this[j].T_OutSenkeCelsius + (double)(T_InQuelleCelsius - this[j].T_InQuelleCelsius) * slope);
                    break;
                }
            }

            for (int j = 0; j < this.Count(); j++)
            {
                int k = (j + 1) % this.Count();

                // Edges with falling source temperature form the upper boundary and give the
                // maximum the same way. If no edge matches, the default -1000 or 1000 stays.
                if (T_InQuelleCelsius <= this[j].T_InQuelleCelsius && T_InQuelleCelsius >= this[k].T_InQuelleCelsius
                    && this[j].T_InQuelleCelsius != this[k].T_InQuelleCelsius)

                {
                    double slope = (double)(this[k].T_OutSenkeCelsius - this[j].T_OutSenkeCelsius) / (double)(this[k].T_InQuelleCelsius - this[j].T_InQuelleCelsius);
                    ERG_MinMax.Item2 = (int)Math.Round((double)this[j].T_OutSenkeCelsius + (double)(T_InQuelleCelsius - this[j].T_InQuelleCelsius) * slope);
                    break;
                }
            }
            return ERG_MinMax;
        }
    }
}
