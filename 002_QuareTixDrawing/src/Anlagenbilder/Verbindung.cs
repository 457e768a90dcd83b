/*
 * Models one pipe run as an ordered list of segments that share one style. AddSegment appends
 * straight or L-shaped pieces. AddCrossings and AddCorners then rewrite the list in place, and
 * Draw renders it. AddCorners treats the list as a chain in which each segment ends where the next
 * begins.
 */
using QuareTix.Common;
using QuareTix.Drawing.SVG;
using System;
using System.Collections.Generic;

namespace QuareTix.Drawing.Anlagenbilder
{
    public class Verbindung : List<Segment>
    {
        /// <summary>
        /// Corner arc radius. A value of zero makes AddCorners return without changes.
        /// </summary>
        double _kurvenRadiusRohre;

        public SvgStyle Style { get; }

        public Verbindung(SvgStyle style, double kurvenRadiusRohre)
        {
            Style = style;
            _kurvenRadiusRohre = kurvenRadiusRohre;
        }

        public void Draw(ModelDrawingContext dc)
        {
            foreach (Segment segment in this)
            {
                segment.Draw(dc, Style);
            }
        }

        /// <summary>
        /// The route becomes an L unless the end points are within 5.0 in X or in Y. Up or Down
        /// leaves p_1 vertically to the corner (p_1.X, p_2.Y). Left or Right leaves horizontally to
        /// (p_2.X, p_1.Y). Example: (0,0) to (100,50) starting Up gives (0,0)-(0,50) and
        /// (0,50)-(100,50).
        /// </summary>
        public void AddSegment(Point2D p_1, Point2D p_2, Direction startDirection)
        {
            if(!MathHelper.AreClose(p_1.X, p_2.X, 5.0) && !MathHelper.AreClose(p_1.Y, p_2.Y, 5.0))
            {
                Point2D p;
                switch(startDirection)
                {
                    case Direction.Up:
                        p = new Point2D(p_1.X, p_2.Y);
                        break;
                    case Direction.Down:
                        p = new Point2D(p_1.X, p_2.Y);
                        break;
                    case Direction.Left:
                        p = new Point2D(p_2.X, p_1.Y);
                        break;
                    case Direction.Right:
                        p = new Point2D(p_2.X, p_1.Y);
                        break;
                    default:
                        p = new Point2D(0.0, 0.0);
                        break;
                }

                // The type follows the larger delta. Equal deltas, such as a zero-length leg,
                // count as Horizontal.
                Add(new Segment(p_1, p, Math.Abs(p.X - p_1.X) < Math.Abs(p.Y - p_1.Y) ? SegmentTyp.Vertical : SegmentTyp.Horizontal));
                Add(new Segment(p, p_2, Math.Abs(p.X - p_2.X) < Math.Abs(p.Y - p_2.Y) ? SegmentTyp.Vertical : SegmentTyp.Horizontal));
            }
            else
            {
                // Nearly aligned points get one segment, which may be slightly slanted, typed by
                // its dominant axis: (0,0) to (100,3) is Horizontal.
                Add(new Segment(p_1, p_2, Math.Abs(p_2.X - p_1.X) < Math.Abs(p_2.Y - p_1.Y) ? SegmentTyp.Vertical : SegmentTyp.Horizontal));
            }
        }

