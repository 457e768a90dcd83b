/*
 * Describes a line between two ports that passes through an ordered list of intermediate points.
 * InitSegments picks a style and a corner radius from Typ, builds a new Verbindung from the chain
 * Port_1, intermediate points, Port_2, and adds its corners. Draw needs that Verbindung and skips
 * connections with a hidden end. FocusedIntermediatePoint is written by DrawingPlant's selection
 * and decides which point gets the hollow marker in design mode.
 */
using System.Collections.Generic;
using QuareTix.Drawing.SVG;

using System.Linq;

namespace QuareTix.Drawing.Anlagenbilder
{
    public class DrawingConnection
    {
        private DrawingProperties _properties;
        /// <summary>
        /// Index into IntermediatePoints, or -1 when no point is focused.
        /// </summary>
        public int FocusedIntermediatePoint;

        public DrawingConnection(DrawingProperties properties)
        {
            _properties = properties;
            FocusedIntermediatePoint = -1;
            this.IntermediatePoints = new List<Point2D>();
        }

        public string Typ { get; set; }
        public DrawingPort Port_1 { get; set; }
        public DrawingPort Port_2 { get; set; }
        public List<Point2D> IntermediatePoints { get; }
        public Verbindung Verbindung { get; set; }

        /// <summary>
        /// Rebuilds the list with each point shifted by offset while keeping the order.
        /// </summary>
        public void MoveAllPoints(Point2D offset)
        {
            var temp = new List<Point2D>(this.IntermediatePoints);
            this.IntermediatePoints.Clear();

            foreach (var p in temp)
            {
                this.IntermediatePoints.Add(p.Add(offset));
            }
        }

        /// <summary>
        /// Does nothing when no point is focused.
        /// </summary>
        public void MoveFocusedPoint(Point2D offset)
        {
            if (this.FocusedIntermediatePoint == -1)
                return;

            this.IntermediatePoints[this.FocusedIntermediatePoint] =
                this.IntermediatePoints[this.FocusedIntermediatePoint].Add(offset);
        }

        /// <summary>
        /// Only "Vorlauf", "Ruecklauf" and "Stromversorgung" are accepted; any other Typ throws.
        /// The power supply type gets a corner radius of 0. Each call replaces Verbindung, so
        /// segments always reflect the current points.
        /// </summary>
        public void InitSegments()
        {
            (SvgStyle svgStyle, double eckenradius) = this.Typ switch
            {
                "Vorlauf" => (_properties.Styles.Vorlauf, _properties.Styles.RohreEckenradius),
                "Ruecklauf" => (_properties.Styles.Ruecklauf, _properties.Styles.RohreEckenradius),
                "Stromversorgung" => (_properties.Styles.Stromversorgung, 0.0),
                _ => throw new System.NotSupportedException($"Unbekannter Verbindungstyp: {Typ}")
            };

            this.Verbindung = new Verbindung(svgStyle, eckenradius);

            AddSegments();

            this.Verbindung.AddCorners();
        }

        /// <summary>
        /// Every consecutive pair of points becomes one segment. The direction passed in comes from
        /// Port_1 for the first segment and from the segment just added for each later one. For
        /// example, a horizontal segment from (0,0) to (50,0) sets Left for the next pair. With no
        /// intermediate points, there is a single segment from port to port.
        /// </summary>
        private void AddSegments()
        {
            List<Point2D> points = new List<Point2D> { Port_1.Position };
            points.AddRange(IntermediatePoints);
            points.Add(Port_2.Position);

            Direction last_richtung = Port_1.Direction;

            for (int i = 0; i < (points.Count - 1); i++)
            {
                Point2D p1 = points[i];
                Point2D p2 = points[i + 1];

                Verbindung.AddSegment(p1, p2, last_richtung);

                Segment last_segment = this.Verbindung.Last();
                if (last_segment.Typ == SegmentTyp.Horizontal)
                {
                    last_richtung = last_segment.P_2.X > last_segment.P_1.X ? Direction.Left : Direction.Right;
                }
                else
                {
                    last_richtung = last_segment.P_2.Y > last_segment.P_1.Y ? Direction.Up : Direction.Down;
                }
            }
        }

        internal void Draw(ModelDrawingContext dc)
        {
            // Either end being hidden hides the whole connection.
            if (!this.Port_1.Component.Visible || !this.Port_2.Component.Visible)
            {
                return;
            }

            Verbindung.Draw(dc);

            if (_properties.DesignMode)
            {
                for (int i = 0; i < IntermediatePoints.Count; i++)
                {
                    if (i == this.FocusedIntermediatePoint)
                    {
                        dc.AddCircle(IntermediatePoints[i], 5, this._properties.DefaultLinieSchmal);
                    }
                    else
                    {
                        dc.AddCircle(IntermediatePoints[i], 5, this._properties.SchwarzGefuellt);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the index of the first point closer than DistanceForHitTest, or -1 if none is
        /// close enough.
        /// </summary>
        public int HitTestIntermediatePoint(Point2D point)
        {
            for (int i = 0; i < IntermediatePoints.Count; i++)
            {
                if ((IntermediatePoints[i] - point).Length < _properties.DistanceForHitTest)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Toggles a point. Searching from the end, the first point within DistanceForHitTest is
        /// removed; otherwise location is appended as the last point before Port_2.
        /// </summary>
        internal void AddOrRemovePoint(Point2D location)
        {
            for (int i = IntermediatePoints.Count - 1; i >= 0; i--)
            {
                if ((IntermediatePoints[i] - location).Length < _properties.DistanceForHitTest)
                {
                    IntermediatePoints.RemoveAt(i);
                    return;
                }
            }

            IntermediatePoints.Add(location);
        }
    }
}
