/*
 * Pump component: a square of twice PumpeRadius (20 units), always visible, drawn as the shared
 * pump symbol at its center, with Austritt and Eintritt ports on opposite edges.
 */
namespace QuareTix.Drawing.Anlagenbilder {
    class Pumpe : DrawingComponent {
        /// <summary>
        /// The default layout matches Direction.Up: flow leaves at the top and enters at the
        /// bottom.
        /// </summary>
        public Pumpe() {
            AddPort(new DrawingPort(this, Direction.Up) { Name = "Austritt", X = 0.5, Y = 0 });
            AddPort(new DrawingPort(this, Direction.Down) { Name = "Eintritt", X = 0.5, Y = 1 });
        }

        public override string Id => "Pumpe";

        public override bool PortsMovable => false;

        public override bool Visible => true;

        /// <summary>
        /// Rebuilds both ports by name so that Austritt sits at the middle of the side Richtung
        /// names and Eintritt at the opposite side, each pointing outward. For Right, Austritt is
        /// at (1, 0.5) and Eintritt at (0, 0.5). Any other Richtung keeps the current ports.
        /// </summary>
        protected override void InitAfterLoadInternal() {
            switch(Richtung) {
                case Direction.Up:
                    Ports["Austritt"] = new DrawingPort(this, Direction.Up) { Name = "Austritt", X = 0.5, Y = 0 };
                    Ports["Eintritt"] = new DrawingPort(this, Direction.Down) { Name = "Eintritt", X = 0.5, Y = 1 };
                    break;
                case Direction.Right:
                    Ports["Austritt"] = new DrawingPort(this, Direction.Right) { Name = "Austritt", X = 1, Y = 0.5 };
                    Ports["Eintritt"] = new DrawingPort(this, Direction.Left) { Name = "Eintritt", X = 0, Y = 0.5 };
                    break;
                case Direction.Down:
                    Ports["Austritt"] = new DrawingPort(this, Direction.Down) { Name = "Austritt", X = 0.5, Y = 1 };
                    Ports["Eintritt"] = new DrawingPort(this, Direction.Up) { Name = "Eintritt", X = 0.5, Y = 0 };
                    break;
                case Direction.Left:
                    Ports["Austritt"] = new DrawingPort(this, Direction.Left) { Name = "Austritt", X = 0, Y = 0.5 };
                    Ports["Eintritt"] = new DrawingPort(this, Direction.Right) { Name = "Eintritt", X = 1, Y = 0.5 };
                    break;
            }
        }

        public override void PrepareDraw() {
            Size = new Size2D(_properties.PumpeRadius * 2, _properties.PumpeRadius * 2);
        }

        protected override void DrawInternal(ModelDrawingContext dc) {
            DrawPumpe(dc, Bounds.Center, Richtung);
        }
    }
}
