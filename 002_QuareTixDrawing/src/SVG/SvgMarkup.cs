/*
 * An element carrying a raw code string with a position and size under the node name "markup".
 * Copy transfers exactly these three properties.
 */
namespace QuareTix.Drawing.SVG
{
    public class SvgMarkup : SvgElement
    {
        #region Public Methods

        public override string GetNodeName()
        {
            return NodeName;
        }

        public override SvgElement Copy()
        {
            return new SvgMarkup
            {
                Code = Code,
                Position = Position,
                Size = Size
            };
        }

        #endregion

        #region Properties

        public string Code { get; set; }

        public Point2D Position { get; set; }

        public Size2D Size { get; set; }

        #endregion

        #region Const

        public const string NodeName = "markup";

        #endregion
    }
}
