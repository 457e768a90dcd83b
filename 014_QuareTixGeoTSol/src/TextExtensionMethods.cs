/*
 * Extension methods that append the localized colon or period resource to a text unless the text
 * already contains that resource string anywhere, so "a: b" stays unchanged.
 */
using QuareTix.GeoTSol.Deklarationen.Properties;

namespace QuareTix.GeoTSol
{
    public static class TextExtensionMethods
    {
        public static string Dp(this string text)
        {
            var doppelpunkt = Resources.RS_Doppelpunkt;
            if (text.Contains(doppelpunkt))
                return text;

            return text + Resources.RS_Doppelpunkt;
        }

        public static string P(this string text)
        {
            var punkt = Resources.RS_Punkt;
            if (text.Contains(punkt))
                return text;

            return text + Resources.RS_Punkt;
        }
    }
}
