/*
 * Static entry points over the mnd_70 routines and HorizonCalculator, each given the data
 * directory with a backslash appended. Coordinates arrive as double and are narrowed to float for
 * the location lookups. Sun positions come back in radians and are turned into degree pairs, one
 * per hour or quarter hour of the chosen year. The version region reads the executing assembly's
 * version and its link time from the PE header.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DllAccess.Calculations.Helpers;
using DORLATRA.Shared.Geo;

namespace DllAccess
{
    public class Utilities
    {
        /// <summary>
        /// A latitude outside -90..90 or a longitude outside -180..180 gives null without a lookup.
        /// The bounds themselves are accepted, so 90 passes but 90.5 returns null.
        /// </summary>
        public static float? GetAltitude(double latitude, double longitude, string dataDirectory, bool checkOnline = true)
        {
            if (latitude > 90 || latitude < -90 || longitude > 180 || longitude < -180) return null;
            return (float) mnd_70.math.AltitudeX(dataDirectory + "\\", (float) latitude, (float) longitude, checkOnline);
        }

        public static float? Get2KmMeanAltitude(double latitude, double longitude, string dataDirectory)
        {
            if (latitude > 90 || latitude < -90 || longitude > 180 || longitude < -180) return null;
            return mnd_70.math.Altitude_europe_2km((float) latitude, (float) longitude, dataDirectory + "\\");
        }

        public static float GetTimezone(double latitude, double longitude, string dataDirectory)
        {
            return mnd_70.InterPolation.calc_timezone(dataDirectory + "\\", (float) latitude, (float) longitude);
        }

        /// <summary>
        /// The calculator's points are copied into HorizonPoint objects, with azimuth as X and
        /// elevation as Y. minElevation is passed through unchanged.
        /// </summary>
        public static List<HorizonPoint> GetHorizon(double latitude, double longitude, double altitude, string dataDirectory, int minElevation = 2)
        {
            var hcW = new HorizonCalculator(dataDirectory, null);
            return new List<HorizonPoint>(hcW.CalculateHorizonLine(new Coords((float) latitude, (float) longitude), altitude, minElevation).Select(item => new HorizonPoint(item.Azimuth, item.Elevation)));
        }

        public static DoublePoint[] GetHourlySunPosition(double latitude, double longitude, double? altitude, int year, double timezone, double timereference, bool acknowledgeTimeReference)
        {
            // One slot per hour of the calendar year: 365 × 24 = 8760, or 8784 in a leap year. A
            // null altitude is passed as 0.
            var numberOfValues = ((DateTime.IsLeapYear(year) ? 366 : 365) * 24);
            var result = new DoublePoint[numberOfValues];

            var solarpositiondata = mnd_70.mnd_module2.get_solar_position(latitude, longitude, altitude ?? 0, timezone, timereference, year, acknowledgeTimeReference);
            for (int i = 0; i < numberOfValues; i++)
            {
                // Rows 0 and 1 of column i are each converted from radians to degrees and form one
                // point.
                result[i] = new DoublePoint(Helpers.RadiansToDegrees(solarpositiondata.fd[0, i]), Helpers.RadiansToDegrees(solarpositiondata.fd[1, i]));
            }
            return result;
        }

        public static DoublePoint[] Get15MinSunPosition(double latitude, double longitude, double? altitude, int year, double timezone, double timereference, bool acknowledgeTimeReference)
        {
            // Four slots per hour: 35040 values, or 35136 in a leap year.
            var numberOfValues = ((DateTime.IsLeapYear(year) ? 366 : 365) * 24 * 4);
            var result = new DoublePoint[numberOfValues];

            var solarpositiondata = mnd_70.mnd_module2.get_solar_position_15min(latitude, longitude, altitude ?? 0, timezone, timereference, year, acknowledgeTimeReference);
            for (int i = 0; i < numberOfValues; i++)
            {
                result[i] = new DoublePoint(Helpers.RadiansToDegrees(solarpositiondata.fd[0, i]), Helpers.RadiansToDegrees(solarpositiondata.fd[1, i]));
            }
            return result;
        }

        #region Version info
        public static Version GetMeteonormVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version;
        }

        public static string GetMetenormBuildDate()
        {
            return RetrieveLinkerTimestamp(Assembly.GetExecutingAssembly().Location).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Only the first 2048 bytes are read, and the finally block closes the stream even if
        /// reading throws.
        /// </summary>
        private static DateTime RetrieveLinkerTimestamp(string filePath)
        {
            byte[] b = new byte[2048];
            Stream s = null;

            try
            {
                s = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                s.Read(b, 0, 2048);
            }
            finally
            {
                if (s != null)
                {
                    s.Close();
                }
            }
            int i = BitConverter.ToInt32(b, 60);  // PE\0\0, IMAGE_FILE_HEADER, Machine, NumberOfSections -> TimeDateStamp
            // The field holds seconds since the Unix epoch, which is then shifted to local time. A
            // header offset pointing past the 2048-byte buffer makes BitConverter throw.
            int secondsSince1970 = BitConverter.ToInt32(b, i + 8);
            var dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            dt = dt.AddSeconds(secondsSince1970);
            dt = dt.ToLocalTime();
            return dt;
        }
        #endregion

    }
}
