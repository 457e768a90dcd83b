/*
 * Heat exchanger component with four fixed side ports and a fixed 37 x 60 size. All drawing is
 * left to its resource image.
 */
namespace QuareTix.Drawing.Anlagenbilder
{
    internal class Waermeuebertrager : DrawingComponent
    {
        public override string Id => "Waermeuebertrager";
        public override bool PortsMovable => false;

        public Waermeuebertrager()
        {
            // Port Y values are fractions of the height: 0.25 and 0.75 of 60 place the ports at 15
            // and 45.
            AddPort(new DrawingPort(this, Direction.Left) { Name = "LinksOben", X = 0.0, Y = 0.25 });
            AddPort(new DrawingPort(this, Direction.Left) { Name = "LinksUnten", X = 0.0, Y = 0.75 });
            AddPort(new DrawingPort(this, Direction.Right) { Name = "RechtsOben", X = 1.0, Y = 0.25 });
            AddPort(new DrawingPort(this, Direction.Right) { Name = "RechtsUnten", X = 1.0, Y = 0.75 });
        }

        public override void PrepareDraw()
        {
            Size = new Size2D(37, 60);
        }

        protected override void DrawInternal(ModelDrawingContext dc)
        {
            DrawResource(dc);
        }
    }
}
