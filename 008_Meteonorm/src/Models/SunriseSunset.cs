/*
 * Turns the native library's per-day sunrise and sunset table into dated objects.
 * CreateYearFromLegacy transposes the table so each row is one day. It builds a timezone offset
 * from a fractional hour value and reads each row as consecutive sunrise/sunset pairs in decimal
 * hours. A day can hold several pairs, and SunriseSunset records the earliest sunrise and latest
 * sunset among them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Meteonorm.Models
{
    /// <summary>
    /// Struct to wrap sunrise and sunset in
    /// </summary>
    public struct SunTuple
    {
        public readonly DateTimeOffset Sunrise;
        public readonly DateTimeOffset Sunset;
        public SunTuple(DateTimeOffset sunrise, DateTimeOffset sunset)
        {
            Sunrise = sunrise;
            Sunset = sunset;
        }
    }

    /// <summary>
    /// Container class to wrap all sunrises / sunsets into one container
    /// </summary>
    public class SunriseSunset
    {
        internal SunriseSunset(DateTimeOffset date, List<SunTuple> sunrisesSunsets)
        {
            Date = date;
            // The array is set before the empty check, so a day without pairs still has an empty
            // array while FirstSunrise and LastSunset keep their defaults.
            SunrisesSunsets = sunrisesSunsets.ToArray();

            if (!sunrisesSunsets.Any())
                return;

            FirstSunrise = sunrisesSunsets[0].Sunrise;
            foreach (var s in sunrisesSunsets)
            {
                if (s.Sunrise < FirstSunrise) FirstSunrise = s.Sunrise;
                // LastSunset starts at the default minimum, so the first real sunset replaces it;
                // FirstSunrise is seeded from the first pair instead.
                if (s.Sunset > LastSunset) LastSunset = s.Sunset;
            }
        }

        public DateTimeOffset Date { get; private set; }
        public SunTuple[] SunrisesSunsets { get; private set; }
        public DateTimeOffset FirstSunrise { get; private set; }
        public DateTimeOffset LastSunset { get; private set; }

        public string Day => Date.Day.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
        public string Month => Date.Month.ToString(global::System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>
        /// Transposes the Sau[,] array to easier access it.
        /// </summary>
        /// <param name="sau"></param>
        /// <param name="year"></param>
        /// <param name="calculatedTimezone"></param>
        /// <returns></returns>
        public static List<SunriseSunset> CreateYearFromLegacy(float[,] sau, int year, float? calculatedTimezone)
        {
            var transposedSau = DllAccess.LegacyValueExtensions.Transpose(sau);

            var tzoffset = calculatedTimezone ?? 0;
            // Truncation keeps the sign: 5.5 gives 5 h 30 min, and -3.5 gives -3 h -30 min.
            var tzOffsetHours = (int)Math.Truncate(tzoffset);
            var tzOffsetMinutes = (int)((tzoffset - tzOffsetHours) * 60);
            var offset = new TimeSpan(0, tzOffsetHours, tzOffsetMinutes, 0);

            var output = new List<SunriseSunset>();
            // Days start at 01:00, and TimeSpanFromSau subtracts an hour, so a table value of 7.5
            // lands at 07:30.
            var firstOfYear = new DateTimeOffset(year, 1, 1, 1, 0, 0, offset);
            for (var i = 0; i < GetLengthOfYear(transposedSau); i++)
            {
                var currentDay = firstOfYear.AddDays(i);
                var sunTuples = new List<SunTuple>();
                // A near-zero sunrise ends the day's pairs, and an unpaired last column is never
                // read.
                for (var j = 0; j < transposedSau.GetLength(1) - 1; j += 2)
                {
                    if (Math.Abs(transposedSau[i, j]) < 0.001) break;

                    var i1 = transposedSau[i, j];
                    var i2 = transposedSau[i, j + 1];
                    var sahDate = currentDay.Add(TimeSpanFromSau(i1));
                    var sohDate = currentDay.Add(TimeSpanFromSau(i2));
                    var tuple = new SunTuple(sahDate, sohDate);
                    sunTuples.Add(tuple);
                }
                output.Add(new SunriseSunset(currentDay, sunTuples));
            }
            return output;
        }

        private static TimeSpan TimeSpanFromSau(float sau)
        {
            var hour = (int)sau;
            // Minutes are truncated: 7.75 gives 7 h 45 min, before the hour is lowered by one.
            var min = (int)((sau - hour) * 60);
            hour--; // sau starts at 1 oclock, but totalday starts at 0:00

            return new TimeSpan(0, hour, min, 0);
        }

        /// <summary>
        /// Returns the length of the days of the given sau array
        /// </summary>
        /// <param name="transposedSau"></param>
        /// <returns></returns>
        private static int GetLengthOfYear(float[,] transposedSau)
        {
            // The last row is dropped unless its first value is non-zero.
            var len = transposedSau.GetLength(0) - 1;

            if (Math.Abs(transposedSau[len, 0]) > 0.001) // 29th February sau starts at 1 o'Clock
                len++;

            return len;
        }
    }
}
