namespace QuareTix.Drawing
{
    /// <summary>
    /// Two vertical orientations; Up is the default value here.
    /// </summary>
    public enum YRichtung
    {
        Up,
        Down,
        PointsUpAt_Y1 = Up,
        Unten = Down
    }
}
