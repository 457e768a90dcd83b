namespace QuareTix.Drawing
{
    /// <summary>
    /// Two vertical orientations; Up is the default value here.
    /// </summary>
    public enum YRichtung
    {
        Up,
        Down,
        // Names of the same two orientations used in DrawingContext and Rect2D: Y grows upward
        // from the bottom (origin "unten").
        PointsUpAt_Y1 = Up,
        Unten = Up
    }
}
