using System.Globalization;

namespace Meteonorm.Helpers.Misc
{
    public static class ParseToNumber
    {
        /// <summary>
        /// Reads a number written with "." or "," as decimal separator, whatever the regional settings.
        /// </summary>
        public static double CrossRegionalParse(string text)
        {
            return double.Parse(text.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// null for an empty or unreadable text.
        /// </summary>
        public static float? ToNullableFloat(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            return float.TryParse(text.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : (float?) null;
        }

        public static int? ToNullableInt(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            return int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : (int?) null;
        }
    }
}
