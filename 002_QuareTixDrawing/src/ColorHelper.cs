/*
 * Converts System.Drawing colors to and from "#RRGGBB" hex text, and derives a lighter or darker
 * variant of a color for contrast. Alpha is dropped on output and set to 255 on input.
 */
using System;
using System.Drawing;

namespace QuareTix.Drawing
{
    public static class ColorHelper
    {
        public static string ToHtml(Color color)
        {
            // Each channel is written as two uppercase hex digits, e.g. R=255, G=0, B=16 gives
            // "#FF0010".
            return ("#" + color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2"));
        }

        public static Color FromHtml(string code)
        {
            // The first character is skipped whatever it is. Shorter input makes Substring throw,
            // and non-hex pairs make Convert throw.
            return Color.FromArgb(Convert.ToInt32(code.Substring(1, 2), 16),
                Convert.ToInt32(code.Substring(3, 2), 16),
                Convert.ToInt32(code.Substring(5, 2), 16));
        }

        /// <summary>
        /// Ist es eine dunkle Farbe, dann eine helle Farbe, ist es eine helle Farbe, dann eine dunkle Farbe.
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        internal static Color SimilarContrastColor(Color color)
        {
            // Weighted luminance with Rec. 709 coefficients, ranging from 0 to 255.
            double lum = 0.2126 * color.R + 0.7152 * color.G + 0.0722 * color.B;
            bool IstDunkel = (lum > 128) || ((color.R > 200.787 ) && (color.G > 72.624 ) && (color.B > 236.589));
            // The true branch darkens by dividing (240 → 200); the other adds 128, capped at 255
            // (50 → 178, 200 → 255).
            double r = IstDunkel ? (double)color.R / 1.2 : (double)Math.Min(255, (int)color.R + 128);
            double g = IstDunkel ? (double)color.G / 1.2 : (double)Math.Min(255, (int)color.G + 128);
            double b = IstDunkel ? (double)color.B / 1.2 : (double)Math.Min(255, (int)color.B + 128);
            return Color.FromArgb(255, (int)r, (int)g, (int)b);
        }
    }
}
