// Stand-in for the lookup and PVsyst modules of the climate engine (mnd_70.math, mnd8.math,
// mnd_70.InterPolation, mnd_70.mnd_module1, mnd_70.mnd_module2, mnd_70.Sonne, mnd_70.Turbidity).
using System;
using System.IO;
using ClimateModel;
using RdmTools.Lib.GeoData;
using RdmTools.Lib.PosEncoder;
using RdmTools.Lib.Types;

namespace mnd_70
{
    public class math
    {
        /// <summary>
        /// Altitude (m) of the point from the terrain tiles (dtm3_*.png) under "dtm3" in the data
        /// directory; 0 (sea level) where no tile covers it. There is no online lookup here.
        /// </summary>
        public static float AltitudeX(string dataDirectory, float latitude, float longitude, bool checkOnline)
        {
            return TerrainAltitude(dataDirectory, latitude, longitude) ?? 0f;
        }

        /// <summary>Mean altitude of the 2 km square around the point (5 × 5 samples of the tiles).</summary>
        public static float Altitude_europe_2km(float latitude, float longitude, string dataDirectory)
        {
            double sum = 0;
            var count = 0;
            for (var i = -2; i <= 2; i++)
            for (var j = -2; j <= 2; j++)
            {
                var value = TerrainAltitude(dataDirectory, latitude + i * 0.0045, longitude + j * 0.0045 / Math.Cos(latitude * Math.PI / 180));
                if (value == null)
                    continue;
                sum += value.Value;
                count++;
            }
            return count == 0 ? 0f : (float) (sum / count);
        }

        /// <summary>True when the twelve months from startingMonth (1..12) of the year hold a 29 February.</summary>
        public static bool IsLeapYearMonth(int startingMonth, int year)
        {
            return DateTime.IsLeapYear(startingMonth <= 2 ? year : year + 1);
        }

        private static float? TerrainAltitude(string dataDirectory, double latitude, double longitude)
        {
            var directory = Path.Combine(dataDirectory.Replace('\\', Path.DirectorySeparatorChar), "dtm3");
            var point = new LatLon(latitude, longitude);
            var file = Path.Combine(directory, Dtm3PositionEncoder.GetDtm3Filename(point) + ".png");
            if (!File.Exists(file))
                return null;
            var tile = new Dtm3GeoData(file, Dtm3PositionEncoder.GetDtm3FileTopLeft(point));
            try
            {
                var value = Convert.ToSingle(tile.GetData(point));
                return value <= -999 ? (float?) null : value;
            }
            finally
            {
                tile.Dispose();
            }
        }
    }

    public class InterPolation
    {
        /// <summary>Time zone (hours east of UTC) of the point: its nautical zone, longitude / 15 rounded.</summary>
        public static float calc_timezone(string dataDirectory, float latitude, float longitude)
        {
            return (float) Math.Round(longitude / 15.0, MidpointRounding.AwayFromZero);
        }
    }

    public class Sonne : ClimateModel.Sonne
    {
    }

    public class Turbidity : ClimateModel.Turbidity
    {
    }

    public class mnd_module2
    {
        /// <summary>Sun azimuth (fd[0, i], 0 = south, east positive) and elevation (fd[1, i]) in radians for every hour of the year.</summary>
        public static mnd_class1.impdata4 get_solar_position(double latitude, double longitude, double altitude, double timezone, double timereference, int year, bool acknowledgeTimeReference)
        {
            return SolarPositions(latitude, longitude, timezone, timereference, year, acknowledgeTimeReference, 1);
        }

        /// <summary>The same for every quarter of an hour.</summary>
        public static mnd_class1.impdata4 get_solar_position_15min(double latitude, double longitude, double altitude, double timezone, double timereference, int year, bool acknowledgeTimeReference)
        {
            return SolarPositions(latitude, longitude, timezone, timereference, year, acknowledgeTimeReference, 4);
        }

