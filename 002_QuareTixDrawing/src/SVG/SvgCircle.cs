/*
 * An SVG circle element with a center and radius, defaulting to Point2D.Null and 0, with the node
 * name "circle". Copy carries over only the position and radius.
 */
namespace QuareTix.Drawing.SVG
{
    internal class SvgCircle : SvgElement
    {
        #region Constructors

        public SvgCircle()
        {
            Position = Point2D.Null;
            Radius = 0;
        }

        #endregion

        #region Properties

        public Point2D Position { get; set; }

        public double Radius { get; set; }

        #endregion

        #region Public Methods

        public override string GetNodeName()
        {
            return NodeName;
        }

        public override SvgElement Copy()
        {
            return new SvgCircle
            {
                Position = Position,
                Radius = Radius
            };
        }

        #endregion

        #region Const

        public const string NodeName = "circle";

        #endregion
    }
}
