using System;

namespace QuareTix.Common
{
    /// <summary>
    /// Zeitpunkte als Sekunden seit Beginn eines Jahres mit 365 Tagen (Simulationsjahr).
    /// </summary>
    public static class TimeHelper
    {
        private const int SekundenProTag = 86400;

        private static readonly int[] TageImMonat = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

        /// <summary>
        /// Bezugsjahr für Datum und Wochentag: kein Schaltjahr, beginnt an einem Montag.
        /// </summary>
        private static readonly DateTime Jahresbeginn = new DateTime(2001, 1, 1);

        /// <summary>
        /// Dauer eines Intervalls in Sekunden; ein Monat ist ein Zwölftel des Jahres.
        /// </summary>
        public static int TotalSeconds(this Intervall intervall)
        {
            switch (intervall)
            {
                case Intervall.Jahr:
                    return 365 * SekundenProTag;
                case Intervall.Monat:
                    return 365 * SekundenProTag / 12;
                case Intervall.Woche:
                    return 7 * SekundenProTag;
                case Intervall.Tag:
                    return SekundenProTag;
                case Intervall.Stunde:
                    return 3600;
                case Intervall.StundenViertel:
                    return 900;
                default:
                    throw new ArgumentOutOfRangeException(nameof(intervall), intervall, null);
            }
        }

        /// <summary>
        /// Sekunden des Monats (0 = Januar).
        /// </summary>
        public static int GetSecondsOfMonth(int monat)
        {
            return TageImMonat[monat] * SekundenProTag;
        }

        /// <summary>
        /// Sekunden vom Jahresbeginn bis zur Mitte des Monats (0 = Januar).
        /// </summary>
        public static double GetSecondsUntilMidOfMonth(int monat)
        {
            int sekunden = 0;
            for (int i = 0; i < monat; i++)
                sekunden += GetSecondsOfMonth(i);
            return sekunden + GetSecondsOfMonth(monat) / 2.0;
        }

        /// <summary>
        /// Formatiert den Zeitpunkt (Sekunden seit Jahresbeginn) mit einem DateTime-Formatstring.
        /// </summary>
        public static string ToString(int sekunden, string format, IFormatProvider provider = null)
        {
            return Jahresbeginn.AddSeconds(sekunden).ToString(format, provider);
        }
    }
}
