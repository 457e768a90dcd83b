/*
 * Branch point with three fixed ports, all at its centre. It has a 10 x 10 size and draws nothing,
 * so connected pipes meet at its middle.
 */
namespace QuareTix.Drawing.Anlagenbilder
{
    internal class Verzweigung : DrawingComponent
    {
        public override string Id => "Verzweigung";
        public override bool PortsMovable => false;

        public Verzweigung()
        {
            AddPort(new DrawingPort(this, Direction.Up) {Name = "Anschluss_1", X = 0.5, Y = 0.5 });
            AddPort(new DrawingPort(this, Direction.Right) {Name = "Anschluss_2", X = 0.5, Y = 0.5 });
            AddPort(new DrawingPort(this, Direction.Left) {Name = "Anschluss_3", X = 0.5, Y = 0.5 });
        }

        /// <summary>
        /// Rotates the port directions to follow Richtung. Anschluss_1 points along Richtung, and
        /// Anschluss_2 takes the next direction in the order Up, Right, Down, Left. Anschluss_3
        /// takes the previous direction in that order. None matches no case, so the constructor's
        /// directions remain, which equal the Up case.
        /// </summary>
        protected override void InitAfterLoadInternal()
        {
            switch (Richtung)
            {
                case Direction.Up:
    
                    Ports["Anschluss_1"].Direction = Direction.Up;
                    Ports["Anschluss_2"].Direction = Direction.Right;
                    Ports["Anschluss_3"].Direction = Direction.Left;
                    break;
                case Direction.Right:

                    Ports["Anschluss_1"].Direction = Direction.Right;
                    Ports["Anschluss_2"].Direction = Direction.Down;
                    Ports["Anschluss_3"].Direction = Direction.Up;
                    break;
                case Direction.Down:

                    Ports["Anschluss_1"].Direction = Direction.Down;
                    Ports["Anschluss_2"].Direction = Direction.Left;
                    Ports["Anschluss_3"].Direction = Direction.Right;
                    break;
                case Direction.Left:

                    Ports["Anschluss_1"].Direction = Direction.Left;
                    Ports["Anschluss_2"].Direction = Direction.Up;
                    Ports["Anschluss_3"].Direction = Direction.Down;
                    break;
            }
        }

        public override void PrepareDraw()
        {
            Size = new Size2D(10, 10);
        }

        protected override void DrawInternal(ModelDrawingContext dc)
        {
        }
    }
}
