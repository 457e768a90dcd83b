using System.Collections.Generic;
using System.Linq;

namespace QuareTix.Common
{
    /// <summary>
    /// Zahlenvergleiche, Winkel, Interpolation und Formatierung.
    /// </summary>
    public static class MathHelper
    {
        /// <summary>
        /// Relative Toleranz von <see cref="AreClose(double, double)"/>.
        /// </summary>
        private const double RelativeEpsilon = 1e-10;

        /// <summary>
        /// Gleich bis auf eine relative Abweichung von 1e-10 (bezogen auf den größeren Betrag, mindestens 1).
        /// </summary>
        public static bool AreClose(double a, double b)
        {
            double scale = global::System.Math.Max(1.0, global::System.Math.Max(global::System.Math.Abs(a), global::System.Math.Abs(b)));
            return AreClose(a, b, RelativeEpsilon * scale);
        }

        /// <summary>
        /// Gleich bis auf die absolute Abweichung eps; eps 0 verlangt Gleichheit.
        /// </summary>
        public static bool AreClose(double a, double b, double eps)
        {
            return a == b || global::System.Math.Abs(a - b) <= eps;
        }

        /// <summary>
        /// Gleich, wenn beide Werte auf die angegebene Zahl signifikanter Stellen gerundet übereinstimmen.
        /// </summary>
        public static bool AreSameWithSignificantPlaces(double a, double b, int places)
        {
            return RoundToSignificantPlaces(a, places) == RoundToSignificantPlaces(b, places);
        }

        private static double RoundToSignificantPlaces(double value, int places)
        {
            if (value == 0 || double.IsNaN(value) || double.IsInfinity(value))
                return value;
            double scale = global::System.Math.Pow(10, global::System.Math.Floor(global::System.Math.Log10(global::System.Math.Abs(value))) + 1 - places);
            return global::System.Math.Round(value / scale) * scale;
        }

        public static double Deg2Rad(double deg) => deg * global::System.Math.PI / 180.0;

        public static double Rad2Deg(double rad) => rad * 180.0 / global::System.Math.PI;

        /// <summary>
        /// Bringt einen Winkel (Bogenmaß) in den Bereich 0 bis 2π.
        /// </summary>
        public static double LimitRange2Pi(double angle)
        {
            double twoPi = 2 * global::System.Math.PI;
            angle %= twoPi;
            return angle < 0 ? angle + twoPi : angle;
        }

        /// <summary>
        /// Carnot-Leistungszahl einer Wärmepumpe zwischen Quellen- und Senkentemperatur (beide in °C).
        /// </summary>
        public static double Carnot(double tQuelleCelsius, double tSenkeCelsius)
        {
            return (tSenkeCelsius + PhysikHelper.KelvinNullGradCelsius) / (tSenkeCelsius - tQuelleCelsius);
        }

        /// <summary>
        /// Linear zwischen a (bei r = 0) und b (bei r = 1).
        /// </summary>
        public static double Interpolate_0_1(double a, double b, double r)
        {
            return a + (b - a) * r;
        }

        /// <summary>
        /// Lineare Interpolation in einer ganzzahligen Stützstellentabelle, auf eine ganze Zahl
        /// gerundet; außerhalb der Tabelle gilt der Randwert.
        /// </summary>
        public static int Interpolate(IEnumerable<(int X, int Y)> points, double x)
        {
            var p = points.OrderBy(q => q.X).ToArray();
            if (x <= p[0].X)
                return p[0].Y;
            for (int i = 1; i < p.Length; i++)
            {
                if (x <= p[i].X)
                    return (int)global::System.Math.Round(Interpolate_0_1(p[i - 1].Y, p[i].Y, (x - p[i - 1].X) / (p[i].X - p[i - 1].X)));
            }

            return p[p.Length - 1].Y;
        }

        /// <summary>
        /// Festkomma-Formatstring für value: so viele Nachkommastellen, dass die erste
        /// signifikante Stelle eines Betrags unter 1 sichtbar ist, plus places.
        /// Beispiel: 0.05 mit 0 gibt "F2", 1234.5 mit 2 gibt "F2".
        /// </summary>
        public static string GetFormatString(this double value, int places)
        {
            int decimals = places;
            if (value != 0 && !double.IsNaN(value) && !double.IsInfinity(value))
                decimals += global::System.Math.Max(0, -(int)global::System.Math.Floor(global::System.Math.Log10(global::System.Math.Abs(value))));
            return "F" + decimals;
        }
    }
}
