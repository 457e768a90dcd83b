/*
 * Static helpers that turn a count of seconds into hour and minute, take seconds since the 1970
 * epoch, and build date and time format strings from the current culture's separators and its
 * month-day order.
 */
using System;
using System.Globalization;

namespace QuareTix.GeoTSol
{
    public static class DateTimeHelper
    {
        public static void ToHourAndMinute(int seconds, out int hour, out int minute)
        {
            // Drops whole days so the hour stays below 24: 90000 s is 25 h or 1 day, which leaves
            // 3600 s, so hour 1 and minute 0. Integer division truncates toward zero, so negative
            // input stays negative.
            seconds -= 86400 * (seconds / 3600 / 24);

            hour = (int)Math.Truncate(seconds/3600.0);
            minute = (int)Math.Truncate((seconds - (hour * 3600.0)) / 60);
        }

        public static int DateTimeToUnix(DateTime date)
        {
            // The epoch has unspecified kind, so ToLocalTime treats it as UTC, and the cast drops
            // fractional seconds.
            var duration = date - new DateTime(1970, 1, 1).ToLocalTime();
            return (int)duration.TotalSeconds;
        }

        public static bool DayBeforeMonthPattern()
        {
            var monthDayPattern = CultureInfo.CurrentCulture.DateTimeFormat.MonthDayPattern;
            var indexOfD = monthDayPattern.IndexOf("d", StringComparison.InvariantCulture);
            var indexOfM = monthDayPattern.IndexOf("M", StringComparison.InvariantCulture);
            return indexOfD < indexOfM;
        }

        public static string DayMonthFormatPattern()
        {
            var tokenSeparator = CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator;
            var value = DayBeforeMonthPattern() ? "dd" + tokenSeparator + "MM" : "MM" + tokenSeparator + "dd";

            // When the day comes first and the separator is a slash, an escaped literal dot is
            // added, so 5 March renders as "05/03.".
            if (DayBeforeMonthPattern() && tokenSeparator.Equals("/"))
            {
                value += @"\.";
            }

            return value;
        }

        /// <summary>
        /// Hours and minutes with the culture's time separator, e.g. "HH:mm".
        /// </summary>
        public static string HourAndMinuteFormatPattern()
        {
            return "HH" + CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator + "mm";
        }

        public static string DayMonthYearFormatPattern()
        {
            var tokenSeparator = CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator;
            if (DayBeforeMonthPattern())
            {
                return "dd" + tokenSeparator + "MM" + tokenSeparator + "yyyy";
            } else
            {
                return "MM" + tokenSeparator + "dd" + tokenSeparator + "yyyy";
            }
        }
    }
}
