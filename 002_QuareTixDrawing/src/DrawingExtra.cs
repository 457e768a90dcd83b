/*
 * Mutable geometry types for the drawing code: a point, an axis-aligned rectangle held as two
 * corner points, and a size. All three are classes with public fields, so assignments share
 * instances, while the arithmetic operators and the derived rectangle points always return new
 * objects. Rectangles built by the constructors are normalized so that TopLeft holds the smaller
 * coordinates, which treats Y as growing downward.
 */
namespace QuareTix.Drawing
{
    public class DrawingPoint
    {
        public double X;
        public double Y;
        public DrawingPoint()
        {
            this.X = 0.0;
            this.Y = 0.0;
        }
        public DrawingPoint(System.Drawing.Point pos)
        {
            this.X = pos.X;
            this.Y = pos.Y;
        }
        /// <summary>
        /// Copies the two coordinates, so the new point is independent of the one passed in.
        /// </summary>
        public DrawingPoint(DrawingPoint pos)
        {
            this.X = pos.X;
            this.Y = pos.Y;
        }
        public DrawingPoint(double x, double y)
        {
            this.X = x;
            this.Y = y;
        }
        /// <summary>
        /// The same point for the calls that take a Point2D.
        /// </summary>
        public static implicit operator Point2D(DrawingPoint p)
        {
            return new Point2D(p.X, p.Y);
        }
        /// <summary>
        /// Scales each coordinate by the matching size component: (2,3) times (10,20) gives
        /// (20,60).
        /// </summary>
        public static DrawingPoint operator *(DrawingPoint p, DrawingSize s)
        {
            return new DrawingPoint(p.X * s.CX, p.Y * s.CY);
        }
        public static DrawingPoint operator +(DrawingPoint p, DrawingSize s)
        {
            return new DrawingPoint(p.X + s.CX, p.Y + s.CY);
        }
        /// <summary>
        /// Adds coordinates; like the minus operators, it returns a new point and leaves both
        /// operands unchanged.
        /// </summary>
        public static DrawingPoint operator +(DrawingPoint p1, DrawingPoint p2)
        {
            return new DrawingPoint(p1.X + p2.X, p1.Y + p2.Y);
        }
        public static DrawingPoint operator -(DrawingPoint p, DrawingSize s)
        {
            return new DrawingPoint(p.X - s.CX, p.Y - s.CY);
        }
        public static DrawingPoint operator -(DrawingPoint p1, DrawingPoint p2)
        {
            return new DrawingPoint(p1.X - p2.X, p1.Y - p2.Y);
        }
        public bool IsValid
        {
            get
            {
                // False if either coordinate is NaN or infinite in either direction.
                return !double.IsNaN(this.X) && !double.IsNaN(this.Y) && !double.IsNegativeInfinity(this.X) && !double.IsNegativeInfinity(this.Y) && !double.IsPositiveInfinity(this.X) && !double.IsPositiveInfinity(this.Y);
            }
        }
    }
    public class DrawingRect
    {
        public DrawingPoint TopLeft;
        public DrawingPoint BottomRight;
        /// <summary>
        /// Both corners start at the origin as separate point objects.
        /// </summary>
        public DrawingRect()
        {
            this.TopLeft = new DrawingPoint();
            this.BottomRight = new DrawingPoint();
        }
        /// <summary>
        /// The far corner is the passed point offset by size; a negative size flips the corners,
        /// which Normalize then sorts.
        /// </summary>
        public DrawingRect(DrawingPoint topLeft, DrawingSize size)
        {
            this.TopLeft = topLeft;
            this.BottomRight = topLeft + size;
            this.Normalize();
        }
        public DrawingRect(DrawingPoint p1, DrawingPoint p2)
        {
            this.TopLeft = p1;
            this.BottomRight = p2;
            this.Normalize();
        }
        public DrawingRect(double x1, double y1, double x2, double y2)
        {
            this.TopLeft = new DrawingPoint(x1, y1);
            this.BottomRight = new DrawingPoint(x2, y2);
            this.Normalize();
        }
        /// <summary>
        /// Rebuilds both corners as new points from the per-axis minimum and maximum, so the
        /// rectangle no longer shares the caller's points; (10,5) and (2,8) become (2,5) and
        /// (10,8).
        /// </summary>
        public void Normalize()
        {
            double val = System.Math.Min(this.TopLeft.X, this.BottomRight.X);
            double val2 = System.Math.Max(this.TopLeft.X, this.BottomRight.X);
            double val3 = System.Math.Min(this.TopLeft.Y, this.BottomRight.Y);
            double val4 = System.Math.Max(this.TopLeft.Y, this.BottomRight.Y);
            this.TopLeft = new DrawingPoint(val, val3);
            this.BottomRight = new DrawingPoint(val2, val4);
        }
        public double Left
        {
            get
            {
                return this.TopLeft.X;
            }
            // The setters write into the corner point without normalizing, so the corners can
            // become unordered until Normalize runs; Width and Height stay non-negative through
            // Abs.
            set
            {
                this.TopLeft.X = value;
            }
        }
        public double Right
        {
            get
            {
                return this.BottomRight.X;
            }
            set
            {
                this.BottomRight.X = value;
            }
        }
        public double Top
        {
            get
            {
                return this.TopLeft.Y;
            }
            set
            {
                this.TopLeft.Y = value;
            }
        }
        public double Bottom
        {
            get
            {
                return this.BottomRight.Y;
            }
            set
            {
                this.BottomRight.Y = value;
            }
        }
        public double Width
        {
            get
            {
                return System.Math.Abs(this.Right - this.Left);
            }
        }
        public double Height
        {
            get
            {
                return System.Math.Abs(this.Bottom - this.Top);
            }
        }
        public DrawingPoint TopRight
        {
            get
            {
                // Uses Size, which holds the absolute width, so this matches Right only while the
                // corners are ordered.
                return new DrawingPoint(this.TopLeft.X + this.Size.CX, this.TopLeft.Y);
            }
        }
        public DrawingPoint BottomLeft
        {
            get
            {
                return new DrawingPoint(this.TopLeft.X, this.BottomRight.Y);
            }
        }
        public DrawingPoint CenterTop
        {
            get
            {
                return new DrawingPoint(this.Left + this.Size.CX / 2.0, this.Top);
            }
        }
        /// <summary>
        /// Center points are Left plus half the absolute width, placed on the top or bottom edge.
        /// </summary>
        public DrawingPoint CenterBottom
        {
            get
            {
                return new DrawingPoint(this.Left + this.Size.CX / 2.0, this.Bottom);
            }
        }
        public DrawingPoint CenterLeft
        {
            get
            {
                return new DrawingPoint(this.Left, this.Top + this.Size.CY / 2.0);
            }
        }
        public DrawingPoint CenterRight
        {
            get
            {
                return new DrawingPoint(this.Right, this.Top + this.Size.CY / 2.0);
            }
        }
        public DrawingPoint Center
        {
            get
            {
                // Half the width and height past TopLeft; (0,0) to (10,20) gives (5,10).
                return new DrawingPoint(this.TopLeft.X + this.Size.CX / 2.0, this.TopLeft.Y + this.Size.CY / 2.0);
            }
        }
        public DrawingSize Size
        {
            get
            {
                return new DrawingSize(this.Width, this.Height);
            }
        }
        public bool Contains(DrawingPoint p)
        {
            // Edges count as inside, and the test assumes ordered corners: on an unnormalized rect
            // where Left exceeds Right, no point is contained.
            return p.X >= this.Left && p.X <= this.Right && p.Y >= this.Top && p.Y <= this.Bottom;
        }
    }
    /// <summary>
    /// Width and height pair; entities mutate CX and CY in place through their shared Size object.
    /// </summary>
    public class DrawingSize
    {
        public double CX;
        public double CY;
        public DrawingSize()
        {
            this.CX = 0.0;
            this.CY = 0.0;
        }
        public DrawingSize(double cx, double cy)
        {
            this.CX = cx;
            this.CY = cy;
        }
        /// <summary>
        /// Component-wise product; scaling by a double multiplies both components instead.
        /// </summary>
        public static DrawingSize operator *(DrawingSize s1, DrawingSize s2)
        {
            return new DrawingSize(s1.CX * s2.CX, s1.CY * s2.CY);
        }
        public static DrawingSize operator *(DrawingSize s, double f)
        {
            return new DrawingSize(s.CX * f, s.CY * f);
        }
    }
}
