/*
 * Boiler component drawn entirely from its SVG resource, with movable ports and no size set in
 * PrepareDraw. Eintritt and Austritt sit on the bottom edge at 80 and 20 percent of the width, and
 * an inlet-outlet pair sits on each side edge at 45 and 15 percent of the height.
 */
namespace QuareTix.Drawing.Anlagenbilder {
    class Kessel : DrawingComponent {
        public Kessel() {
            AddPort(new DrawingPort(this, Direction.Down) { Name = "Eintritt", X = 0.8, Y = 1 });
            AddPort(new DrawingPort(this, Direction.Down) { Name = "Austritt", X = 0.2, Y = 1 });
            AddPort(new DrawingPort(this, Direction.Right) { Name = "EintrittRechts", X = 1, Y = 0.45 });
            AddPort(new DrawingPort(this, Direction.Right) { Name = "AustrittRechts", X = 1, Y = 0.15 });
            AddPort(new DrawingPort(this, Direction.Right) { Name = "EintrittLinks", X = 0, Y = 0.45 });
            AddPort(new DrawingPort(this, Direction.Right) { Name = "AustrittLinks", X = 0, Y = 0.15 });
        }
        public override string Id => "Kessel";

        public override bool PortsMovable => true;
        
        public override void PrepareDraw() {
        }

        protected override void DrawInternal(ModelDrawingContext dc) {
            DrawResource(dc);
        }
    }
}
