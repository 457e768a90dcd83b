/*
 * Up, Right, Down, Left or None; ports and pipe routing use these values.
 */
namespace QuareTix.Drawing
{
    public enum Direction
    {
        None,
        Up,
        Right,
        Down,
        Left
    }
}
