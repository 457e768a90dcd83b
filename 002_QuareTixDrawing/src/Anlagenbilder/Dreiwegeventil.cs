/*
 * Three-way valve component: a square of twice DreiwegeVentilGroesse (20 units) with three ports,
 * drawn as the shared valve symbol at its center facing Richtung. InitAfterLoadInternal rebuilds
 * the ports to match Richtung, so the orientation decides where pipes attach.
 */
namespace QuareTix.Drawing.Anlagenbilder {
    class Dreiwegeventil : DrawingComponent {

        public Dreiwegeventil() {
            // The default layout is the same as for Direction.Up: Anschluss_1 at the top middle,
            // Anschluss_2 on the left edge and Anschluss_3 on the right edge.
            AddPort(new DrawingPort(this, Direction.Up) { Name = "Anschluss_1", X = 0.5, Y = 0 });
            AddPort(new DrawingPort(this, Direction.Right) { Name = "Anschluss_2", X = 0, Y = 0.5 });
            AddPort(new DrawingPort(this, Direction.Left) { Name = "Anschluss_3", X = 1, Y = 0.5 });
        }

        public override string Id => "Dreiwegeventil";

        public override bool PortsMovable => false;
                
        /// <summary>
        /// Replaces each port by name so that Anschluss_1 always sits at the middle of the side
        /// Richtung names and the other two take the two perpendicular sides. For Right, 1 is at
        /// (1, 0.5), 2 at the bottom and 3 at the top. A Richtung outside these four cases keeps
        /// the existing ports.
        /// </summary>
        protected override void InitAfterLoadInternal() {
            switch(Richtung) {
                case Direction.Up:
                    Ports["Anschluss_1"] = new DrawingPort(this, Direction.Up) { Name = "Anschluss_1", X = 0.5, Y = 0 };
                    Ports["Anschluss_2"] = new DrawingPort(this, Direction.Right) { Name = "Anschluss_2", X = 0, Y = 0.5 };
                    Ports["Anschluss_3"] = new DrawingPort(this, Direction.Left) { Name = "Anschluss_3", X = 1, Y = 0.5 };
                    break;
                case Direction.Right:
                    Ports["Anschluss_1"] = new DrawingPort(this, Direction.Right) { Name = "Anschluss_1", X = 1, Y = 0.5 };
                    Ports["Anschluss_2"] = new DrawingPort(this, Direction.Down) { Name = "Anschluss_2", X = 0.5, Y = 1 };
                    Ports["Anschluss_3"] = new DrawingPort(this, Direction.Up) { Name = "Anschluss_3", X = 0.5, Y = 0 };
                    break;
                case Direction.Down:
                    Ports["Anschluss_1"] = new DrawingPort(this, Direction.Down) { Name = "Anschluss_1", X = 0.5, Y = 1 };
                    Ports["Anschluss_2"] = new DrawingPort(this, Direction.Left) { Name = "Anschluss_2", X = 0, Y = 0.5 };
                    Ports["Anschluss_3"] = new DrawingPort(this, Direction.Right) { Name = "Anschluss_3", X = 1, Y = 0.5 };
                    break;
                case Direction.Left:
                    Ports["Anschluss_1"] = new DrawingPort(this, Direction.Left) { Name = "Anschluss_1", X = 0, Y = 0.5 };
                    Ports["Anschluss_2"] = new DrawingPort(this, Direction.Up) { Name = "Anschluss_2", X = 0.5, Y = 0 };
                    Ports["Anschluss_3"] = new DrawingPort(this, Direction.Down) { Name = "Anschluss_3", X = 0.5, Y = 1 };
                    break;
            }
        }

        public override void PrepareDraw() {
            Size = new Size2D(_properties.DreiwegeVentilGroesse * 2, _properties.DreiwegeVentilGroesse * 2);
        }

        protected override void DrawInternal(ModelDrawingContext dc) {
            DrawDreiWegeVentil(dc, Bounds.Center, Richtung);
        }
    }
}
