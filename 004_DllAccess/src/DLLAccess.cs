/*
 * Wraps a legacy calculation engine that works on shared global state. Calculate and Output copy
 * data into those globals, run the engine or its output step, and read back, all under one
 * process-wide lock. The remaining methods call the solar-geometry and turbidity routines directly
 * without the lock. They convert between degrees and radians, and between DateTime and a
 * zero-based day plus decimal hours.
 */
using System;
using System.Threading;
using DORLATRA.Shared.Logging;
using mnd_70;

namespace DllAccess
{
    internal static class DLLAccess
    {
        /// <summary>
        /// Calculate and Output share this one mutex so that only one thread at a time fills, runs
        /// and reads the engine's globals; a Mutex is thread-affine, so ReleaseMutex must run on
        /// the thread that called WaitOne.
        /// </summary>
        private static readonly Mutex Mutex = new Mutex();

        /// <summary>
        /// Calculates daily vales including POA data, and optimum angle, stores all informations in Globals and writes result to a file
        /// already corrected with shadows
        /// </summary>
        /// <param name="calculationSettings"></param>
        public static DLLResult Calculate(CalculationSettings calculationSettings)
        {
            // Settings and version details are filled in before the lock is taken, since they do
            // not touch the engine's globals.
            var result = new DLLResult
            {
                CalculationSettings = calculationSettings,
                MeteonormVersion = Utilities.GetMeteonormVersion().ToString(),
                MeteonormBuildDate = Utilities.GetMetenormBuildDate()
            };

            Logger.Information("Acquiring mutex");
            // Settings in, calculation and results out all happen under one hold, so another call
            // cannot overwrite the globals between these steps; releasing in finally keeps an
            // exception from leaving the lock held.
            Mutex.WaitOne();
            try
            {
                LegacyAccess.PutSettingsIntoGlobaldefinitions(calculationSettings);
                LegacyAccess.StartCalculation();

                LegacyAccess.GetResultsFromGlobaldefinitions(result);
            }
            finally
            {
                Logger.Information("Releasing mutex");
                Mutex.ReleaseMutex();
            }
            return result;
        }

        /// <summary>
        /// Saves the result to disk
        /// </summary>
        /// <param name="result"></param>
        public static void Output(DLLResult result)
        {
            Mutex.WaitOne();
            try
            {
                LegacyAccess.PutResultsIntoGlobaldefinitions(result);
                LegacyAccess.SaveOutput(result);
            }
            finally
            {
                Mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Calculates the turbidity for every month and the annual average
        /// </summary>
        /// <param name="latitude"></param>
        /// <param name="longitude"></param>
        /// <param name="altitude"></param>
        /// <param name="dataDirectory"></param>
        /// <returns></returns>
        public static float[] CalculateTurbidity(double latitude, double longitude, double altitude, string dataDirectory)
        {
            var result = new float[13];
            float annual = 0;
            for (int month = 0; month < 12; month++)
            {
                // Months are passed as 0 to 11, and each value is stored and added to the sum in
                // one expression; twelve values of 3.0 give an annual entry of 36/12 = 3.0.
                annual+= result[month] = Turbidity.TLxx_scs(dataDirectory + "\\", month, latitude, longitude, altitude);
            }
            result[12] = annual/12;
            return result;
        }

        public static double GetSunAzimuth(double latitude, double longitude, double altitude, DateTime time, double timezone)
        {
            // The day index is zero-based, so 1 January gives 0; time is passed as decimal hours,
            // so 14:30 gives 14.5 and seconds are dropped.
            int day = time.DayOfYear - 1;
            return Helpers.RadiansToDegrees(
                   Sonne.azs_spez((float)latitude, (float)longitude, (float)altitude, (float)timezone, 0,
                      (short)time.Year,(short) day, (float) (time.Hour +  (time.Minute/60d)),
                       false));
        }
        public static double GetSunAltitude(double latitude, double longitude, double altitude, DateTime time, double timezone)
        {
            int day = time.DayOfYear - 1;
            return Helpers.RadiansToDegrees(
                   Sonne.hs_spez((float)latitude, (float)longitude, (float)altitude, (float)timezone, 0, 
                      (short)time.Year, (short)day, (float)(time.Hour + (time.Minute / 60d)),
                       false));
        }

        public static DoublePoint GetReflection(double azimuth, double inclination, DoublePoint sunPosition)
        {
            var result = Sonne.reflex(Helpers.DegreesToRadians(sunPosition.X),
                Helpers.DegreesToRadians(sunPosition.Y),
                Helpers.DegreesToRadians(azimuth),
                Helpers.DegreesToRadians(inclination)
            );
            // The negated comparisons also return null when either value is NaN; otherwise a
            // non-positive third component, or a sun at or below the horizon (Y in degrees),
            // yields no reflection.
            if (!(result.fd[2] > 0) || !(sunPosition.Y > 0))
                return null;
            return new DoublePoint(result.fd[0], result.fd[1]);

        }
    }
}
