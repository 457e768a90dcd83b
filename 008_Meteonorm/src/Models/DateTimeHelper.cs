/*
 * Calendar helpers that turn a day of the year into a month and day, and a decimal hour value into
 * an H:MM string.
 */
using System;
using System.Collections.Generic;

namespace Meteonorm.Models
{
    public class DateTimeHelper
    {
        /// <summary>
        /// Gibt monat und tag anhand des tages im Jahr zurück
        /// </summary>
        /// <param name="dy">Tag im Jahr</param>
        /// <param name="sy">Schaltjahr?</param>
        public static Dictionary<string, int> FindMonthByDay(int dy, bool sy)
        {
            int month = 0;
            int day = 0;
            Dictionary<string, int> result = new Dictionary<string, int>();
            // Each branch tests the cumulative last day of a month in a common year; in a leap
            // year it also accepts one extra day and subtracts one more. For example, dy 60 gives
            // February 29 when sy is true but March 1 otherwise. A day past the end of the year
            // matches no branch and returns month 0, day 0.
            if (dy <= 31) { month = 1; day = dy; }
            else if (dy <= 59 || (dy == 60 && sy)) { month = 2; day = dy - 31; }
            else if (dy <= 90 || (dy == 91 && sy)) { month = 3; day = sy == true ? dy - 60 : dy - 59; }
            else if (dy <= 120 || (dy == 121 && sy)) { month = 4; day = sy == true ? dy - 91 : dy - 90; }
            else if (dy <= 151 || (dy == 152 && sy)) { month = 5; day = sy == true ? dy - 121 : dy - 120; }
            else if (dy <= 181 || (dy == 182 && sy)) { month = 6; day = sy == true ? dy - 152 : dy - 151; }
            else if (dy <= 212 || (dy == 213 && sy)) { month = 7; day = sy == true ? dy - 182 : dy - 181; }
            else if (dy <= 243 || (dy == 244 && sy)) { month = 8; day = sy == true ? dy - 213 : dy - 212; }
            else if (dy <= 273 || (dy == 274 && sy)) { month = 9; day = sy == true ? dy - 244 : dy - 243; }
            else if (dy <= 304 || (dy == 305 && sy)) { month = 10; day = sy == true ? dy - 274 : dy - 273; }
            else if (dy <= 334 || (dy == 335 && sy)) { month = 11; day = sy == true ? dy - 305 : dy - 304; }
            else if (dy <= 365 || (dy == 366 && sy)) { month = 12; day = sy == true ? dy - 335 : dy - 334; }
            result.Add("month", month);
            result.Add("day", day);
            return result;
        }

        public static string getFormattedTime(float dTime)
        {
            string strTime = "";
            // The whole part becomes the hour and the fraction becomes minutes, so 7.5 gives 7:30.
            // A fraction that rounds to 60 carries into the hour, so 7.999 gives 8:00. The hour is
            // not zero-padded.
            double iHour = Math.Truncate(dTime);
            double iMin = Math.Round((dTime - iHour) * 60, 0);
            if (iMin == 60)
            {
                iHour = iHour + 1;
                iMin = 0;
            }
            if (iMin < 10)
                strTime = iHour.ToString() + ":0" + iMin.ToString();
            else
                strTime = iHour.ToString() + ":" + iMin.ToString();
            return strTime;
        }
    }
}
