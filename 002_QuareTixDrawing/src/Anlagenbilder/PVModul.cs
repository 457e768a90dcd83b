/*
 * Photovoltaic module drawn from its SVG resource at a fixed 85 × 118, shown only when
 * MitPhotovoltaik is set, with one Austritt port at the bottom middle.
 */
using QuareTix.Drawing.SVG;

namespace QuareTix.Drawing.Anlagenbilder {
    class PVModul : DrawingComponent {

        public PVModul() {
            AddPort(new DrawingPort(this, Direction.Down) { Name = "Austritt", X = 0.5, Y = 1 });
        }

        public override string Id => "PVModul";

        public override bool PortsMovable => false;

        public override bool Visible => _properties.MitPhotovoltaik;

        public override void PrepareDraw() {
            Size = new Size2D(85, 118);
        }

        protected override void DrawInternal(ModelDrawingContext dc) {
            DrawResource(dc);
        }
    }
}
