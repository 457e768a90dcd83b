using System;

namespace Meteonorm.Helpers.Climatology
{
    /// <summary>
    /// Conversions between mean irradiance (W/m²) and irradiation sums. Months are given as row
    /// index 0 to 11; index 12 stands for the whole year.
    /// </summary>
    public static class Radiation
    {
        private static int Hours(int month, int year) =>
            month >= 0 && month < 12 ? DateTime.DaysInMonth(year, month + 1) * 24 : (DateTime.IsLeapYear(year) ? 366 : 365) * 24;

        public static float ConvertWtoKWhperM(float watt, int month, int year) => watt * Hours(month, year) / 1000f;

        public static float ConvertKWhperMToW(float kWh, int month, int year) => kWh * 1000f / Hours(month, year);

        public static float ConvertWtoMjperM(float watt, int month, int year) => watt * Hours(month, year) * 3600f / 1000000f;

        public static float ConvertMJperMtoW(float mj, int month, int year) => mj * 1000000f / (Hours(month, year) * 3600f);

        public static float ConvertWtoKWhperD(float watt) => watt * 24f / 1000f;

        public static float ConvertKWhperDToW(float kWh) => kWh * 1000f / 24f;
    }
}
