/*
 * An SVG image element holding a position, a size and a System.Drawing image, with the node name
 * "image". Copy gives the new element its own Image.Clone(), so it needs Image to be set.
 */
using System.Drawing;

namespace QuareTix.Drawing.SVG
{
    public class SvgImage : SvgElement
    {
        #region Constructors

        public SvgImage()
        {
            Position = Point2D.Null;
            Size = Size2D.Null;
        }

        #endregion

        #region Properties

        public Point2D Position { get; set; }

        public Size2D Size { get; set; }

        public Image Image { get; set; }

        #endregion

        #region Public Methods

        public override string GetNodeName()
        {
            return NodeName;
        }

        public override SvgElement Copy()
        {
            return new SvgImage
            {
                Position = Position,
                Size = Size,
                Image = (Image) Image.Clone()
            };
        }

        #endregion

        #region Const

        public const string NodeName = "image";

        #endregion
    }
}
