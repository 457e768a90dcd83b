/*
 * Chooses whether a Y axis is placed at the left or the right.
 */
namespace QuareTix.Drawing.Diagrams
{
    public enum YAchseLocation
    {
        Left,
        Right
    }
}
