/*
 * SVG path command kinds. Each drawing command has a relative and an absolute form, which SVG path
 * data writes as lower- and upper-case letters. ClosePath and NotDefined complete the set.
 */
namespace QuareTix.Drawing.SVG
{
    public enum SvgPathCommandType
    {
        MoveToRelative,
        MoveToAbsolute,
        ArcRelative,
        ArcAbsolute,
        LineToRelative,
        LineToAbsolute,
        HorizontalLineToRelative,
        HorizontalLineToAbsolute,
        VerticalLineToRelative,
        VerticalLineToAbsolute,
        CurveToRelative,
        CurveToAbsolute,
        SmoothCurveToRelative,
        SmoothCurveToAbsolute,
        QuadraticBezierRelative,
        QuadraticBezierAbsolute,
        SmoothBezierRelative,
        SmoothBezierAbsolute,
        ClosePath,
        NotDefined
    }
}
