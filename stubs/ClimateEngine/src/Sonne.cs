// Stand-in for the solar geometry of the climate engine (ClimateModel.Sonne, reached as
// mnd_70.Sonne): textbook formulas (Spencer 1971 for declination and equation of time, the
// spherical astronomy relations for elevation and azimuth). Angles in radians unless stated;
// azimuth as the program draws it (005's horizon editor, 008's horizon windows, the plane's
// azimuth): 0 = south, east positive, west negative, -180..180 degrees (north = ±180).
using System;

namespace ClimateModel
{
    public class Sonne
    {
        public const double SolarConstant = 1367.0;

        private static double DayAngle(int dayIndex) => 2 * Math.PI * dayIndex / 365.0;

        public static double Declination(int dayIndex)
        {
            var g = DayAngle(dayIndex);
            return 0.006918 - 0.399912 * Math.Cos(g) + 0.070257 * Math.Sin(g) - 0.006758 * Math.Cos(2 * g)
                   + 0.000907 * Math.Sin(2 * g) - 0.002697 * Math.Cos(3 * g) + 0.00148 * Math.Sin(3 * g);
        }

        /// <summary>Equation of time in hours.</summary>
        public static double EquationOfTime(int dayIndex)
        {
            var g = DayAngle(dayIndex);
            return 229.18 * (0.000075 + 0.001868 * Math.Cos(g) - 0.032077 * Math.Sin(g) - 0.014615 * Math.Cos(2 * g)
                             - 0.040849 * Math.Sin(2 * g)) / 60.0;
        }

        /// <summary>Extraterrestrial irradiance normal to the sun's rays (W/m²) on the day (0 = 1 January).</summary>
        public static float I0(int dayIndex)
        {
            var g = DayAngle(dayIndex);
            return (float) (SolarConstant * (1.000110 + 0.034221 * Math.Cos(g) + 0.001280 * Math.Sin(g)
                                             + 0.000719 * Math.Cos(2 * g) + 0.000077 * Math.Sin(2 * g)));
        }

        /// <summary>Hour angle (radians, 0 at solar noon) at the local standard time of the zone.</summary>
        public static double HourAngle(double longitude, double timezone, int dayIndex, double hour)
        {
            var solarTime = hour + (longitude - 15.0 * timezone) / 15.0 + EquationOfTime(dayIndex);
            return (solarTime - 12.0) * Math.PI / 12.0;
        }

        /// <summary>Sun elevation and azimuth (radians) at the local standard time.</summary>
        public static void Position(double latitude, double longitude, double timezone, int dayIndex, double hour, out double elevation, out double azimuth)
        {
            var phi = latitude * Math.PI / 180;
            var delta = Declination(dayIndex);
            var omega = HourAngle(longitude, timezone, dayIndex, hour);
            var sinH = Math.Sin(phi) * Math.Sin(delta) + Math.Cos(phi) * Math.Cos(delta) * Math.Cos(omega);
            elevation = Math.Asin(Math.Max(-1, Math.Min(1, sinH)));
            // azimuth from south, east positive: east component and south component of the sun vector
            var east = -Math.Cos(delta) * Math.Sin(omega);
            var south = Math.Cos(delta) * Math.Sin(phi) * Math.Cos(omega) - Math.Sin(delta) * Math.Cos(phi);
            azimuth = Math.Atan2(east, south);
        }

        /// <summary>
        /// Sunrise and sunset in hours of local standard time of the day; false when the sun
        /// neither rises nor sets (polar day or night).
        /// </summary>
        public static bool SunriseSunset(double latitude, double longitude, double timezone, int dayIndex, out double sunrise, out double sunset)
        {
            var phi = latitude * Math.PI / 180;
            var cosOmega = -Math.Tan(phi) * Math.Tan(Declination(dayIndex));
            sunrise = sunset = 0;
            if (cosOmega <= -1 || cosOmega >= 1)
                return false;
            var halfDay = Math.Acos(cosOmega) * 12.0 / Math.PI;
            var noon = 12.0 - (longitude - 15.0 * timezone) / 15.0 - EquationOfTime(dayIndex);
            sunrise = noon - halfDay;
            sunset = noon + halfDay;
            return true;
        }

        /// <summary>Sun elevation (radians) for the day of year (0-based) and hour of the day; timereference in minutes is added to the hour when asked.</summary>
        public static float get_hs(double latitude, double longitude, double altitude, double timezone, double timereference, int year, int dayIndex, double hour, bool acknowledgeTimeReference)
        {
            Position(latitude, longitude, timezone, dayIndex, hour + (acknowledgeTimeReference ? timereference / 60.0 : 0), out var elevation, out _);
            return (float) elevation;
        }

