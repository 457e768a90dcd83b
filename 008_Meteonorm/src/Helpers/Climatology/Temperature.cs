using System;

namespace Meteonorm.Helpers.Climatology
{
    public static class Temperature
    {
        public static float? FahrenheitToCelcius(float? fahrenheit) => (fahrenheit - 32f) * 5f / 9f;

        public static float? CelciusToFahrenheit(float? celcius) => celcius * 9f / 5f + 32f;

        /// <summary>
        /// Dew point in °C from air temperature (°C) and relative humidity (%), Magnus formula.
        /// </summary>
        public static double DewPoint(float temperature, float relativeHumidity)
        {
            const double a = 17.62, b = 243.12;
            var gamma = Math.Log(relativeHumidity / 100.0) + a * temperature / (b + temperature);
            return b * gamma / (a - gamma);
        }
    }
}
