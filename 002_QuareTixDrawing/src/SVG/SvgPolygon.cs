/*
 * A polygon element made of an ordered point list that is created in the constructor and cannot be
 * replaced, so it is never null. Copy fills a new list with the same points.
 */
#region

using System.Collections.Generic;

#endregion

namespace QuareTix.Drawing.SVG
{
    public class SvgPolygon : SvgElement
    {
        public SvgPolygon()
        {
            Points = new List<Point2D>();
        }

        public List<Point2D> Points { get; }

        #region Const

        public const string NodeName = "polygon";

        #endregion

        #region Public Methods

        public override string GetNodeName()
        {
            return NodeName;
        }

        public override SvgElement Copy()
        {
            var p = new SvgPolygon();
            p.Points.AddRange(Points);
            return p;
        }

        #endregion
    }
}