        public static double hs_spez(float latitude, float longitude, float altitude, float timezone, float timereference, short year, short dayIndex, float hour, bool acknowledgeTimeReference)
        {
            return get_hs(latitude, longitude, altitude, timezone, timereference, year, dayIndex, hour, acknowledgeTimeReference);
        }

        public static double azs_spez(float latitude, float longitude, float altitude, float timezone, float timereference, short year, short dayIndex, float hour, bool acknowledgeTimeReference)
        {
            Position(latitude, longitude, timezone, dayIndex, hour + (acknowledgeTimeReference ? timereference / 60.0 : 0), out _, out var azimuth);
            return azimuth;
        }

        /// <summary>
        /// The beam reflected by a plane (azimuth, tilt) lit from the sun (azimuth, elevation), all
        /// in radians: fd[0] its azimuth (-180..180, 0 = south) and fd[1] its elevation in degrees, fd[2] the cosine of
        /// the angle of incidence (not above 0 when the sun is behind the plane).
        /// </summary>
        public static ReflectionResult reflex(double sunAzimuth, double sunElevation, double planeAzimuth, double planeTilt)
        {
            double sx = Math.Cos(sunElevation) * Math.Sin(sunAzimuth), sy = Math.Cos(sunElevation) * Math.Cos(sunAzimuth), sz = Math.Sin(sunElevation);
            double nx = Math.Sin(planeTilt) * Math.Sin(planeAzimuth), ny = Math.Sin(planeTilt) * Math.Cos(planeAzimuth), nz = Math.Cos(planeTilt);
            var cosIncidence = sx * nx + sy * ny + sz * nz;
            double rx = 2 * cosIncidence * nx - sx, ry = 2 * cosIncidence * ny - sy, rz = 2 * cosIncidence * nz - sz;
            var azimuth = Math.Atan2(rx, ry) * 180 / Math.PI;
            var elevation = Math.Asin(Math.Max(-1, Math.Min(1, rz))) * 180 / Math.PI;
            return new ReflectionResult {fd = new[] {azimuth, elevation, cosIncidence}};
        }

        public class ReflectionResult
        {
            public double[] fd;
        }
    }

    /// <summary>Clear-sky radiation and turbidity (Kasten's air mass and clear-sky model, Linke turbidity).</summary>
    public class Turbidity
    {
        /// <summary>
        /// Linke turbidity of the month (0..11): a climatological estimate from latitude and season
        /// (hazier at low latitudes and in the local summer) reduced with altitude.
        /// </summary>
        public static float TLxx_scs(string dataDirectory, int month, double latitude, double longitude, double altitude)
        {
            var summerMonth = latitude >= 0 ? 6 : 0;
            var baseTl = 3.8 - 1.2 * Math.Abs(latitude) / 90.0;
            var seasonal = 0.5 * Math.Cos(2 * Math.PI * (month - summerMonth) / 12.0);
            var tl = (baseTl + seasonal) * Math.Exp(-Math.Max(0, altitude) / 8000.0);
            return (float) Math.Max(1.8, tl);
        }

        /// <summary>Aerosol optical depth at 550 nm that belongs to the Linke turbidity of the month.</summary>
        public static float aot_scs(string dataDirectory, int month, double latitude, double longitude, double altitude)
        {
            return (float) Math.Max(0.02, (TLxx_scs(dataDirectory, month, latitude, longitude, altitude) - 1.8) * 0.1);
        }

        /// <summary>Relative optical air mass (Kasten and Young 1989) for the elevation in radians, corrected for altitude.</summary>
        public static double AirMass(double elevation, double altitude)
        {
            var degrees = elevation * 180 / Math.PI;
            return Math.Exp(-altitude / 8434.5) / (Math.Sin(elevation) + 0.50572 * Math.Pow(degrees + 6.07995, -1.6364));
        }

        /// <summary>Global horizontal clear-sky irradiance (W/m²): Kasten's formula with the Linke turbidity.</summary>
        public static double ClearSkyGlobal(int dayIndex, double elevation, double altitude, double linkeTurbidity)
        {
            if (elevation <= 0)
                return 0;
            return 0.84 * Sonne.I0(dayIndex) * Math.Sin(elevation) * Math.Exp(-0.027 * AirMass(elevation, altitude) * linkeTurbidity);
        }
    }
}
