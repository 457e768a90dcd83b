/*
 * Maps a count of seconds onto positions in a fixed 365-day year with no leap days. Each public
 * method calls NormalizeToYear to get the offset within its year, then divides that offset by
 * fixed unit sizes or searches the month table, and no state is kept between calls.
 */
namespace Calendar.Position
{
    internal class CalendarPosition
    {
        private static int SecondsPerYear = (365 * 24 * 3600),
            SecondsPerDay = (24 * 3600),
            SecondsPerHour = 3600,
            SecondsPerMinute = 60;

        /// <summary>
        /// Second at which each month starts, counted from the year start, with February fixed at
        /// 28 days; index 0 is January.
        /// </summary>
        private static int[] MonthStartSeconds =
            {0, 31 * 24 * 3600, (31 + 28) * 24 * 3600, (31 + 28 + 31) * 24 * 3600, (31 + 28 + 31 + 30) * 24 * 3600, (31 + 28 + 31 + 30 + 31) * 24 * 3600, (31 + 28 + 31 + 30 + 31 + 30) * 24 * 3600, (31 + 28 + 31 + 30 + 31 + 30 + 31) * 24 * 3600, (31 + 28 + 31 + 30 + 31 + 30 + 31 + 31) * 24 * 3600, (31 + 28 + 31 + 30 + 31 + 30 + 31 + 31 + 30) * 24 * 3600, (31 + 28 + 31 + 30 + 31 + 30 + 31 + 31 + 30 + 31) * 24 * 3600, (31 + 28 + 31 + 30 + 31 + 30 + 31 + 31 + 30 + 31 + 30) * 24 * 3600 };

        /// <summary>
        /// Whole years are added until seconds is non-negative and then taken back off the year
        /// number, so -100 gives year -1 and secondsInYear 31535900.
        /// </summary>
        public int NormalizeToYear(double seconds, out double secondsInYear)
        {
            var yearsAdded = 0;
            while (seconds < 0)
            {
                seconds += SecondsPerYear;
                yearsAdded++;
            }

            var year = (int) (seconds / SecondsPerYear) - yearsAdded;
            var yearStart = (year + yearsAdded) * SecondsPerYear;
            secondsInYear = seconds - yearStart;
            return year;
        }

        public int GetMonthIndex(double seconds)
        {
            double secondsInYear;
            NormalizeToYear(seconds, out secondsInYear);
            var month = 1;
            // Advances while the offset reaches the next month's start, so 2678400 seconds (31
            // days) gives month 2; the bound of 11 caps the result at 12.
            for (; month <= 11 && secondsInYear >= MonthStartSeconds[month]; month++)
            {
            }

            return month;
        }

        public int GetDayOfYear(double seconds)
        {
            double secondsInYear;
            NormalizeToYear(seconds, out secondsInYear);
            return (int) (secondsInYear / SecondsPerDay) + 1;
        }

        public int GetDayOfMonth(double seconds)
        {
            double secondsInYear;
            NormalizeToYear(seconds, out secondsInYear);
            // The in-year offset is passed in again, and renormalizing leaves it unchanged because
            // it already lies within one year.
            var month = GetMonthIndex(secondsInYear);
            secondsInYear -= MonthStartSeconds[month - 1];
            return (int) (secondsInYear / SecondsPerDay) + 1;
        }

        public int GetHourOfDay(double seconds)
        {
            double secondsInYear;
            NormalizeToYear(seconds, out secondsInYear);
            int secondsInDay;
            // Rounds to whole seconds before taking the remainder, so 3725.4 seconds becomes 3725,
            // giving hour 1 here and minute 2 below.
            System.Math.DivRem((int) System.Math.Round(secondsInYear, 0), SecondsPerDay, out secondsInDay);
            return (int) System.Math.Floor(secondsInDay / (double) SecondsPerHour);
        }

        public int GetMinuteOfHour(double seconds)
        {
            double secondsInYear;
            NormalizeToYear(seconds, out secondsInYear);
            int secondsInHour;
            System.Math.DivRem((int) System.Math.Round(secondsInYear, 0), SecondsPerHour, out secondsInHour);
            return (int) System.Math.Floor(secondsInHour / (double) SecondsPerMinute);
        }
    }
}
