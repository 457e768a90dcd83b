/*
 * Collector component of fixed size 85 × 118, drawn from its SVG resource, with Eintritt and
 * Austritt on the bottom edge at 15 and 85 percent of the width.
 */
namespace QuareTix.Drawing.Anlagenbilder {
    class Kollektor : DrawingComponent {

        public Kollektor() {
            AddPort(new DrawingPort(this, Direction.Down) { Name = "Eintritt", X = 0.15, Y = 1 });
            AddPort(new DrawingPort(this, Direction.Down) { Name = "Austritt", X = 0.85, Y = 1 });
        }

        public override string Id => "Kollektor";

        public override bool PortsMovable => false;

        public override void PrepareDraw() {
            Size = new Size2D(85, 118);
        }

        protected override void DrawInternal(ModelDrawingContext dc) {

            DrawResource(dc);
        }
    }
}
