/*
 * Cold water inlet: a 25 × 25 component with a single Austritt port, drawn as an arrow of length
 * 19 in Richtung. Once loading finishes, the port moves to the side Richtung names; any value
 * other than the four directions throws ArgumentException there and again while drawing.
 */
using System;

namespace QuareTix.Drawing.Anlagenbilder {
    class Kaltwasser : DrawingComponent {
        public Kaltwasser() {
            AddPort(new DrawingPort(this, Direction.Up) { Name = "Austritt", X = 0.5, Y = 0 });
        }

        public override string Id => "Kaltwasser";

        public override bool PortsMovable => false;

        protected override void InitAfterLoadInternal() {
            // Clearing first ensures that only the single Austritt port exists afterward, whatever
            // ports were there before.
            Ports.Clear();
            switch(Richtung) {
                case Direction.Up:
                    AddPort(new DrawingPort(this, Direction.Up) { Name = "Austritt", X = 0.5, Y = 0 });
                    break;
                case Direction.Right:
                    AddPort(new DrawingPort(this, Direction.Up) { Name = "Austritt", X = 1, Y = 0.5 });
                    break;
                case Direction.Down:
                    AddPort(new DrawingPort(this, Direction.Up) { Name = "Austritt", X = 0.5, Y = 1 });
                    break;
                case Direction.Left:
                    AddPort(new DrawingPort(this, Direction.Up) { Name = "Austritt", X = 0, Y = 0.5 });
                    break;
                default:
                    throw new ArgumentException();
            }
        }

        public override void PrepareDraw() {
            Size = new Size2D(25, 25);
        }

        protected override void DrawInternal(ModelDrawingContext dc) {
            var p = Ports["Austritt"].Position;
            Point2D off;
            // Offsets from the port to the arrow point at the 25 × 25 size: for Up it is 15.5
            // downward, 3 past the center; for Left it is 15.5 to the right, also 3 past the
            // center; for Right and Down it is 9.5 in the positive direction.
            switch(Richtung) {
                case Direction.Up:
                    off = new Point2D(0, Size.Height / 2 + 3);
                    break;
                case Direction.Right:
                    off = new Point2D(Size.Width / 2 - 3, 0);
                    break;
                case Direction.Down:
                    off = new Point2D(0, Size.Height / 2 - 3);
                    break;
                case Direction.Left:
                    off = new Point2D(Size.Width / 2 + 3, 0);
                    break;
                default:
                    throw new ArgumentException();
            }
            DrawPfeil(dc, p.Add(off), 19, Richtung);
        }
    }
}
