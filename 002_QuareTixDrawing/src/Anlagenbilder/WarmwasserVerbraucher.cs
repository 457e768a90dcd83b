/*
 * Hot water consumer with a fixed 58 x 56 size and a resource image. Its two fixed ports sit at Y
 * = 1 and both point Down.
 */
namespace QuareTix.Drawing.Anlagenbilder
{
    internal class WarmwasserVerbraucher : DrawingComponent
    {
        public override string Id => "WarmwasserVerbraucher";
        public override bool PortsMovable => false;

        public WarmwasserVerbraucher()
        {
            // At width 58 the ports sit at about 8.7 and 29 along that edge.
            AddPort(new DrawingPort(this, Direction.Down) {Name = "AnschlussWarm", X = 0.15, Y = 1 });
            AddPort(new DrawingPort(this, Direction.Down) {Name = "AnschlussKalt", X = 0.5, Y = 1 });
        }

        public override void PrepareDraw()
        {
            Size = new Size2D(58, 56);
        }

        protected override void DrawInternal(ModelDrawingContext dc)
        {
            DrawResource(dc);
        }
    }
}
