using System;
using System.Globalization;

namespace Meteonorm.Helpers.Misc
{
    public static class Time
    {
        /// <summary>
        /// English month name for the rows 0 to 11 of the monthly tables, "Year" for row 12 (the
        /// yearly row); the callers translate it.
        /// </summary>
        public static string MonthOrYearFromRowIndex(int rowIndex)
        {
            return rowIndex >= 0 && rowIndex < 12 ? CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(rowIndex + 1) : "Year";
        }

        public static int HoursInAYear(int year)
        {
            return (DateTime.IsLeapYear(year) ? 366 : 365) * 24;
        }
    }
}
