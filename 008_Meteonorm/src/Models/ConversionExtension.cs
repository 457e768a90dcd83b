/*
 * Nullable float extensions that convert temperatures between Celsius and Fahrenheit and radiation
 * between W/m² and MJ/m² or kWh/m², returning null for -999 or any lower value.
 */
using Meteonorm.Helpers.Climatology;
using Meteonorm.Helpers.Misc;
using System;

namespace Meteonorm.Models
{
    public static class ConversionExtension
    {
        /// <summary>
        /// Tolerance for the missing-value test v + 999 &lt; Epsilon, which holds for -999 and
        /// anything lower: -999 gives 0 &lt; 0.00001 and returns null, while -998.5 gives 0.5 and
        /// is converted.
        /// </summary>
        private const double Epsilon = 0.00001;

        public static float? ToCelcius(this float? fahrenheit) => fahrenheit + 999 < Epsilon ? null : Temperature.FahrenheitToCelcius(fahrenheit);

        public static float? ToFahrenheit(this float? celcius) => celcius + 999 < Epsilon ? null : Temperature.CelciusToFahrenheit(celcius);

        /// <summary>
        /// The rounded forms convert once to test for null and again to round to one decimal; a
        /// missing input stays null.
        /// </summary>
        public static float? ToCelciusRounded(this float? fahrenheit) => ToCelcius(fahrenheit) != null ? (float?)Math.Round(ToCelcius(fahrenheit).Value, 1) : null;

        public static float? ToFahrenheitRounded(this float? celcius) => ToFahrenheit(celcius) != null ? (float?)Math.Round(ToFahrenheit(celcius).Value, 1) : null;

        /// <summary>
        /// The radiation conversions also return null for a null input, and the monthly forms pass
        /// month and year on to the converter.
        /// </summary>
        public static float? FromMJm2(this float? MJm2, int month, int year) => !MJm2.HasValue || MJm2 + 999 < Epsilon ? null : (float?)Radiation.ConvertMJperMtoW(MJm2.Value, month, year);

        public static float? FromkWhm2Daily(this float? kwhm2Daily) => !kwhm2Daily.HasValue || kwhm2Daily + 999 < Epsilon ? null : (float?)Radiation.ConvertKWhperDToW(kwhm2Daily.Value);

        public static float? FromkWhm2Monthly(this float? kwhm2Monthly, int month, int year) => !kwhm2Monthly.HasValue || kwhm2Monthly + 999 < Epsilon ? null : (float?)Radiation.ConvertKWhperMToW(kwhm2Monthly.Value, month, year);

        public static float? ToMJm2(this float? wm2, int month, int year) => !wm2.HasValue || wm2 + 999 < Epsilon ? null : (float?)Radiation.ConvertWtoMjperM(wm2.Value, month, year);

        public static float? TokWhm2Daily(this float? wm2) => !wm2.HasValue || wm2 + 999 < Epsilon ? null : (float?)Radiation.ConvertWtoKWhperD(wm2.Value);

        public static float? TokWhm2Monthly(this float? wm2, int month, int year) => !wm2.HasValue || wm2 + 999 < Epsilon ? null : (float?)Radiation.ConvertWtoKWhperM(wm2.Value, month, year);
    }
}