        private static mnd_class1.impdata4 SolarPositions(double latitude, double longitude, double timezone, double timereference, int year, bool acknowledgeTimeReference, int stepsPerHour)
        {
            var steps = (DateTime.IsLeapYear(year) ? 366 : 365) * 24 * stepsPerHour;
            var result = new mnd_class1.impdata4 {fd = new float[2, steps]};
            var shift = acknowledgeTimeReference ? timereference / 60.0 : 0;
            for (var i = 0; i < steps; i++)
            {
                var hourOfYear = (double) i / stepsPerHour + shift;
                var day = (int) Math.Floor(hourOfYear / 24);
                ClimateModel.Sonne.Position(latitude, longitude, timezone, day, hourOfYear - day * 24, out var elevation, out var azimuth);
                result.fd[0, i] = (float) azimuth;
                result.fd[1, i] = (float) elevation;
            }
            return result;
        }
    }

    public class mnd_module1
    {
        public class MinuteValues
        {
            public float[] fd;
        }

        /// <summary>
        /// The 60 minute values (W/m²) of global radiation in the hour (month 1..12, day 1..31,
        /// hour 1..24 = hour ending) whose mean is GhX: shaped by the sun's elevation, so the mean
        /// is kept and minutes without sun get nothing.
        /// </summary>
        public static MinuteValues get_meteo_pvsyst_min(float lat, float lon, float alt, float tzone, short lage, string datapath, short randomseedx, short monX, short dayX, short hourX, float GhX, float TdX, float FFx, float TlX, string codex, string meteoid)
        {
            var day = new DateTime(2005, monX, dayX).DayOfYear - 1;
            var weights = new double[60];
            double sum = 0;
            for (var m = 0; m < 60; m++)
            {
                ClimateModel.Sonne.Position(lat, lon, tzone, day, hourX - 1 + (m + 0.5) / 60.0, out var elevation, out _);
                weights[m] = Math.Max(0, Math.Sin(elevation));
                sum += weights[m];
            }
            var result = new MinuteValues {fd = new float[60]};
            for (var m = 0; m < 60; m++)
                result.fd[m] = sum > 0 ? (float) (GhX * 60 * weights[m] / sum) : 0f;
            return result;
        }

        /// <summary>
        /// Hourly values of a year from monthly values: data[month 0..11, 0] = global radiation
        /// (W/m² mean), data[month, 1] = air temperature (°C). Result fd[hour of year, column]:
        /// 0 Gh, 1 Dh, 2 Bn, 3 Ta.
        /// </summary>
        public static mnd_class1.impdata4 get_meteo_pvsyst(string id, float lat, float lon, float alt, float tzone, short lage, mnd_class1.impdata4 rmax, string datapath, short randomseedx, string codex, string meteoid)
        {
            globaldefinitions.latitude = lat;
            globaldefinitions.longitude = lon;
            globaldefinitions.altitude = alt;
            globaldefinitions.IZZone = tzone;
            globaldefinitions.datadir = datapath;
            globaldefinitions.yearx = 2005;
            globaldefinitions.lage = lage;
            globaldefinitions.RandomSeed = randomseedx;
            globaldefinitions.imp_hourly = false;
            Array.Clear(globaldefinitions.horizon, 0, globaldefinitions.horizon.Length);
            for (var m = 0; m < 12; m++)
            {
                globaldefinitions.gh_import[m] = rmax.fd[m, 0];
                globaldefinitions.ta_import[m] = rmax.fd.GetLength(1) > 1 ? rmax.fd[m, 1] : -999f;
                globaldefinitions.td_import[m] = globaldefinitions.ff_import[m] = globaldefinitions.dh_import[m] = -999f;
            }
            Generator.Run();
            var result = new mnd_class1.impdata4 {fd = new float[365 * 24, 4]};
            for (var d = 0; d < 365; d++)
            for (var h = 0; h < 24; h++)
            {
                result.fd[d * 24 + h, 0] = globaldefinitions.Gh[d, h];
                result.fd[d * 24 + h, 1] = globaldefinitions.dh[d, h];
                result.fd[d * 24 + h, 2] = globaldefinitions.Bm[d, h];
                result.fd[d * 24 + h, 3] = globaldefinitions.ta[d, h];
            }
            return result;
        }
    }
}

namespace mnd8
{
    public class math : mnd_70.math
    {
    }
}
