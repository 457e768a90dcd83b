/*
 * Exposes the pipe styles, colors, corner radius and stroke width that drawing code reads.
 * Implementations supply the actual values.
 */
using QuareTix.Drawing.SVG;
using System.Drawing;

namespace QuareTix.Drawing.Anlagenbilder
{
    public interface IDrawingStyles
    {
        SvgStyle Ruecklauf { get; }
        SvgStyle Vorlauf { get; }
        SvgStyle Stromversorgung { get; }

        Color VorlaufColor { get; }
        Color RuecklaufColor { get; }
        Color DefaultDarkColor { get; }
        Color SpeicherWarmColor { get; }
        Color SpeicherKaltColor { get; }

        double RohreEckenradius { get; }
        double RohreStrokeWidth { get; }
    }
}
