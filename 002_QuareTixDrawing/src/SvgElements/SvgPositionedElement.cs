/*
 * SVG element carrying an origin point and a scale, which starts at 0. Copy shares the same Origin
 * object, so changing its coordinates affects both copies; the node name comes from the string
 * resolver.
 */
namespace SvgElements
{
    internal class SvgPositionedElement : QuareTix.Drawing.SVG.SvgElement
    {
        public QuareTix.Drawing.DrawingPoint Origin;
        public double Scale;
        public SvgPositionedElement()
        {
            this.Origin = new QuareTix.Drawing.DrawingPoint();
            this.Scale = 0.0;
        }
        public override string GetNodeName()
        {
            return StringLookup.StringResolver.LIYV4WYDYL(201443459 ^ 201443573);
        }
        public override QuareTix.Drawing.SVG.SvgElement Copy()
        {
            return new SvgPositionedElement { Origin = Origin, Scale = Scale, Style = Style };
        }
    }
}
