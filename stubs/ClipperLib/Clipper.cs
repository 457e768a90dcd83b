// Stand-in for the old ClipperLib (4.x) API: polygons are collected with AddPolygon and
// combined by Execute; the clipping itself is handed on to Clipper2.
using System.Collections.Generic;
using System.Linq;
using Clipper2Lib;

namespace ClipperLib
{
    public struct IntPoint
    {
        public IntPoint(long x, long y)
        {
            X = x;
            Y = y;
        }

        public long X;
        public long Y;
    }

    public enum PolyType { ptSubject, ptClip }

    public enum ClipType { ctIntersection, ctUnion, ctDifference, ctXor }

    public enum PolyFillType { pftEvenOdd, pftNonZero, pftPositive, pftNegative }

    public class Clipper
    {
        private readonly Paths64 _subjects = new Paths64();
        private readonly Paths64 _clips = new Paths64();

        public bool AddPolygon(List<IntPoint> polygon, PolyType polyType)
        {
            if (polygon == null || polygon.Count < 3) return false;
            (polyType == PolyType.ptSubject ? _subjects : _clips).Add(new Path64(polygon.Select(p => new Point64(p.X, p.Y))));
            return true;
        }

        /// <summary>Fills solution with the result polygons. Clipper2 takes one fill rule for both sets, so the subject's is used.</summary>
        public bool Execute(ClipType clipType, List<List<IntPoint>> solution, PolyFillType subjFillType, PolyFillType clipFillType)
        {
            var rule = subjFillType == PolyFillType.pftEvenOdd ? FillRule.EvenOdd
                : subjFillType == PolyFillType.pftPositive ? FillRule.Positive
                : subjFillType == PolyFillType.pftNegative ? FillRule.Negative : FillRule.NonZero;
            var type = clipType == ClipType.ctIntersection ? Clipper2Lib.ClipType.Intersection
                : clipType == ClipType.ctDifference ? Clipper2Lib.ClipType.Difference
                : clipType == ClipType.ctXor ? Clipper2Lib.ClipType.Xor : Clipper2Lib.ClipType.Union;
            var result = Clipper2Lib.Clipper.BooleanOp(type, _subjects, _clips, rule);
            solution.Clear();
            solution.AddRange(result.Select(path => path.Select(p => new IntPoint(p.X, p.Y)).ToList()));
            return true;
        }
    }
}