        /// <summary>
        /// Cuts each vertical segment where it crosses one of the given horizontal segments,
        /// leaving 5 units clear on both sides of the crossing. An index loop is used because
        /// Insert grows the list. The inserted vertical remainder is examined on the next pass.
        /// </summary>
        public void AddCrossings(IList<Segment> horizontalSegments)
        {
            int i = 0;
            while(i < Count)
            {
                if(this[i].Typ != SegmentTyp.Vertical)
                {
                    ++i;
                    continue;
                }

                Segment segment1 = this[i];

                foreach(Segment segment2 in horizontalSegments)
                {
                    (bool intersect, Point2D intersectionPoint) = DrawingHelper.Intersection(segment1.P_1, segment1.P_2, segment2.P_1, segment2.P_2);
                    if(intersect)
                    {
                        // A crossing is skipped if it lies at either end of the horizontal
                        // segment, or if the vertical segment starts or ends at that height. The
                        // tolerance is 1e-6. As a result, junctions and corners stay whole.
                        if (!MathHelper.AreClose(intersectionPoint.X, segment2.P_1.X, 0.000001)
                            && !MathHelper.AreClose(intersectionPoint.X, segment2.P_2.X, 0.000001))
                        {
                            if (!MathHelper.AreClose(segment1.P_1.Y, segment2.P_1.Y, 0.000001)
                                && !MathHelper.AreClose(segment1.P_2.Y, segment2.P_1.Y, 0.000001))
                            {
                                //cut segment here

                                Point2D cut_1 = intersectionPoint - (segment1.P_2 - segment1.P_1).Normalized * 5;
                                // Example: vertical (10,0)-(10,100) crossing at (10,40) gives
                                // cut_1 (10,35) and cut_2 (10,45). The segment shrinks to
                                // (10,0)-(10,35), followed by (10,45)-(10,100).
                                Point2D cut_2 = intersectionPoint + (segment1.P_2 - segment1.P_1).Normalized * 5;

                                Insert(i + 1, new Segment(cut_2, this[i].P_2, SegmentTyp.Vertical));
                                this[i].P_2 = cut_1;
                            }
                        }
                    }
                }

                ++i;
            }
        }

        /// <summary>
        /// Rebuilds the list so that each change of type between neighbours becomes straight, arc,
        /// straight. Neighbours of the same type are copied unchanged. Lists with fewer than two
        /// segments, or a zero radius, are left as they are.
        /// </summary>
        public void AddCorners()
        {
            if (Count <= 1 || _kurvenRadiusRohre == 0)
            {
                return;
            }

            //Ecken zeichnen
            List<Segment> temp = new List<Segment>();
            temp.AddRange(this);
            Clear();
            for (int i = 0; i < temp.Count - 1; i++)
            {
                if (temp[i].Typ == temp[i + 1].Typ)
                {
                    Add(temp[i]);
                    continue;
                }

                Point2D p1 = temp[i].P_1;
                Point2D p2 = temp[i].P_2;
                Point2D p3 = temp[i + 1].P_2;

                SegmentTyp typ;


                // Exact X equality marks the first leg as vertical, and any other leg counts as
                // horizontal. The turn type comes from the direction p1 to p2 and the side on
                // which p3 lies.
                if (p2.X == p1.X)
                {
                    if (p1.Y < p2.Y)
                    {
                        if (p2.X < p3.X)
                        {
                            typ = SegmentTyp.TopToRight;
                        }
                        else
                        {
                            typ = SegmentTyp.TopToLeft;
                        }
                    }
                    else
                    {
                        if (p2.X < p3.X)
                        {
                            typ = SegmentTyp.BottomToRight;
                        }
                        else
                        {
                            typ = SegmentTyp.BottomToLeft;
                        }
                    }
                }
                else
                {
                    if (p1.X < p2.X)
                    {
                        if (p2.Y < p3.Y)
                        {
                            typ = SegmentTyp.LeftToBottom;
                        }
                        else
                        {
                            typ = SegmentTyp.LeftToTop;
                        }
                    }
                    else
                    {
                        if (p2.Y < p3.Y)
                        {
                            typ = SegmentTyp.RightToBottom;
                        }
                        else
                        {
                            typ = SegmentTyp.RightToTop;
                        }
                    }
                }

                // Example with radius 10: p1 (0,0), p2 (0,50), p3 (100,50) give pn1 (0,40), pn2
                // (10,50) and TopToRight. The legs become (0,0)-(0,40) and, on the next pass,
                // (10,50)-(100,50).
                Point2D pn1 = p2 - (p2 - p1).Normalized * _kurvenRadiusRohre;
                Point2D pn2 = p2 + (p3 - p2).Normalized * _kurvenRadiusRohre;

                Add(new Segment(p1, pn1, temp[i].Typ));
                Add(new Segment(pn1, pn2, typ));
                // temp[i + 1] now starts after the arc and is handled in the next pass.
                temp[i + 1] = new Segment(pn2, p3, temp[i + 1].Typ);
            }
            // The loop stops one short, so the last segment, possibly already shortened, is added
            // here.
            Add(temp[temp.Count - 1]);
        }
    }
}
