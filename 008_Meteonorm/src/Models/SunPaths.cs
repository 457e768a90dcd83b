/*
 * Computes the sun's paths across the sky for a location, and the paths a tilted surface reflects
 * them onto. CalculateSunPositions asks the native library for a full year of 15-minute sun
 * positions and keys them by timestamp. GetSunPathForDay picks one day's entries out of that
 * dictionary. CalculateReflectionPath maps each point through CalculateReflection using the
 * surface azimuth and inclination. CalculateSunPaths chains these steps for three fixed dates. The
 * azimuth and altitude helpers are independent single-instant queries.
 */
using DllAccess;
using DllAccess.Calculations.Helpers;
using Meteonorm.Helpers.Misc;
using DORLATRA.Shared.Logging;
using System;
using System.Collections.Generic;

namespace Meteonorm.Models
{
    public static class SunPaths
    {
        /// <summary>
        /// Keys of the dictionary from CalculateSunPaths; each Reflex member holds the reflection
        /// of the path for the same season.
        /// </summary>
        public enum SunPath
        {
            Summer,
            Winter,
            Equinox,
            ReflexSummer,
            ReflexWinter,
            ReflexEquinox
        }

        /// <summary>
        /// Creates sun paths for a location etc Summer Solstice
        /// </summary>
        /// <param name="location">Location to calculate for</param>
        /// <param name="year">Year to calculate for</param>
        /// <returns>Dictionary of <see cref="SunPath"/> and <see cref="HorizonPoint"/>s</returns>
        public static Dictionary<SunPath, List<HorizonPoint>> CalculateSunPaths(Location location, int year)
        {
            // The year is computed once and shared by all three day lookups.
            var sunPositions = CalculateSunPositions(location, year);

            var sunPaths = new Dictionary<SunPath, List<HorizonPoint>>();
            // Fixed calendar dates are used: 21 June as summer, 21 December as winter and 21 March
            // as equinox, whatever the hemisphere.
            sunPaths[SunPath.Summer] = GetSunPathForDay(sunPositions, year, 6, 21);
            // Reads the summer path stored on the line above, so this order must be kept.
            sunPaths[SunPath.ReflexSummer] = CalculateReflectionPath(location, sunPaths[SunPath.Summer]);

            sunPaths[SunPath.Winter] = GetSunPathForDay(sunPositions, year, 12, 21);
            sunPaths[SunPath.ReflexWinter] = CalculateReflectionPath(location, sunPaths[SunPath.Winter]);

            sunPaths[SunPath.Equinox] = GetSunPathForDay(sunPositions, year, 3, 21);
            sunPaths[SunPath.ReflexEquinox] = CalculateReflectionPath(location, sunPaths[SunPath.Equinox]);

            return sunPaths;
        }

        /// <summary>
        /// Returns a day of <see cref="HorizonPoint"/>s of this day.
        /// </summary>
        /// <param name="year">year</param>
        /// <param name="month">month</param>
        /// <param name="day">day</param>
        /// <returns></returns>
        public static List<HorizonPoint> GetSunPathForDay(Dictionary<DateTime, HorizonPoint> positions, int year, int month, int day)
        {
            var dayPath = new List<HorizonPoint>();
            var start = new DateTime(year, month, day);
            // 96 steps of 15 minutes cover 00:00 to 23:45; timestamps missing from the dictionary
            // are logged and skipped, so the list can hold fewer than 96 points.
            for (var i = 0; i < 96; i++)
            {
                var myTime = start.AddMinutes(15 * i);
                // Exact DateTime matching works because the keys are also built as 1 January
                // midnight plus multiples of 15 minutes.
                if (positions.ContainsKey(myTime))
                {
                    dayPath.Add(positions[myTime]);
                }
                else
                {
                    Logger.Information($"Sun position not found for {myTime}");
                }
            }
            return dayPath;
        }

        /// <summary>
        /// Calculates for all posisions of sun the reflections
        /// </summary>
        /// <param name="location">Location to calculate for.</param>
        /// <param name="sunPath"><see cref="HorizonPoint"/>s to calculate</param>
        /// <returns></returns>
        public static List<HorizonPoint> CalculateReflectionPath(Location location, List<HorizonPoint> sunPath)
        {
            // Produces one reflected point per input point, in the same order.
            var reflections = new List<HorizonPoint>();
            foreach (var position in sunPath)
            {
                reflections.Add(CalculateReflection(location, position));
            }

            return reflections;
        }

        /// <summary>
        /// Calculates for every quarter of the given year the sun position.
        /// </summary>
        /// <param name="location">The location to calculate for</param>
        /// <param name="year">Year as integer</param>
        /// <returns><see cref="Dictionary{DateTime, HorizonPoint}"/></returns>
        public static Dictionary<DateTime, HorizonPoint> CalculateSunPositions(Location location, int year)
        {
            var result = new Dictionary<DateTime, HorizonPoint>();

            var suns = Utilities.Get15MinSunPosition(
                 location.Coordinates.Latitude,
                 location.Coordinates.Longitude,
                 location.Coordinates.Altitude,
                 year,
                 location.timezone,
                 location.timereference,
                 false
             );


            // Four entries per hour; suns[i] is read in step with 1 January 00:00 plus 15·i
            // minutes, so the native result must have at least this many points.
            var quarters = Time.HoursInAYear(year) * 4;
            var start = new DateTime(year, 1, 1);
            for (var i = 0; i < quarters; i++)
            {
                var myTime = start.AddMinutes(15 * i);
                var myHP = new HorizonPoint(suns[i].X, suns[i].Y);

                // Every timestamp is distinct, so Add never meets a duplicate key here.
                result.Add(myTime, myHP);
            }

            return result;
        }

        public static double CalculateSunAzimuth(Location location, DateTime time)
        {
            // A missing altitude is passed to the native call as 0.
            var alt = location.Coordinates.Altitude.HasValue ? (double)location.Coordinates.Altitude.Value : 0d;

            return DLLAccess.GetSunAzimuth(
                location.Coordinates.Latitude,
                location.Coordinates.Longitude,
                alt,
                time,
                location.timezone
            );

        }

        public static double CalculateSunAltitude(Location location, DateTime time)
        {
            var alt = location.Coordinates.Altitude.HasValue ? (double)location.Coordinates.Altitude.Value : 0d;

            return DLLAccess.GetSunAltitude(
                location.Coordinates.Latitude,
                location.Coordinates.Longitude,
                alt,
                time,
                location.timezone
            );
        }


        public static HorizonPoint CalculateReflection(Location location, HorizonPoint sunPosition)
        {
            // The result depends only on the surface orientation in location.Data and the given
            // sun point.
            var reflected = DLLAccess.GetReflection(
                 (double)location.Data.Azimuth,
                 (double)location.Data.Inclination,
                 DllHelper.AsDoublePoint(sunPosition)
            );

            return DllHelper.AsHorizonPoint(reflected);
        }
    }
}
