namespace QuareTix.Drawing
{
    /// <summary>
    /// Nine anchor points of a box: top, middle and bottom rows, each at left, centre and right.
    /// </summary>
    public enum ModelDrawingAnchor
    {
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }
}
