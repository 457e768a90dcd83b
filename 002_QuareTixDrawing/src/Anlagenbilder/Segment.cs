/*
 * Describes a straight or quarter-turn piece of a pipe run and draws it. Horizontal and Vertical
 * become a line, and the eight turn types become an arc between the two end points. Verbindung
 * creates these segments and rewrites lists of them.
 */
using QuareTix.Drawing.SVG;
using System;

namespace QuareTix.Drawing.Anlagenbilder
{
    public enum SegmentTyp
    {
        Horizontal,
        Vertical,
        TopToLeft,
        TopToRight,
        RightToTop,
        RightToBottom,
        BottomToRight,
        BottomToLeft,
        LeftToBottom,
        LeftToTop
    }

    public class Segment
    {
        public Point2D P_1 { get; set; }
        public Point2D P_2 { get; set; }
        public SegmentTyp Typ { get; }

        public Segment(Point2D p_1, Point2D p_2, SegmentTyp typ)
        {
            P_1 = p_1;
            P_2 = p_2;
            Typ = typ;
        }

        public void Draw(ModelDrawingContext dc, SvgStyle style)
        {
            if((Typ == SegmentTyp.Horizontal) || (Typ == SegmentTyp.Vertical))
            {
                dc.AddLine(P_1, P_2, style);
            }
            else
            {
                // Width and height both use the X distance, so every arc is circular with that
                // radius. A turn from (0,40) to (10,50) gets size 10 x 10, which matches the
                // radius AddCorners cut out.
                Size2D size = new Size2D(Math.Abs(P_1.X - P_2.X), Math.Abs(P_1.X - P_2.X));

                switch(Typ)
                {
                    case SegmentTyp.TopToLeft:
                    case SegmentTyp.RightToTop:
                    case SegmentTyp.BottomToRight:
                    case SegmentTyp.LeftToBottom:
                        dc.AddArc(P_1, P_2, size, false, true, style);
                        break;
                    case SegmentTyp.TopToRight:
                    case SegmentTyp.RightToBottom:
                    case SegmentTyp.BottomToLeft:
                    case SegmentTyp.LeftToTop:
                        dc.AddArc(P_1, P_2, size, false, false, style);
                        break;
                }
            }
        }
    }
}
