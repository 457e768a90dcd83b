using System;

namespace Meteonorm.Helpers.Coordinates
{
    /// <summary>
    /// Conversions between WGS84 and the Swiss grid CH1903 (LV03) with the approximate formulas of
    /// the Swiss federal office of topography (about 1 m), and great-circle distances. Altitudes are
    /// above sea level in both systems and stay as given.
    /// </summary>
    public static class Coordinator
    {
        private const double EarthRadiusKm = 6371.0;

        public static CH1903 WGS2CH(WGS84 wgs)
        {
            // auxiliary values: differences to Bern in units of 10000"
            var phi = (wgs.Latitude * 3600 - 169028.66) / 10000;
            var lambda = (wgs.Longitude * 3600 - 26782.5) / 10000;

            var east = 600072.37 + 211455.93 * lambda - 10938.51 * lambda * phi - 0.36 * lambda * phi * phi - 44.54 * Math.Pow(lambda, 3);
            var north = 200147.07 + 308807.95 * phi + 3745.25 * lambda * lambda + 76.63 * phi * phi - 194.56 * lambda * lambda * phi + 119.79 * Math.Pow(phi, 3);
            return new CH1903(east, north, wgs.Altitude);
        }

        public static WGS84 CH2WGS(CH1903 ch)
        {
            // auxiliary values: distance to Bern in 1000 km
            var y = (ch.X - 600000) / 1000000;
            var x = (ch.Y - 200000) / 1000000;

            var lambda = 2.6779094 + 4.728982 * y + 0.791484 * y * x + 0.1306 * y * x * x - 0.0436 * Math.Pow(y, 3);
            var phi = 16.9023892 + 3.238272 * x - 0.270978 * y * y - 0.002528 * x * x - 0.0447 * y * y * x - 0.0140 * Math.Pow(x, 3);
            return new WGS84(phi * 100 / 36, lambda * 100 / 36, ch.Altitude);
        }

        /// <summary>
        /// Great-circle distance in km (haversine on a sphere of 6371 km).
        /// </summary>
        public static double DistanceBetween(WGS84 a, WGS84 b)
        {
            double Rad(double deg) => deg * Math.PI / 180;
            var dLat = Rad(b.Latitude - a.Latitude);
            var dLon = Rad(b.Longitude - a.Longitude);
            var h = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(Rad(a.Latitude)) * Math.Cos(Rad(b.Latitude)) * Math.Pow(Math.Sin(dLon / 2), 2);
            return 2 * EarthRadiusKm * Math.Asin(Math.Min(1, Math.Sqrt(h)));
        }
    }
}
