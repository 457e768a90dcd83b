/*
 * Places a named connection point on a component. X and Y are fractions of the component's width
 * and height, so the absolute Position follows the component when it moves or resizes. Move shifts
 * a port only along the side it sits on and clamps it to the component's bounds.
 */
using System;

namespace QuareTix.Drawing.Anlagenbilder
{
    public class DrawingPort
    {
        public string Name { get; set; }
        public string FullName => Component.Name + "." + this.Name;
        public DrawingComponent Component { get; private set; }
        public double X { get; set; }
        public double Y { get; set; }
        public Direction Direction { get; set; }
        public bool Selected { get; set; }

        public DrawingPort(DrawingComponent component, Direction direction)
        {
            this.Component = component;
            this.Direction = direction;
            this.Selected = false;
        }

        /// <summary>
        /// Adds the size-scaled fractions to the component's position. For example, a component at
        /// (100,50) sized 40×20 with X = 1 and Y = 0.5 gives (140,60), the inverse of what Move
        /// computes.
        /// </summary>
        public Point2D Position => this.Component.Position + this.Component.Size * new Size2D(X, Y);

        /// <summary>
        /// Up and Down ports slide only in X; Left and Right ports slide only in Y. The new
        /// coordinate is clamped to the bounds and converted back to a fraction. For example, with
        /// left 100 and width 40, a port at 130 moved by +20 is clamped to 140, giving X = 1. A
        /// zero width yields NaN.
        /// </summary>
        public void Move(Point2D offset)
        {
            bool vertical = (Direction == Direction.Up || Direction == Direction.Down);
            bool horizontal = (Direction == Direction.Left || Direction == Direction.Right);
            
            if (vertical)
            {
                double newX = this.Position.X + offset.X;
                var bounds = Component.Bounds;
                newX = Math.Min(newX, bounds.Right);
                newX = Math.Max(newX, bounds.Left);
                X = (newX - bounds.Left) / bounds.Width;
            }
            else if (horizontal)
            {
                double newY = this.Position.Y + offset.Y;
                var bounds = Component.Bounds;
                newY = Math.Min(newY, bounds.Bottom);
                newY = Math.Max(newY, bounds.Top);
                Y = (newY - bounds.Top) / bounds.Height;
            }
        }
    }
}
